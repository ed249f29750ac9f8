using memori.Contracts.Services;
using memori.ViewModels;
using memori.Views;

namespace memori.Services
{
    /// <summary>
    /// Stores all Navigation methods plus a ResolvePage method.
    /// 
    /// Method summary:
    /// <list type="table">
    ///     <listheader>
    ///         <term>Method</term>
    ///         <description>Description</description>
    ///     </listheader>
    ///     <item>
    ///         <term><see cref="NavigateToMainPage"/></term>
    ///         <description>Navigates to the MainPage.</description>
    ///     </item>
    ///     <item>
    ///         <term><see cref="NavigateToLanguageSelectionPage"/></term>
    ///         <description>Navigates to the LanguageSelectionPage.</description>
    ///     </item>
    ///     <item>
    ///         <term><see cref="NavigateBack"/></term>
    ///         <description>Navigate one page back.</description>
    ///     </item>
    ///     <item>
    ///         <term><see cref="NavigateToTransferView"/></term>
    ///         <description>Navigates to the TransferView.</description>
    ///     </item>
    ///     <item>
    ///         <term><see cref="NavigateToBackupToUSBMainView"/></term>
    ///         <description>Navigates to the BackupToUSBMainView.</description>
    ///     </item>
    ///     <item>
    ///         <term><see cref="NavigateToBackupToUSBSelectView"/></term>
    ///         <description>Navigates to the BackupToUSBSelectView.</description>
    ///     </item>
    ///     <item>
    ///         <term><see cref="NavigateToPage{T}(object?)"/></term>
    ///         <description>Resolves the given page and creates a new Navigation stack entry.</description>
    ///     </item>
    ///     <item>
    ///         <term><see cref="Page_NavigatedFrom(object?, NavigatedFromEventArgs)"/></term>
    ///         <description>Calls the OnNavigatedFrom task of the ViewModel of the old Page.</description>
    ///     </item>
    ///     <item>
    ///         <term><see cref="CallNavigatedFrom(Page, bool)"/></term>
    ///         <description>Calls the OnNavigatedFrom task of the ViewModel of the current Page.</description>
    ///     </item>
    ///     <item>
    ///         <term><see cref="Page_NavigatedTo(object?, NavigatedToEventArgs)"/></term>
    ///         <description>Calls the OnNavigatedTo task of the ViewModel of the new Page.</description>
    ///     </item>
    ///     <item>
    ///         <term><see cref="CallNavigatedTo(Page)"/></term>
    ///         <description>Calls the OnNavigatedTo task of the ViewModel of the current Page.</description>
    ///     </item>
    ///     <item>
    ///         <term><see cref="GetPageViewModelBase(Page)"/></term>
    ///         <description>Returns an instance of the ViewModel of the given Page.</description>
    ///     </item>
    ///     <item>
    ///         <term><see cref="ResolvePage{T}"/></term>
    ///         <description>Returns an instance of a Page.</description>
    ///     </item>
    /// </list>
    /// </summary>
    public class NavigationService : INavigationService
    {
        /// <summary>
        /// Reference to the service provider.
        /// </summary>
        private readonly IServiceProvider _services;

        /// <summary>
        /// Reference to the Navigation.
        /// </summary>
        protected INavigation Navigation => Application.Current?.MainPage?.Navigation ??
                                            throw new Exception();

        /// <summary>
        /// Injects the service provider.
        /// </summary>
        /// <param name="services">Reference to the service provider.</param>
        public NavigationService(IServiceProvider services)
        {
            _services = services;
        }

        /// <summary>
        /// Navigates to the MainPage.
        /// </summary>
        /// <returns></returns>
        public Task NavigateToMainPage() => NavigateToPage<MainPage>();

        /// <summary>
        /// Navigates to the LanguageSelectionPage.
        /// </summary>
        /// <returns></returns>
        public Task NavigateToLanguageSelectionPage() => NavigateToPage<LanguageSelectionPage>();

        /// <summary>
        /// Navigate one page back.
        /// </summary>
        /// <returns></returns>
        public Task NavigateBack()
        {
            // The root page cannot be popped, so at least two pages must be on the stack. With
            // only the root left, this throws instead of returning.
            if (Navigation.NavigationStack.Count > 1)
            {
                return Navigation.PopAsync();
            }

            // Callers that may be on the root page must check first, because this throws rather
            // than doing nothing.
            throw new InvalidOperationException("No pages to navigate back to!");
        }

        /// <summary>
        /// Navigates to the TransferView.
        /// </summary>
        /// <returns></returns>
        public Task NavigateToTransferView() => NavigateToPage<TransferView>();

        /// <summary>
        /// Navigates to the BackupToUSBMainView.
        /// </summary>
        /// <returns></returns>
        public Task NavigateToBackupToUSBMainView() => NavigateToPage<BackupToUSBMainView>();

        /// <summary>
        /// Navigates to the BackupToUSBSelectView.
        /// </summary>
        /// <returns></returns>
        public Task NavigateToBackupToUSBSelectView() => NavigateToPage<BackupToUSBSelectView>();

