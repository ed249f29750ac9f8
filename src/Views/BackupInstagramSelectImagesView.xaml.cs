/*
 * Loads this page's XAML only; no view model is attached.
 */
namespace memori.Views;

public partial class BackupInstagramSelectImagesView : ContentPage
{
    public BackupInstagramSelectImagesView()
    {
        InitializeComponent();
    }
}
