using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using memori.Contracts.Services;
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
    public partial class TransferVM : BaseViewModel
    {
        private readonly Page page;

        private readonly IServiceProvider services = IPlatformApplication.Current!.Services;

        private CancellationTokenSource? cancellation;

        [ObservableProperty]
        private ObservableCollection<string> usbList;

        [ObservableProperty]
        private string? usbSelectedItemDisplay;

        [ObservableProperty]
        private Color isUsbBackgroundColor;

        [ObservableProperty]
        private string currentDir;

        [ObservableProperty]
        private bool isVisibleLbl;

        [ObservableProperty]
        private int totalFiles;

        [ObservableProperty]
        private int currentSize;

        [ObservableProperty]
        private string? progressStatus;

        [ObservableProperty]
        private string? status;

        [ObservableProperty]
        private bool isVisibleprogressbargrid;

        [ObservableProperty]
        private bool isVisibleProcesscompletedgrid;

        [ObservableProperty]
        private string? isProgressText;

        [ObservableProperty]
        private Color? isProcessCompleteGridBG;

        public TransferVM(Page page)
        {
            this.page = page;
            usbList = new ObservableCollection<string>(services.GetRequiredService<IUSBService>().GetUSBDrives());
            isUsbBackgroundColor = usbList.Count > 0 ? Colors.Green : Colors.Red;

            // On Linux MyPictures is empty when that folder does not exist.
            var pictures = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            currentDir = pictures != "" ? pictures : Path.Combine(Utilies.HomeFolder, "Pictures");
        }

        /// <summary>
        /// Returns to the main page.
        /// </summary>
        public IAsyncRelayCommand Transfercompleted => new AsyncRelayCommand(() => page.Navigation.PopToRootAsync());

        [RelayCommand]
        private Task GoBack() => services.GetRequiredService<INavigationService>().NavigateBack();

        [RelayCommand]
        private async Task Folder()
        {
            var folder = await services.GetRequiredService<IFolderPicker>().PickFolderAsync();
            if (!string.IsNullOrEmpty(folder))
            {
                CurrentDir = folder;
            }
        }

        [RelayCommand]
        private void Cancel() => cancellation?.Cancel();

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

            var folders = new[] { (UsbSelectedItemDisplay, CurrentDir) };
            cancellation = new CancellationTokenSource();
            var token = cancellation.Token;
            IsVisibleProcesscompletedgrid = false;
            ProgressStatus = AppResources.transferedpleasewait;
            IsVisibleprogressbargrid = true;

            Task.Run(() =>
            {
                var (copied, total) = Utilies.CopyMedia(folders, (copied, total) =>
                {
                    TotalFiles = total;
                    CurrentSize = copied;
                    Status = $"{copied} {AppResources.filesoutof} {total}";
                }, token);

                IsVisibleprogressbargrid = false;
                IsProgressText = total == 0 ? AppResources.Nofileswerefound
                    : copied < total ? AppResources.Cancelled : AppResources.TransferComplete;
                IsProcessCompleteGridBG = total > 0 && copied == total ? Colors.Green : Colors.Red;
                IsVisibleProcesscompletedgrid = true;
            });
        }
    }
}