        /// <summary>
        /// Resolves the given page and creates a new navigation stack entry.
        /// </summary>
        /// <typeparam name="T">The Page to resolve on the service provider.</typeparam>
        /// <param name="parameter">An object that is passed to the ViewModel.</param>
        /// <returns></returns>
        /// <exception cref="InvalidOperationException">If the page couldn't get resolved.</exception>
        private async Task NavigateToPage<T>(object? parameter = null) where T : Page
        {
            // Resolves the page.
            var toPage = ResolvePage<T>();

            // GetService returns null when T is not registered with the service provider, which
            // leads to the else branch.
            if (toPage != null)
            {
                // Register for the NavigatedTo event of the page.
                toPage.NavigatedTo += Page_NavigatedTo;

                // Call our OnNavigatingTo-Method, which gets the ViewModel of a Page.
                var viewModel = GetPageViewModelBase(toPage);

                // Pages whose BindingContext is not a BaseViewModel get no navigation callbacks at
                // all.
                if (viewModel != null)
                {
                    // Awaited before PushAsync so the view model can take the parameter and
                    // prepare before the page is shown. The public methods always pass null.
                    await viewModel.OnNavigatingTo(parameter);
                }

                // NavigatedTo was subscribed above, before the push, so the handler also runs for
                // this first appearance of the page.
                await Navigation.PushAsync(toPage);

                // Subscribed only after the push. From here on, leaving this page by a later push
                // or by a pop raises it.
                toPage.NavigatedFrom += Page_NavigatedFrom;
            }
            else
            {
                throw new InvalidOperationException("Unable to resolve type " + typeof(T).FullName);
            }
        }

        /// <summary>
        /// Call the OnNavigatedFrom task of the ViewModel.
        /// </summary>
        /// <param name="sender">The page that raised the event.</param>
        /// <param name="e">Event arguments, see <see cref="NavigatedFromEventArgs"/>.</param>
        private async void Page_NavigatedFrom(object? sender, NavigatedFromEventArgs e)
        {
            // Check if we are navigating forwards (true) or backwards (false).
            bool isForward = Navigation.NavigationStack.Count > 1 &&
                                Navigation.NavigationStack[Navigation.NavigationStack.Count - 2] == sender;

            // Get the current page.
            var p = sender as Page;

            // The isForward check reads the stack as it is after the change. Pushing Select onto
            // [Main, Transfer] gives [Main, Transfer, Select], and index Count - 2 is Transfer,
            // the sender, so true. Popping Transfer from [Main, Transfer] leaves [Main] with Count
            // 1, so false.
            if (p != null)
            {
                // Unregister events.
                if (!isForward)
                {
                    // On forward navigation the handlers stay attached, because the page remains
                    // on the stack and raises NavigatedTo again when returned to. A popped page is
                    // detached, so its later events do not reach this service.
                    p.NavigatedTo -= Page_NavigatedTo;
                    p.NavigatedFrom -= Page_NavigatedFrom;
                }

                // Notify the ViewModel of the sender page.
                await CallNavigatedFrom(p, isForward);
            }
        }

        /// <summary>
        /// Calls a method after the navigation has been finished.
        /// </summary>
        /// <param name="p">The current page.</param>
        /// <param name="isForward">Whether the navigation went forwards.</param>
        /// <returns>An object that represents an asynchronous call.</returns>
        private Task CallNavigatedFrom(Page p, bool isForward)
        {
            var viewModel = GetPageViewModelBase(p);

            if (viewModel != null)
            {
                // True means this page is still on the stack beneath a newly pushed page; false
                // means it was removed.
                return viewModel.OnNavigatedFrom(isForward);
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Call the OnNavigatedTo task of the ViewModel.
        /// </summary>
        /// <param name="sender">The page that raised the event.</param>
        /// <param name="e">Event arguments, see <see cref="NavigatedToEventArgs"/>.</param>
        private async void Page_NavigatedTo(object? sender, NavigatedToEventArgs e)
        {
            // async void is forced by the event signature, so exceptions from the view model are
            // raised on the captured synchronisation context instead of reaching any caller. If
            // sender is not a Page, nothing is called.
            await CallNavigatedTo(sender as Page);
        }

        /// <summary>
        /// Calls a method after the navigation has been finished.
        /// </summary>
        /// <param name="p">The current page.</param>
        /// <returns>An object that represents an asynchronous call.</returns>
        private Task CallNavigatedTo(Page? p)
        {
            // A null page, or a BindingContext that is not a BaseViewModel, yields a completed
            // task.
            var viewModel = GetPageViewModelBase(p);
            if (viewModel != null)
            {
                return viewModel.OnNavigatedTo();
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Get the binding context of the given page.
        /// </summary>
        /// <param name="p">The page of which the binding context should be returned.</param>
        /// <returns>The viewmodel which is the binding context of the given page.</returns>
        private BaseViewModel? GetPageViewModelBase(Page? p)
            => p?.BindingContext as BaseViewModel;

        /// <summary>
        /// Resolves the given page from the ServiceProvider.
        /// </summary>
        /// <typeparam name="T">The page which should be resolved.</typeparam>
        /// <returns>The object of the type T.</returns>
        private T? ResolvePage<T>() where T : Page
            => _services.GetService<T>();
    }
}
