/*
 * Checks that picking a language on LanguageSelectionPage sets both the resource culture and the
 * UI culture, then returns to a rebuilt main page.
 */
using System.Globalization;
using memori.Models;
using memori.Resources.Strings;
using memori.Views;

namespace memori.Tests;

public class LanguageTests
{
    [Fact]
    public void ChoosingALanguage_SetsTheCultureAndShowsTheMainPageAgain()
    {
        using var app = new TestApp();
        var mainPage = app.Page;
        TestApp.Click(app.Page, AppResources.chooselanguage);
        var page = Assert.IsType<LanguageSelectionPage>(app.Page);
        TestApp.Find<Label>(page, label => label.Text == "Choose Language");

        var list = page.FindByName<CollectionView>("LanguageList");
        var english = Assert.Single(list.ItemsSource.Cast<LanguageModel>());
        Assert.Equal(("English", "en"), (english.name, english.code));
        try
        {
            // Setting SelectedItem raises the same selection that a user's tap would.
            list.SelectedItem = english;

            Assert.Equal("en", AppResources.Culture.Name);
            Assert.Equal("en", CultureInfo.CurrentUICulture.Name);
            Assert.IsType<MainPage>(app.Page);
            Assert.NotSame(mainPage, app.Page);
        }
        finally
        {
            // AppResources.Culture is static and the tests share one process, so it is reset even
            // when an assertion fails.
            AppResources.Culture = null;
        }
    }
}
