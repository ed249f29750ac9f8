/*
 * Loads the XAML of the page built from Instagram media.
 */
using memori.Instagram;

namespace memori.Views;

public partial class BackupInstagramDestView : ContentPage
{
    public BackupInstagramDestView(InstagramManager.MediaResult[] media)
    {
        InitializeComponent();
    }
}
