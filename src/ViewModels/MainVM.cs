/*
 * Backs the main page's buttons: each command opens one job's page, through the navigation service
 * except Instagram, which is pushed straight onto the main navigation stack.
 */
using CommunityToolkit.Mvvm.Input;
using memori.Contracts.Services;
using memori.Views;

namespace memori.ViewModels
{
    /// <summary>
    /// The hub: opens each of the app's jobs.
    /// </summary>
    public partial class MainVM : BaseViewModel
    {
        /// <summary>
        /// Resolved at construction, so IPlatformApplication.Current must already be set when the
        /// main page is built.
        /// </summary>
        private readonly INavigationService navigation =
            IPlatformApplication.Current!.Services.GetRequiredService<INavigationService>();

        [RelayCommand]
        private Task Transfer() => navigation.NavigateToTransferView();

        [RelayCommand]
        private Task Backup() => navigation.NavigateToBackupToUSBMainView();

        [RelayCommand]
        private Task Instagram() => Application.Current!.MainPage!.Navigation.PushAsync(new BackupInstagramMainView());

        [RelayCommand]
        private Task Language() => navigation.NavigateToLanguageSelectionPage();
    }
}
