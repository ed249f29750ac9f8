using CommunityToolkit.Mvvm.ComponentModel;

namespace memori.ViewModels
{
    /// <summary>
    /// Base of the view models that <see cref="memori.Services.NavigationService"/> tells about
    /// navigation. Each step does nothing unless a view model overrides it.
    /// </summary>
    public class BaseViewModel : ObservableObject
    {
        /// <summary>
        /// Runs before the page is pushed.
        /// </summary>
        /// <param name="parameter">The parameter passed to the navigation.</param>
        public virtual Task OnNavigatingTo(object? parameter) => Task.CompletedTask;

        /// <summary>
        /// Runs when the page has been shown.
        /// </summary>
        public virtual Task OnNavigatedTo() => Task.CompletedTask;

        /// <summary>
        /// Runs when the page has been left.
        /// </summary>
        /// <param name="isForward">True when another page was pushed over it, false when it was removed.</param>
        public virtual Task OnNavigatedFrom(bool isForward) => Task.CompletedTask;
    }
}
