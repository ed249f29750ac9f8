using Foundation;
using Microsoft.Maui;
using UIKit;

namespace memori.Platforms.MacCatalyst
{
    /// <summary>
    /// Overriding SceneDelegate used by MacCatalyst apps.
    /// See: https://learn.microsoft.com/en-gb/dotnet/maui/migration/uiscene?view=net-maui-8.0#net-maui-apps
    /// </summary>
    [Register("SceneDelegate")]
    public class SceneDelegate : MauiUISceneDelegate
    {
    }
}
