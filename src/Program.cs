public class MyLogger
{
	private readonly string logFilePath;

	public MyLogger()
	{
		string str = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
		string str2 = System.IO.Path.Combine(str);
		if (!System.IO.Directory.Exists(str2))
		{
			System.IO.Directory.CreateDirectory(str2);
		}
		// The log file sits directly in the local application data folder, since the combined
		// directory is that folder itself.
		logFilePath = System.IO.Path.Combine(str2, "memori_log.log");
		if (!System.IO.File.Exists(logFilePath))
		{
			// Existing files are left untouched, so earlier content survives each new logger.
			System.IO.File.WriteAllText(logFilePath, "Log file created.\n");
		}
	}

	public void Log(string message)
	{
		System.IO.File.AppendAllText(logFilePath, message + "\n");
	}
}
