using Microsoft.Maui;
using Microsoft.Maui.Controls;

// Named memori because MAUI 
// automatically use it for 
// XAML code file namespace
namespace memori.Views;
public partial class BackupToUSBSelectView : ContentPage
{
    public DataTemplate ItemTemplate { get; private set; } = CreateItemTemplate();

    private static DataTemplate CreateItemTemplate()
    {
        // The factory runs once per row, so each row gets its own Label.
        return new DataTemplate(() =>
        {
            var label1 = new Label
            {
                StyleId = "label1",
                Margin = new Thickness(10, 10, 5, 5),
                FontSize = 15
            };
            // Set as a dynamic resource, so rows follow later changes to SecondaryColor instead of
            // keeping the first value.
            label1.SetDynamicResource(Label.TextColorProperty, "SecondaryColor");
            label1.SetBinding(Label.TextProperty, "Name");

            return new ViewCell
            {
                View = label1
            };
        });
    }
}
