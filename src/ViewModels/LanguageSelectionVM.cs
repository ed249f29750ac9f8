using CommunityToolkit.Mvvm.ComponentModel;
using memori.Models;
using memori.Resources.Strings;
using memori.Views;
using System.Globalization;

namespace memori.ViewModels
{
    /// <summary>
    /// Lists the languages and switches the app to the chosen one.
    /// </summary>
    public partial class LanguageSelectionVM : BaseViewModel
    {
        /// <summary>
        /// One entry for each language that ships a resource file.
        /// </summary>
        public List<LanguageModel> Languages { get; } = new()
        {
            new LanguageModel { name = "English", code = "en" }
        };

        [ObservableProperty]
        private LanguageModel? selectedLanguage;

        partial void OnSelectedLanguageChanged(LanguageModel? value)
        {
            if (value == null)
            {
                return;
            }

            AppResources.Culture = CultureInfo.CurrentUICulture = new CultureInfo(value.code);

            // A page reads its texts when it is built, so the main page is built anew.
            Application.Current!.MainPage = new NavigationPage(new MainPage());
        }
    }
}
