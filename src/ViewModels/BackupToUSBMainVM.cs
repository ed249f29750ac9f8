/*
 * Picks the USB drive for a backup, then opens the folder selection for it, or says why it cannot.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using memori.Resources.Strings;
using memori.Services.USB;
using memori.Views;

namespace memori.ViewModels
{
    /// <summary>
    /// Chooses the USB drive to back up to.
    /// </summary>
    public partial class BackupToUSBMainVM : BaseViewModel
    {
        /// <summary>
        /// Found once when the view model is built, so a drive plugged in later needs a new page.
        /// </summary>
        public List<string> UsbList { get; } =
            IPlatformApplication.Current!.Services.GetRequiredService<IUSBService>().GetUSBDrives();

        [ObservableProperty]
        private string? usbSelectedItem;

        [ObservableProperty]
        private string? message;

        [RelayCommand]
        private Task SelectManually()
        {
            if (UsbSelectedItem == null)
            {
                // No drive found asks for one to be inserted; drives but none picked asks to pick
                // one.
                Message = UsbList.Count == 0 ? AppResources.pleaseinsertUSB : AppResources.SelectUSBport;
                return Task.CompletedTask;
            }

            Message = null;
            return Application.Current!.MainPage!.Navigation.PushAsync(new BackupToUSBSelectView(UsbSelectedItem));
        }
    }
}
