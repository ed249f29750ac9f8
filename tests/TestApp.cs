using System.Reflection;
using memori.Host;
using memori.Resources.Strings;
using memori.ViewModels;

// The app, its dispatcher and the environment are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace memori.Tests;

/// <summary>
/// Starts the app as the stand-in host does, with the home, data and config folders and the
/// USB drives in a temporary folder.
/// </summary>
public sealed class TestApp : IDisposable
{
    public string Root { get; } = Directory.CreateTempSubdirectory("memori-tests-").FullName;

    public string Home => Path.Combine(Root, "home");

    public string Drives => Path.Combine(Root, "drives");

    public HostApplication Host { get; }

    public TestApp(params string[] drives)
    {
        Directory.CreateDirectory(Home);
        Environment.SetEnvironmentVariable("HOME", Home);
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Root, "data"));
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Root, "config"));
        Directory.CreateDirectory(Path.Combine(Root, "data"));
        foreach (var drive in drives)
        {
            Directory.CreateDirectory(Path.Combine(Drives, drive));
        }

        Directory.CreateDirectory(Drives);
        Host = HostApplication.Start(Drives);
    }

    public Page Page => Host.CurrentPage;

    /// <summary>
    /// Writes a file below the temporary folder, making its folders.
    /// </summary>
    public string Write(string relativePath)
    {
        var path = Path.Combine(Root, relativePath);
        Directory.CreateDirectory(Path.GetDirectoryName(path)!);
        File.WriteAllText(path, relativePath);
        return path;
    }

    /// <summary>
    /// The files below a folder, as paths relative to it with forward slashes, sorted.
    /// </summary>
    public static string[] Files(string folder) => Directory.Exists(folder)
        ? Directory.GetFiles(folder, "*", SearchOption.AllDirectories)
            .Select(file => Path.GetRelativePath(folder, file).Replace('\\', '/')).Order(StringComparer.Ordinal).ToArray()
        : Array.Empty<string>();

    public static T Find<T>(Element root, Func<T, bool> match) where T : Element =>
        root.GetVisualTreeDescendants().OfType<T>().Single(match);

    /// <summary>
    /// Clicks the button with this text, as the platform does.
    /// </summary>
    public static void Click(Element root, string text) =>
        ((Microsoft.Maui.IButton)Find<Button>(root, button => button.Text == text)).Clicked();

    /// <summary>
    /// Taps a view, as the platform does: its tap recognizer raises Tapped and runs its command.
    /// </summary>
    public static void Tap(View view)
    {
        var tap = view.GestureRecognizers.OfType<TapGestureRecognizer>().Single();
        typeof(TapGestureRecognizer).GetMethod("SendTapped", BindingFlags.Instance | BindingFlags.NonPublic)!
            .Invoke(tap, new object?[] { view, null });
    }

    /// <summary>
    /// Clicks the Cancel button of the progress area as soon as the first file is copied.
    /// </summary>
    public static void CancelAfterTheFirstFile(MediaCopyVM vm, Element progressArea) =>
        vm.PropertyChanged += (sender, e) =>
        {
            if (e.PropertyName == nameof(MediaCopyVM.CurrentSize) && vm.CurrentSize == 1)
            {
                Click(progressArea, AppResources.Cancel);
            }
        };

    public static void WaitFor(Func<bool> condition)
    {
        var deadline = DateTime.UtcNow.AddSeconds(30);
        while (!condition())
        {
            Assert.True(DateTime.UtcNow < deadline, "timed out");
            Thread.Sleep(10);
        }
    }

    public void Dispose()
    {
        Directory.Delete(Root, true);
    }
}
