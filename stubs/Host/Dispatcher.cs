// Stand-in for the platform host's dispatcher: runs each action at once, on the calling thread,
// delayed ones too.
using Microsoft.Maui.Dispatching;

namespace memori.Host;

public class ImmediateDispatcher : IDispatcher, IDispatcherProvider
{
    public bool IsDispatchRequired => false;

    public IDispatcher GetForCurrentThread() => this;

    public bool Dispatch(Action action)
    {
        action();
        return true;
    }

    public bool DispatchDelayed(TimeSpan delay, Action action) => Dispatch(action);

    public IDispatcherTimer CreateTimer() => throw new NotSupportedException("The stand-in host has no timers.");
}
