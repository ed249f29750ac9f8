/// <summary>
/// Appends messages, one per line, to a log file in the local application data folder, which the
/// constructor creates and seeds if missing.
/// </summary>
public class MyLogger
{
	private readonly string logFilePath;

	public MyLogger()
	{
		string folder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
		if (!System.IO.Directory.Exists(folder))
		{
			System.IO.Directory.CreateDirectory(folder);
		}
		// The log file sits directly in the local application data folder.
		logFilePath = System.IO.Path.Combine(folder, "memori_log.log");
		if (!System.IO.File.Exists(logFilePath))
		{
			// Only a missing file is seeded, so earlier log lines survive new instances.
			System.IO.File.WriteAllText(logFilePath, "Log file created.\n");
		}
	}

	public void Log(string message)
	{
		System.IO.File.AppendAllText(logFilePath, message + "\n");
	}
}
