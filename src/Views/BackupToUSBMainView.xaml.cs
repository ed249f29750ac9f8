/*
 * Loads the backup page, each instance with a new drive-choice view model.
 */
using memori.ViewModels;

namespace memori.Views;

public partial class BackupToUSBMainView : ContentPage
{
    public BackupToUSBMainView()
    {
        InitializeComponent();
        BindingContext = new BackupToUSBMainVM();
    }
}
