/*
 * Loads the main page with a new hub view model each time.
 */
using memori.ViewModels;

namespace memori.Views;

public partial class MainPage : ContentPage
{
    public MainPage()
    {
        InitializeComponent();
        BindingContext = new MainVM();
    }
}
