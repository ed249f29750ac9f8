/*
 * Walks the USB backup through its pages as a user would, on a TestApp with its own home and drive
 * folders: picking a drive, browsing, choosing and searching folders, copying, and the outcomes of
 * an empty choice, a missing drive and a cancel. The checks go through the views' named controls,
 * templates and gestures, so they hold the view models and the XAML bindings together.
 */
using memori.Resources.Strings;
using memori.ViewModels;
using memori.Views;
using static memori.ViewModels.BackupToUSBSelectVM;

namespace memori.Tests;

public class BackupTests
{
    /// <summary>
    /// Goes from the main page's Backup button to the folder selection for the first drive.
    /// </summary>
    private static (BackupToUSBSelectView Page, BackupToUSBSelectVM ViewModel) OpenSelect(TestApp app)
    {
        TestApp.Click(app.Page, AppResources.BackupPhotosAndVideos);
        // Index 0 picks the first drive the picker lists; Select manually then pushes the folder
        // selection for that drive.
        Assert.IsType<BackupToUSBMainView>(app.Page).FindByName<Picker>("USBPicker").SelectedIndex = 0;
        TestApp.Click(app.Page, AppResources.SelectManually);
        var page = Assert.IsType<BackupToUSBSelectView>(app.Page);
        return (page, Assert.IsType<BackupToUSBSelectVM>(page.BindingContext));
    }

    /// <summary>
    /// Builds the left list's row for a folder, as the list does.
    /// </summary>
    private static View Row(BackupToUSBSelectView page, string name)
    {
        var list = page.FindByName<CollectionView>("lbSource");
        // The row template is built and bound by hand, so its label and + button can be driven
        // without rendering; Single throws if the name is missing or repeated.
        var row = (View)list.ItemTemplate.CreateContent();
        row.BindingContext = list.ItemsSource.Cast<IOInfoBase>().Single(folder => folder.Name == name);
        return row;
    }

    private static string[] Names(System.Collections.IEnumerable folders) =>
        folders.Cast<IOInfoBase>().Select(folder => folder.Name).ToArray();

    [Fact]
    public void Backup_CopiesTheChosenFoldersPhotosAndVideosToTheDrive()
    {
        using var app = new TestApp("USB1");
        // Only a.jpg and b.mov have media extensions; c.txt is skipped by extension, and Documents
        // is never chosen.
        app.Write("home/Pictures/a.jpg");
        app.Write("home/Pictures/Trip/b.mov");
        app.Write("home/Pictures/c.txt");
        app.Write("home/Documents/d.pdf");

        TestApp.Click(app.Page, AppResources.BackupPhotosAndVideos);
        // With no drive picked, Select manually stays on the drive page and shows the pick-a-port
        // message.
        TestApp.Click(app.Page, AppResources.SelectManually);
        Assert.IsType<BackupToUSBMainView>(app.Page);
        TestApp.Find<Label>(app.Page, label => label.Text == AppResources.SelectUSBport);
        app.Page.FindByName<Picker>("USBPicker").SelectedIndex = 0;
        TestApp.Click(app.Page, AppResources.SelectManually);
        var page = Assert.IsType<BackupToUSBSelectView>(app.Page);
        var vm = Assert.IsType<BackupToUSBSelectVM>(page.BindingContext);
        // Green because the drive folder exists when the selection page is built.
        Assert.Equal(Colors.Green, page.FindByName<Image>("usbButton").BackgroundColor);

        var list = page.FindByName<CollectionView>("lbSource");
        // The left list starts at the home folder's sub-folders, sorted by path.
        Assert.Equal(new[] { "Documents", "Pictures" }, Names(list.ItemsSource));
        var pictures = Row(page, "Pictures");
        // The row's tappable label opens that folder, replacing the list with its sub-folders.
        TestApp.Tap(TestApp.Find<Label>(pictures, label => label.GestureRecognizers.Count > 0));
        Assert.Equal(new[] { "Trip" }, Names(list.ItemsSource));
        // The Pictures row still adds Pictures although the list now shows Trip, since the row
        // keeps its own binding.
        TestApp.Click(pictures, "+");
        Assert.Equal(new[] { "Pictures" }, Names(vm.SelectedDirList));

        TestApp.Click(page, AppResources.Backup);
        // The copy runs on a background task, so the outcome grid is awaited.
        TestApp.WaitFor(() => vm.IsVisibleProcesscompletedgrid);

        var drive = Path.Combine(app.Drives, "USB1");
        // Each file keeps its path below the chosen folder, under memoriFolders and that folder's
        // name; c.txt is not copied.
        Assert.Equal(new[] { "memoriFolders/Pictures/Trip/b.mov", "memoriFolders/Pictures/a.jpg" }, TestApp.Files(drive));
        // The status keeps the last progress text: copied, the files-out-of text, then total, here
        // 2 and 2.
        Assert.Equal("2 Files out of 2", page.FindByName<Label>("status").Text);
        Assert.Equal(2, page.FindByName<Slider>("silder1").Value);
        Assert.Equal(AppResources.Completed, vm.IsProgressText);
        // Green only when files were found and every one was copied.
        Assert.Equal(Colors.Green, vm.IsProcessCompleteGridBG);

        // The completion grid's first child takes the tap that pops back to the root page.
        TestApp.Tap((View)page.FindByName<Grid>("processcompletegrid").Children[0]);
        Assert.IsType<MainPage>(app.Page);
    }

