using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using memori.Helper;
using memori.Resources.Strings;
using System.Collections.ObjectModel;

namespace memori.ViewModels
{
    /// <summary>
    /// The left list browses this computer's folders, the right list holds the folders to back up,
    /// and Backup copies their photos and videos onto the USB drive.
    /// </summary>
    public partial class BackupToUSBSelectVM : MediaCopyVM
    {
        /// <summary>
        /// A folder or file shown in the lists.
        /// </summary>
        public class IOInfoBase
        {
            public string Name { get; set; } = "";

            public string Path { get; set; } = "";

            public string Icon { get; set; } = "";
        }

        public class DirectoryInfo : IOInfoBase
        {
        }

        private readonly string usbPath;

        [ObservableProperty]
        private ObservableCollection<IOInfoBase> currentDirList;

        [ObservableProperty]
        private IOInfoBase? currentDirSelectedItem;

        [ObservableProperty]
        private bool isVisibleLbl;

        [ObservableProperty]
        private string? usbScan;

        [ObservableProperty]
        private int totalSize;

        [ObservableProperty]
        private bool isVisibleProcessStackLayout;

        public ObservableCollection<IOInfoBase> SelectedDirList { get; } = new();

        public BackupToUSBSelectVM(Page page, string usbPath) : base(page)
        {
            this.usbPath = usbPath;
            currentDirList = GoToFolderCommand(new DirectoryInfo { Path = Utilies.HomeFolder });
            IsUsbBackgroundColor = Directory.Exists(usbPath) ? Colors.Green : Colors.Red;
        }

        /// <summary>
        /// The sub-folders of <paramref name="folder"/>.
        /// </summary>
        public ObservableCollection<IOInfoBase> GoToFolderCommand(IOInfoBase folder)
        {
            IsVisibleLbl = true;
            var list = new ObservableCollection<IOInfoBase>(Directory.EnumerateDirectories(folder.Path, "*", new EnumerationOptions())
                .Order()
                .Select(path => new DirectoryInfo { Name = System.IO.Path.GetFileName(path), Path = path }));
            IsVisibleLbl = false;
            return list;
        }

        /// <summary>
        /// Returns to the main page.
        /// </summary>
        public IAsyncRelayCommand BackupCompleted => new AsyncRelayCommand(BackToMainPage);

        [RelayCommand]
        private void AddToSelected(IOInfoBase? folder)
        {
            if (folder != null && SelectedDirList.All(selected => selected.Path != folder.Path))
            {
                SelectedDirList.Add(folder);
            }
        }

        [RelayCommand]
        private void SelectAll()
        {
            foreach (var folder in CurrentDirList)
            {
                AddToSelected(folder);
            }
        }

        [RelayCommand]
        private void ClearAll() => SelectedDirList.Clear();

        [RelayCommand]
        private void TaskDroped() => AddToSelected(CurrentDirSelectedItem);

        /// <summary>
        /// Copies the photos and videos below the chosen folders to the USB drive in the background.
        /// </summary>
        [RelayCommand]
        private void Backup()
        {
            IsVisibleProcesscompletedgrid = false;
            if (SelectedDirList.Count == 0 || !Directory.Exists(usbPath))
            {
                // The Status label shows only inside the progress area.
                Status = SelectedDirList.Count == 0 ? AppResources.Nofileswerefound : AppResources.pleaseinsertUSB;
                IsVisibleProcessStackLayout = true;
                return;
            }

            // memoriFolders starts with a slash, which Path.Combine would take for a root.
            var folders = SelectedDirList
                .Select(folder => (folder.Path, usbPath + AppResources.memoriFolders + "/" + Path.GetFileName(folder.Path)))
                .ToList();
            UsbScan = AppResources.Scanning;
            Status = null;
            StartCopy(folders, total => TotalSize = total, visible => IsVisibleProcessStackLayout = visible,
                AppResources.Completed);
        }
    }
}
