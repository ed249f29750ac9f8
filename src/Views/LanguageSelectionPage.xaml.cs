/*
 * Loads the language page, each instance with a new language-list view model.
 */
using memori.ViewModels;

namespace memori.Views;

public partial class LanguageSelectionPage : ContentPage
{
    public LanguageSelectionPage()
    {
        InitializeComponent();
        BindingContext = new LanguageSelectionVM();
    }
}
