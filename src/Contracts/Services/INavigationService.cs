/*
 * Declares the page moves the view models ask for, so they navigate without holding pages;
 * MauiProgram registers NavigationService as its one shared instance.
 */
namespace memori.Contracts.Services
{
    /// <summary>
    /// The navigation methods of <see cref="memori.Services.NavigationService"/>.
    /// </summary>
    public interface INavigationService
    {
        Task NavigateToMainPage();

        Task NavigateToLanguageSelectionPage();

        Task NavigateBack();

        Task NavigateToTransferView();

        Task NavigateToBackupToUSBMainView();

        Task NavigateToBackupToUSBSelectView();
    }
}
