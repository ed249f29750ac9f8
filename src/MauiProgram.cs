using memori.Contracts.Services;
using memori.Services;
using memori.Services.USB;
using memori.Views;

namespace memori;

public static class MauiProgram
{
    /// <summary>
    /// Builds the app. The platform host calls it.
    /// </summary>
    /// <param name="platformServices">Adds what the platform host hands in; it runs after the
    /// app's own registrations, so the host's win.</param>
    public static MauiApp CreateMauiApp(Action<IServiceCollection>? platformServices = null)
    {
        var builder = MauiApp.CreateBuilder();
        builder.UseMauiApp<App>();

        builder.Services.AddSingleton<INavigationService, NavigationService>();
        builder.Services.AddSingleton<IUSBService, USBService>();
        builder.Services.AddTransient<MainPage>();
        builder.Services.AddTransient<LanguageSelectionPage>();
        builder.Services.AddTransient<TransferView>();
        builder.Services.AddTransient<BackupToUSBMainView>();
        builder.Services.AddTransient(services =>
            new BackupToUSBSelectView(services.GetRequiredService<IUSBService>().GetUSBDrives().FirstOrDefault() ?? ""));

        platformServices?.Invoke(builder.Services);
        return builder.Build();
    }
}
