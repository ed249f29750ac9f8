// Stand-in for the platform host's application: builds the app through MauiProgram with the
// host's stand-ins, makes its services the platform application's, and creates its window.
using memori.Services;
using memori.Services.USB;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Hosting;
using Microsoft.Maui.Platform;

namespace memori.Host;

public class HostApplication : IPlatformApplication
{
    private HostApplication(IServiceProvider services)
    {
        Services = services;
    }

    public IServiceProvider Services { get; }

    public IApplication Application => Services.GetRequiredService<IApplication>();

    public Window Window { get; private set; } = null!;

    /// <summary>
    /// Starts the app with the sub-folders of <paramref name="drivesFolder"/> as its USB drives.
    /// </summary>
    public static HostApplication Start(string drivesFolder)
    {
        DispatcherProvider.SetCurrent(new ImmediateDispatcher());
        DependencyService.RegisterSingleton<IFontNamedSizeService>(new HostFontSizes());
        var app = MauiProgram.CreateMauiApp(services =>
        {
            services.AddSingleton<IUSBService>(new FolderUSBService(drivesFolder));
            services.AddSingleton<IFolderPicker, ConsoleFolderPicker>();
            services.ConfigureMauiHandlers(handlers => handlers
                .AddHandler<Window, HostWindowHandler>()
                .AddHandler<NavigationPage, HostNavigationHandler>());
        });

        var host = new HostApplication(app.Services);
        IPlatformApplication.Current = host;
        var context = new MauiContext(app.Services);
        host.Window = (Window)host.Application.CreateWindow(new ActivationState(context));
        host.Window.ToHandler(context);
        return host;
    }

    /// <summary>
    /// The page on screen.
    /// </summary>
    public Page CurrentPage => Window.Page is NavigationPage navigation ? navigation.CurrentPage : Window.Page!;
}
