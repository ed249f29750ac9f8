/*
 * Runs the Transfer page end to end against drive folders under TestApp's temporary root. It
 * covers a full copy, no drive, a drive with no photos or videos, and a cancel after one file.
 * OpenTransfer opens the page from the main page and hands back its TransferVM, so each test can
 * click the page and watch or set the view model. Copies run in the background, so tests poll with
 * TestApp.WaitFor until the completion grid shows.
 */
using memori.Resources.Strings;
using memori.ViewModels;
using memori.Views;

namespace memori.Tests;

public class TransferTests
{
    /// <summary>
    /// Opens the Transfer page from the main page's button.
    /// </summary>
    private static (TransferView Page, TransferVM ViewModel) OpenTransfer(TestApp app)
    {
        TestApp.Click(app.Page, AppResources.TransferPhotosAndVideos);
        var page = Assert.IsType<TransferView>(app.Page);
        return (page, Assert.IsType<TransferVM>(page.BindingContext));
    }

    [Fact]
    public void Transfer_CopiesTheDrivesPhotosAndVideosBelowTheChosenFolder()
    {
        using var app = new TestApp("USB1");
        app.Write("drives/USB1/a.jpg");
        app.Write("drives/USB1/DCIM/b.PNG");
        app.Write("drives/USB1/DCIM/c.mp4");
        // Of these four files, only the text file is left out, and b.PNG shows that the extension
        // match ignores case.
        app.Write("drives/USB1/notes.txt");
        var destination = Path.Combine(app.Root, "dest");
        var (page, vm) = OpenTransfer(app);

        var picker = page.FindByName<Picker>("USBPicker");
        Assert.Equal(new[] { Path.Combine(app.Drives, "USB1") }, picker.ItemsSource.Cast<string>());
        // The usb image is green when a drive folder is found; with no drive it is red.
        Assert.Equal(Colors.Green, page.FindByName<Image>("usbButton").BackgroundColor);
        var pictures = Path.Combine(app.Home, "Pictures");
        Assert.Equal(pictures, page.FindByName<Entry>("Path").Text);

        // Each click on the ellipsis button reads one line. The empty first line keeps the
        // Pictures default, and the second line sets the destination.
        Console.SetIn(new StringReader("\n" + destination + "\n"));
        TestApp.Click(page, "...");
        Assert.Equal(pictures, page.FindByName<Entry>("Path").Text);
        TestApp.Click(page, "...");
        Assert.Equal(destination, page.FindByName<Entry>("Path").Text);

        picker.SelectedIndex = 0;
        TestApp.Click(page, AppResources.Transfer);
        TestApp.WaitFor(() => vm.IsVisibleProcesscompletedgrid);

        // Subfolders are kept. Ordinal sorting puts DCIM/ before a.jpg because D (0x44) sorts
        // before a (0x61).
        Assert.Equal(new[] { "DCIM/b.PNG", "DCIM/c.mp4", "a.jpg" }, TestApp.Files(destination));
        // Both status and silder1 count files, here 3 of 3.
        Assert.Equal("3 Files out of 3", page.FindByName<Label>("status").Text);
        Assert.Equal(3, page.FindByName<Slider>("silder1").Value);
        Assert.Equal(AppResources.TransferComplete, vm.IsProgressText);
        Assert.Equal(Colors.Green, vm.IsProcessCompleteGridBG);
        Assert.False(page.FindByName<Grid>("progressbargrid").IsVisible);

        // Tapping the first child of the completion grid returns to the main page.
        TestApp.Tap((View)page.FindByName<Grid>("processcompletegrid").Children[0]);
        Assert.IsType<MainPage>(app.Page);
    }

    [Fact]
    public void Transfer_WithNoDrive_ShowsSelectUsbAndCopiesNothing()
    {
        using var app = new TestApp();
        var (page, vm) = OpenTransfer(app);
        Assert.Equal(Colors.Red, page.FindByName<Image>("usbButton").BackgroundColor);

        TestApp.Click(page, AppResources.Transfer);

        Assert.True(TestApp.Find<Label>(page, label => label.Text == AppResources.SelectUSBport).IsVisible);
        // With no drive chosen, the copy never starts: the prompt shows and the progress grid
        // stays hidden.
        Assert.False(vm.IsVisibleprogressbargrid);
        Assert.Empty(TestApp.Files(Path.Combine(app.Home, "Pictures")));
    }

    [Fact]
    public void Transfer_FromADriveWithoutPhotosOrVideos_SaysNoFilesWereFound()
    {
        using var app = new TestApp("USB1");
        app.Write("drives/USB1/notes.txt");
        var (page, vm) = OpenTransfer(app);

        // Setting the view model's choice directly skips the picker.
        vm.UsbSelectedItemDisplay = vm.UsbList[0];
        TestApp.Click(page, AppResources.Transfer);
        TestApp.WaitFor(() => vm.IsVisibleProcesscompletedgrid);

        Assert.Equal(AppResources.Nofileswerefound, vm.IsProgressText);
        Assert.Equal(Colors.Red, vm.IsProcessCompleteGridBG);
        Assert.Empty(TestApp.Files(Path.Combine(app.Home, "Pictures")));
    }

    [Fact]
    public void Transfer_Cancel_StopsBetweenFiles()
    {
        using var app = new TestApp("USB1");
        app.Write("drives/USB1/a.jpg");
        app.Write("drives/USB1/b.jpg");
        app.Write("drives/USB1/c.jpg");
        var (page, vm) = OpenTransfer(app);
        // The handler clicks Cancel when CurrentSize first reads 1. One file is copied before the
        // run stops, which Assert.Single then checks.
        TestApp.CancelAfterTheFirstFile(vm, page.FindByName<Grid>("progressbargrid"));
        vm.UsbSelectedItemDisplay = vm.UsbList[0];
        TestApp.Click(page, AppResources.Transfer);
        TestApp.WaitFor(() => vm.IsVisibleProcesscompletedgrid);

        Assert.Single(TestApp.Files(Path.Combine(app.Home, "Pictures")));
        Assert.Equal(AppResources.Cancelled, vm.IsProgressText);
        Assert.Equal(Colors.Red, vm.IsProcessCompleteGridBG);

        // The back banner.
        TestApp.Tap(TestApp.Find<Grid>(page, grid => grid.GestureRecognizers.Count > 0));
        Assert.IsType<MainPage>(app.Page);
    }
}
