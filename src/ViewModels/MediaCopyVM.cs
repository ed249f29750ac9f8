using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using memori.Contracts.Services;
using memori.Helper;
using memori.Resources.Strings;

namespace memori.ViewModels
{
    /// <summary>
    /// What the Transfer and Backup view models share: copying photos and videos in the
    /// background with progress, its outcome, cancel and the way back.
    /// </summary>
    public abstract partial class MediaCopyVM : BaseViewModel
    {
        private readonly Page page;

        protected readonly IServiceProvider services = IPlatformApplication.Current!.Services;

        private CancellationTokenSource? cancellation;

        [ObservableProperty]
        private Color? isUsbBackgroundColor;

        [ObservableProperty]
        private int currentSize;

        [ObservableProperty]
        private string? status;

        [ObservableProperty]
        private bool isVisibleProcesscompletedgrid;

        [ObservableProperty]
        private string? isProgressText;

        [ObservableProperty]
        private Color? isProcessCompleteGridBG;

        protected MediaCopyVM(Page page)
        {
            this.page = page;
        }

        [RelayCommand]
        private Task GoBack() => services.GetRequiredService<INavigationService>().NavigateBack();

        [RelayCommand]
        private void Cancel() => cancellation?.Cancel();

        protected Task BackToMainPage() => page.Navigation.PopToRootAsync();

        /// <summary>
        /// Copies the photos and videos below each source folder into its target folder in the
        /// background, then shows the outcome.
        /// </summary>
        /// <param name="showTotal">Shows the number of files found.</param>
        /// <param name="showProgress">Shows or hides the progress area.</param>
        /// <param name="doneText">The outcome when every file was copied.</param>
        protected void StartCopy(List<(string Source, string Target)> folders, Action<int> showTotal,
            Action<bool> showProgress, string doneText)
        {
            cancellation = new CancellationTokenSource();
            var token = cancellation.Token;
            IsVisibleProcesscompletedgrid = false;
            showProgress(true);

            Task.Run(() =>
            {
                var (copied, total) = Utilies.CopyMedia(folders, (copied, total) =>
                {
                    showTotal(total);
                    CurrentSize = copied;
                    Status = $"{copied} {AppResources.filesoutof} {total}";
                }, token);

                showProgress(false);
                IsProgressText = total == 0 ? AppResources.Nofileswerefound
                    : copied < total ? AppResources.Cancelled : doneText;
                IsProcessCompleteGridBG = total > 0 && copied == total ? Colors.Green : Colors.Red;
                IsVisibleProcesscompletedgrid = true;
            });
        }
    }
}
