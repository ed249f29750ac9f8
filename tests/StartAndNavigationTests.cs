/*
 * Checks that the app starts on the main page with its five texts in order. It also checks that
 * INavigationService pushes each page, pops back in order and reports navigation to the page's
 * view model. Once nothing is left to pop, NavigateBack throws.
 */
using memori.Contracts.Services;
using memori.Resources.Strings;
using memori.ViewModels;
using memori.Views;

namespace memori.Tests;

public class StartAndNavigationTests
{
    [Fact]
    public void Start_ShowsTheMainPageWithItsTexts()
    {
        using var app = new TestApp("USB1");

        var page = Assert.IsType<MainPage>(app.Page);
        // Each visual-tree element yields its Label or Button text, and any other element yields
        // null, which OfType<string> drops. The texts are therefore compared in tree order.
        var texts = page.GetVisualTreeDescendants()
            .Select(element => (element as Label)?.Text ?? (element as Button)?.Text)
            .OfType<string>();
        Assert.Equal(new[] { "Welcome to Memory", "Transfer Photos And Videos", "Backup Photos And Videos", "Instagram", "Choose Language" }, texts);
    }

    /// <summary>
    /// Records what NavigationService tells a page's view model.
    /// </summary>
    private class RecordingViewModel : BaseViewModel
    {
        public List<string> Calls { get; } = new();

        public override Task OnNavigatedTo()
        {
            Calls.Add("to");
            return Task.CompletedTask;
        }

        public override Task OnNavigatedFrom(bool isForward)
        {
            Calls.Add(isForward ? "from, forward" : "from, back");
            return Task.CompletedTask;
        }
    }

    [Fact]
    public async Task NavigationService_ReachesEachPageAndGoesBack()
    {
        using var app = new TestApp("USB1");
        var navigation = app.Host.Services.GetRequiredService<INavigationService>();

        await navigation.NavigateToTransferView();
        Assert.IsType<TransferView>(app.Page);
        await navigation.NavigateToBackupToUSBMainView();
        var backup = Assert.IsType<BackupToUSBMainView>(app.Page);
        var recorder = new RecordingViewModel();
        // The recorder is set after the page is shown, so only the later hooks are recorded.
        backup.BindingContext = recorder;

        await navigation.NavigateToLanguageSelectionPage();
        Assert.IsType<LanguageSelectionPage>(app.Page);
        await navigation.NavigateBack();
        Assert.Same(backup, app.Page);
        await navigation.NavigateBack();
        Assert.IsType<TransferView>(app.Page);
        // Pushing the language page calls "from, forward" on the backup page. The first
        // NavigateBack shows that page again and calls "to". The second NavigateBack leaves it and
        // calls "from, back".
        Assert.Equal(new[] { "from, forward", "to", "from, back" }, recorder.Calls);

        await navigation.NavigateToBackupToUSBSelectView();
        Assert.IsType<BackupToUSBSelectView>(app.Page);
        await navigation.NavigateToMainPage();
        Assert.IsType<MainPage>(app.Page);

        var root = app.Page.Navigation.NavigationStack[0];
        // After popping to the root, NavigateBack is expected to fail with
        // InvalidOperationException.
        await root.Navigation.PopToRootAsync();
        await Assert.ThrowsAsync<InvalidOperationException>(navigation.NavigateBack);
    }
}
