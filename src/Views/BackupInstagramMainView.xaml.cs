/*
 * Loads the Instagram backup page with a new view model each time.
 */
using memori.ViewModel;

namespace memori.Views;

public partial class BackupInstagramMainView : ContentPage
{
    public BackupInstagramMainView()
    {
        InitializeComponent();
        BindingContext = new BackupInstagramMainVM();
    }
}
