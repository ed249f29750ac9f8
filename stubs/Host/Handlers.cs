// Stand-in for the platform host's window and navigation handlers: no screen, but a window that
// gives its page a handler, and a navigation page that finishes each push and pop at once, so
// that pages raise NavigatedTo and NavigatedFrom as on a real host.
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Platform;

namespace memori.Host;

public class HostWindowHandler : ElementHandler<IWindow, object>
{
    public static readonly PropertyMapper<IWindow, HostWindowHandler> Mapper = new(ElementMapper)
    {
        [nameof(IWindow.Content)] = (handler, window) => window.Content?.ToHandler(handler.MauiContext!)
    };

    public HostWindowHandler() : base(Mapper)
    {
    }

    protected override object CreatePlatformElement() => new();
}

public class HostNavigationHandler : ViewHandler<IStackNavigationView, object>
{
    public static readonly CommandMapper<IStackNavigationView, HostNavigationHandler> Commands = new(ViewCommandMapper)
    {
        [nameof(IStackNavigation.RequestNavigation)] = (handler, view, request) =>
            view.NavigationFinished(((NavigationRequest)request!).NavigationStack)
    };

    public HostNavigationHandler() : base(ViewMapper, Commands)
    {
    }

    protected override object CreatePlatformView() => new();
}
