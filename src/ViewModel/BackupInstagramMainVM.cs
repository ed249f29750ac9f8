/*
 * Drives the Instagram backup start screen through three commands, each of which replaces the
 * app's root page with a new navigation stack instead of pushing onto the current one. The two
 * backup commands first call the Instagram authorization check and navigate only when it returns
 * true. Any exception inside a command is caught, and only its message is logged.
 */
using memori.Views;
using Microsoft.Maui.Controls;
using System;
using System.Windows.Input;
using memori.Helper;
using memori.Instagram;

namespace memori.ViewModel
{
    public class BackupInstagramMainVM
    {
        private InstagramManager.MediaResult[] mediaResults;


        private MyLogger logger = new MyLogger();
        public BackupInstagramMainVM()
        {
          
        }

        /// <summary>
        /// The expression-bodied getter builds a new Command on every read of this property.
        /// </summary>
        public Command GoBackCommand => new Command(() =>
        {
            try
            {
                Application.Current.MainPage = new NavigationPage(new MainPage());
            }
            catch (Exception ex)
            {
                logger.Log(ex.Message);
            }
            
        });

        public Command BackupEverythingCommand => new Command(() =>
        {
            try
            {
                // When this returns false, nothing happens and the user stays on this page.
                var isAuthorized = InstagramManager.CheckAuthorization(false, false);


                if (isAuthorized)
                {
                    Application.Current.MainPage = new NavigationPage(new BackupInstagramDestView(mediaResults));
                }
            }
            catch(Exception ex)
            {
                logger.Log(ex.Message);
            }
           
        });

        public ICommand BackupPhotoAndVideoCommand => new Command(() =>
        {
            try
            {
                var isAuthorized = InstagramManager.CheckAuthorization(false, false);


                if (isAuthorized)
                {
                    Application.Current.MainPage = new NavigationPage(new BackupInstagramSelectImagesView());
                    
                }
            }
            catch (Exception ex)
            {
                logger.Log(ex.Message);
            }
        });
    }
}
