/*
 * Lets the user pick folders to back up to a USB drive. The constructor loads a flat list of
 * directory strings for searching and passes the page and drive path to a BackupToUSBSelectVM.
 * Tapping a folder asks that view model for the folder's contents, stores them as CurrentDirList
 * and shows them in lbSource. Typing a search replaces them with matches from the flat list, and
 * clearing the search restores CurrentDirList.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using memori.Helper;
using memori.Resources.Strings;
using memori.ViewModels;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using static memori.ViewModels.BackupToUSBSelectVM;

namespace memori.Views;

public partial class BackupToUSBSelectView : ContentPage
{
    /// <summary>
    /// USB drive path, passed into the BackupToUSBSelectVM this page creates.
    /// </summary>
    string _USBPath;

    /// <summary>
    /// Stays empty when Utilies.GetDirectoryInfo returns null, so every search then shows no
    /// results.
    /// </summary>
    ObservableCollection<string> DirectoryList = new();
    public BackupToUSBSelectView(string USBPath)
    {
        _USBPath = USBPath;
        InitializeComponent();


        var folders = Utilies.GetDirectoryInfo;
        if (folders != null)
        {
            DirectoryList = new ObservableCollection<string>(folders);
        }



        // The view model receives this page itself along with the drive path.
        BindingContext = new BackupToUSBSelectVM(this,_USBPath);


        // The backup label says Mac on Mac Catalyst and PC everywhere else.
        if (OperatingSystem.IsMacCatalyst())
            backup.Text = AppResources.Mac + " " + AppResources.Backup;
        else
            backup.Text = AppResources.PC + " " + AppResources.Backup;


    }

    private void TapGestureRecognizer_Tapped(object sender, TappedEventArgs e)
    {
        // The tap parameter must be an IOInfoBase or this cast throws.
        IOInfoBase folder = (IOInfoBase)e.Parameter;

        var vm = (BackupToUSBSelectVM)BindingContext;
        // Storing the result in CurrentDirList is what lets a cleared search return to this
        // folder.
        lbSource.ItemsSource = vm.CurrentDirList = vm.GoToFolderCommand(folder);
        
    }

    public void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
    {
        if (string.IsNullOrWhiteSpace(e.NewTextValue))
        {
            lbSource.ItemsSource =  (BindingContext as BackupToUSBSelectVM).CurrentDirList;
            Loadlbl.IsVisible = false;
        }
        else
        {

            var keyword = e.NewTextValue;
            var results = SearchItems(keyword);
            List<IOInfoBase> list = new List<IOInfoBase>();


            // Each match is a plain string, so Name and Path both hold it: "Photos" gives Name
            // "Photos" and Path "Photos".
            list.AddRange(results.Select(x=>new BackupToUSBSelectVM.DirectoryInfo
            {
                Name = x,
                Path = x
            }));

            lbSource.ItemsSource = list;
        }
    }

    public ObservableCollection<string> SearchItems(string keyword)
    {
        // Substring match ignoring case, so "doc" finds "Documents".
        return new ObservableCollection<string>(DirectoryList.Where(item => item.Contains(keyword, StringComparison.OrdinalIgnoreCase)).ToList());
    }

    public DataTemplate ItemTemplate { get; private set; } = CreateItemTemplate();

    private static DataTemplate CreateItemTemplate()
    {
        return new DataTemplate(() =>
        {
            var label1 = new Label
            {
                StyleId = "label1",
                Margin = new Thickness(10, 10, 5, 5),
                FontSize = 15
            };
            // A dynamic resource, so the color follows later changes to SecondaryColor.
            label1.SetDynamicResource(Label.TextColorProperty, "SecondaryColor");
            label1.SetBinding(Label.TextProperty, "Name");

            return new ViewCell
            {
                View = label1
            };
        });
    }
}
