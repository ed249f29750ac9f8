namespace memori.Views;

using memori.ViewModels;
using memori.Messages;
using System;
using Microsoft.Maui.Controls;

public partial class BackupToUSBSelectView : ContentPage
{
    public BackupToUSBSelectView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Empty search text shows ScatteredFileList again.
    /// </summary>
    void SearchBar_TextChanged(System.Object sender, Microsoft.Maui.Controls.TextChangedEventArgs e)
    {
        // Don't do anything if the list is empty.
        if (((BackupToUSBSelectViewModel)BindingContext).ScatteredFileList.Count < 1)
        {
            return;
        }

        if (((SearchBar)sender).Text.Length > 0)
        {
            // This is the same list instance as ScatteredFileList, so removals below change that
            // list too.
            var searched = ((BackupToUSBSelectViewModel)BindingContext).ScatteredFileList;

            // Walk from the end so RemoveAt does not shift items that have not been checked yet.
            for (int i = searched.Count - 1; i >= 0; i--)
            {
                // Ordinal, case-insensitive match, so "img" keeps "IMG_01.jpg".
                if (!searched[i].Name.Contains(((SearchBar)sender).Text, StringComparison.OrdinalIgnoreCase))
                {
                    searched.RemoveAt(i);
                }
            }
            ((BackupToUSBSelectViewModel)BindingContext).TempFileList = searched;
        }
        else
        {
            ((BackupToUSBSelectViewModel)BindingContext).TempFileList = ((BackupToUSBSelectViewModel)BindingContext).ScatteredFileList;
        }
    }

}
