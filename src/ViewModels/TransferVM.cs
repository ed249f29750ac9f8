using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using memori.Helper;
using memori.Resources.Strings;
using memori.Services;
using memori.Services.USB;
using System.Collections.ObjectModel;

namespace memori.ViewModels
{
    /// <summary>
    /// Copies the photos and videos of the chosen USB drive into the chosen folder of this computer.
    /// </summary>
    public partial class TransferVM : MediaCopyVM
    {
        [ObservableProperty]
        private ObservableCollection<string> usbList;

        [ObservableProperty]
        private string? usbSelectedItemDisplay;

        [ObservableProperty]
        private string currentDir;

        [ObservableProperty]
        private bool isVisibleLbl;

        [ObservableProperty]
        private int totalFiles;

        [ObservableProperty]
        private string? progressStatus;

        [ObservableProperty]
        private bool isVisibleprogressbargrid;

        public TransferVM(Page page) : base(page)
        {
            usbList = new ObservableCollection<string>(services.GetRequiredService<IUSBService>().GetUSBDrives());
            IsUsbBackgroundColor = usbList.Count > 0 ? Colors.Green : Colors.Red;

            // On Linux MyPictures is empty when that folder does not exist.
            var pictures = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            currentDir = pictures != "" ? pictures : Path.Combine(Utilies.HomeFolder, "Pictures");
        }

        /// <summary>
        /// Returns to the main page.
        /// </summary>
        public IAsyncRelayCommand Transfercompleted => new AsyncRelayCommand(BackToMainPage);

        [RelayCommand]
        private async Task Folder()
        {
            var folder = await services.GetRequiredService<IFolderPicker>().PickFolderAsync();
            if (!string.IsNullOrEmpty(folder))
            {
                CurrentDir = folder;
            }
        }

        /// <summary>
        /// Copies the drive's photos and videos below <see cref="CurrentDir"/> in the background.
        /// </summary>
        [RelayCommand]
        private void Transfer()
        {
            IsVisibleLbl = UsbSelectedItemDisplay == null;
            if (UsbSelectedItemDisplay == null)
            {
                return;
            }

            ProgressStatus = AppResources.transferedpleasewait;
            StartCopy(new() { (UsbSelectedItemDisplay, CurrentDir) }, total => TotalFiles = total,
                visible => IsVisibleprogressbargrid = visible, AppResources.TransferComplete);
        }
    }
}
