using memori.Themes;
using memori.Views;

namespace memori;

public partial class App : Application
{
    public App()
    {
        InitializeComponent();

        // The views take their colours from the theme as DynamicResources.
        Resources.MergedDictionaries.Add(RequestedTheme == AppTheme.Dark ? new DarkTheme() : new LightTheme());
        MainPage = new NavigationPage(new MainPage());
    }
}