    [Fact]
    public void Search_ListsTheMatchingFolderPathsUntilClearedThenTheOpenedFolder()
    {
        using var app = new TestApp("USB1");
        app.Write("home/Pictures/Trip/a.jpg");
        app.Write("home/Documents/Epic/b.txt");
        app.Write("home/Music/c.mp3");
        var (page, vm) = OpenSelect(app);
        var list = page.FindByName<CollectionView>("lbSource");
        TestApp.Tap(TestApp.Find<Label>(Row(page, "Pictures"), label => label.GestureRecognizers.Count > 0));

        // The match is case-insensitive on each folder's full path, which is also its name here:
        // Trip is found through Pictures, Epic because it contains pic, Music not at all.
        page.FindByName<SearchBar>("SearchBar").Text = "PIC";
        var expected = new[] { "home/Documents/Epic", "home/Pictures", "home/Pictures/Trip" }
            .Select(path => Path.Combine(app.Root, path)).ToArray();
        // Sorted ordinally because the search's own order is not checked.
        Assert.Equal(expected, Names(list.ItemsSource).Order(StringComparer.Ordinal));

        // Clearing the search shows the folder that was opened.
        page.FindByName<SearchBar>("SearchBar").Text = "";
        Assert.Equal(new[] { "Trip" }, Names(list.ItemsSource));
        // Clearing brings back the same collection, not a rebuilt one.
        Assert.Same(vm.CurrentDirList, list.ItemsSource);
    }

    [Fact]
    public void SelectedList_FillsAndEmptiesWithNoFolderTwice()
    {
        using var app = new TestApp("USB1");
        Directory.CreateDirectory(Path.Combine(app.Home, "Documents"));
        Directory.CreateDirectory(Path.Combine(app.Home, "Pictures"));
        var (page, vm) = OpenSelect(app);

        TestApp.Click(page, AppResources.Select_All);
        // Select all already added Pictures, and entries are compared by path, so this add is
        // ignored.
        TestApp.Click(Row(page, "Pictures"), "+");
        Assert.Equal(new[] { "Documents", "Pictures" }, Names(vm.SelectedDirList));

        TestApp.Click(page, AppResources.Clear_All);
        Assert.Empty(vm.SelectedDirList);

        var list = page.FindByName<CollectionView>("lbSource");
        list.SelectedItem = list.ItemsSource.Cast<IOInfoBase>().Single(folder => folder.Name == "Pictures");
        // The drop recognizer sits on the right list, whose items are the chosen folders.
        var drop = page.FindByName<ListView>("lbsource1").GestureRecognizers.OfType<DropGestureRecognizer>().Single();
        drop.DropCommand.Execute(drop.DropCommandParameter);
        // The second drop of the same selected folder leaves one entry.
        drop.DropCommand.Execute(drop.DropCommandParameter);
        Assert.Equal(new[] { "Pictures" }, Names(page.FindByName<ListView>("lbsource1").ItemsSource));
    }

    [Fact]
    public void Backup_WithNothingChosenOrNoDrive_SaysSoAndCopiesNothing()
    {
        using var app = new TestApp("USB1");
        app.Write("home/Pictures/a.jpg");
        var (page, vm) = OpenSelect(app);
        var status = page.FindByName<Label>("status");

        // With nothing chosen, the status label shows the no-files text and no copy starts.
        TestApp.Click(page, AppResources.Backup);
        Assert.Equal(AppResources.Nofileswerefound, status.Text);

        var drive = Path.Combine(app.Drives, "USB1");
        // With the drive folder gone, the existence check at Backup time fails.
        Directory.Delete(drive);
        TestApp.Click(Row(page, "Pictures"), "+");
        TestApp.Click(page, AppResources.Backup);
        Assert.Equal(AppResources.pleaseinsertUSB, status.Text);
        Assert.False(vm.IsVisibleProcesscompletedgrid);
        // No copy started, so the drive folder is not made again.
        Assert.False(Directory.Exists(drive));
    }

    [Fact]
    public void Backup_Cancel_StopsBetweenFiles()
    {
        using var app = new TestApp("USB1");
        app.Write("home/Pictures/a.jpg");
        app.Write("home/Pictures/b.jpg");
        app.Write("home/Pictures/c.jpg");
        var (page, vm) = OpenSelect(app);
        TestApp.CancelAfterTheFirstFile(vm, page.FindByName<Grid>("ProcessStackLayout"));
        TestApp.Click(Row(page, "Pictures"), "+");
        TestApp.Click(page, AppResources.Backup);
        TestApp.WaitFor(() => vm.IsVisibleProcesscompletedgrid);

        // The copy checks for a cancel only before each file, so a cancel after the first copy
        // leaves exactly one file.
        Assert.Single(TestApp.Files(Path.Combine(app.Drives, "USB1")));
        // Fewer files copied than found gives Cancelled and a red banner.
        Assert.Equal(AppResources.Cancelled, vm.IsProgressText);
        Assert.Equal(Colors.Red, vm.IsProcessCompleteGridBG);

        // The back banner goes back one page.
        TestApp.Tap(TestApp.Find<Grid>(page, grid => grid.GestureRecognizers.OfType<TapGestureRecognizer>().Any()));
        // Unlike the completion grid, the back banner pops one page, back to the drive choice.
        Assert.IsType<BackupToUSBMainView>(app.Page);
    }
}
