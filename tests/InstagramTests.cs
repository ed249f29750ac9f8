/*
 * Tests the Instagram flow on the running app. Without a sign-in, both backup buttons leave the
 * Instagram main view showing. After InstagramSignIn.SignIn they lead on, and a second host
 * started on the same folders is still signed in. A second test checks that MyLogger appends to
 * one log file across instances.
 */
using memori.Host;
using memori.Resources.Strings;
using memori.Views;

namespace memori.Tests;

public class InstagramTests
{
    [Fact]
    public void Instagram_BackupNeedsASignedInAccount()
    {
        using var app = new TestApp();
        var mainPage = app.Page;
        TestApp.Click(app.Page, AppResources.Instagram);
        Assert.IsType<BackupInstagramMainView>(app.Page);
        TestApp.Find<Label>(app.Page, label => label.Text == AppResources.backupoptioninstagram);

        TestApp.Click(app.Page, AppResources.Backupeverything);
        TestApp.Click(app.Page, AppResources.BackupPhotosAndVideos);
        Assert.IsType<BackupInstagramMainView>(app.Page);

        // The back banner is a tap target, not a button. Tapping it shows a fresh MainPage rather
        // than the first one.
        TestApp.Tap(app.Page.FindByName<Grid>("BackBanner"));
        Assert.IsType<MainPage>(app.Page);
        Assert.NotSame(mainPage, app.Page);

        InstagramSignIn.SignIn("token");
        TestApp.Click(app.Page, AppResources.Instagram);
        TestApp.Click(app.Page, AppResources.BackupPhotosAndVideos);
        Assert.IsType<BackupInstagramSelectImagesView>(app.Page);

        // Started again, the app is still signed in.
        var restarted = HostApplication.Start(app.Drives);
        // The second host reuses the HOME and XDG variables that TestApp set, which are still in
        // place, and the same drives folder.
        TestApp.Click(restarted.CurrentPage, AppResources.Instagram);
        TestApp.Click(restarted.CurrentPage, AppResources.Backupeverything);
        Assert.IsType<BackupInstagramDestView>(restarted.CurrentPage);
    }

    [Fact]
    public void MyLogger_KeepsEarlierLinesAndAddsEachMessage()
    {
        using var app = new TestApp();
        // Two separate instances must write to the same file. That file starts with a single
        // header line.
        new MyLogger().Log("first");
        var logger = new MyLogger();
        logger.Log("second");
        logger.Log("third");

        var log = Path.Combine(app.Root, "data", "memori_log.log");
        Assert.Equal(new[] { "Log file created.", "first", "second", "third" }, File.ReadAllLines(log));
    }
}
