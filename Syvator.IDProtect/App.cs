/*
 * Sets up the ID Protect Xamarin.Forms app on AppBase. Create builds an App and keeps it in a
 * static field. The constructor shows the login page, and any exception there is logged instead of
 * thrown. LogOut signs the user out of the API, blanks and saves the stored credentials, then
 * reruns the login flow. That flow shows a SplashPage first and passes any reason message on
 * through PassableMessage. After login, the menu page is built with the dashboard.
 */
using Syvator.Shared.Forms;
using Syvator.Shared.Forms.Models;
using Syvator.Shared.Forms.ViewModels;
using Core.Logging;
using Xamarin.Forms;


namespace Syvator.IDProtect
{
    public class App : AppBase
    {
        private static App instance;

        public static App Create()
        {
            instance = new App();
            return instance;
        }

        protected App()
        {
            try
            {
                StartApplication();
            }
            catch (System.Exception e)
            {
                Logger.LogException(e);
            }
        }

        /// <summary>
        /// Returns null whenever the running Application is not an App.
        /// </summary>
        public static new App Context
        {
            get { return Xamarin.Forms.Application.Current as App; }
        }

        async void StartApplication()
        {
            SetMainPage<LoginViewModel>();
        }

        /// <summary>
        /// Logout API user and push Login back up to top of nav stack, with message (if provided)
        /// </summary>
        public async override void LogOut(string reasonMessage = null)
        {
            await SyvatorAPI.Instance.LogoutUser();
            // Fields are blanked before SaveAccountInfo so the saved account data no longer holds
            // the password, answer or user name.
            this.Identity.Password = string.Empty;
            this.Identity.SecurityAnswer = string.Empty;
            this.Identity.UserName = string.Empty;
            SaveAccountInfo();
            Logger.Trace("User has been logged out. Reason: " + (!string.IsNullOrWhiteSpace(reasonMessage) ?  reasonMessage : "unknown") + ".", "LogOut");
            await this.BeginLoginProcess(reasonMessage);
        }

        /// <summary>
        /// Set main page (nav stack) to ~ SplashPage > LoginPage
        /// </summary>
        public async System.Threading.Tasks.Task BeginLoginProcess(string reasonMessage = null)
        {
            this.MainPage = new SplashPage();

            // A null or empty reason leaves any earlier PassableMessage in place.
            if (!string.IsNullOrEmpty(reasonMessage))
            {
                this.PassableMessage = reasonMessage;
            }

            SetMainPage<LoginViewModel>();
        }

        public override void AfterLogin()
        {
            CreateMenuPage<IDProtectMenuViewModel, DashboardViewModel>();
        }
    }
}
