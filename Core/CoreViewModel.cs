/*
 * Base view model shared by pages, adding navigation, localized alert dialogs and cached commands
 * on top of the Labs ViewModel. User-facing text passes through the static L, which asks an
 * injected ITranslate first and falls back to the Core resource strings. Dialogs are static and
 * show on Application.Current.MainPage, so they need a running application with a main page.
 * Subclasses override Refresh and HandleBackPressed, the latter consulted by
 * ExtendedNavigationPage.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Labs.Mvvm;
using System.Threading.Tasks;
using Core.Logging;

namespace Core
{
    public class CoreViewModel : ViewModel
    {
		/// <summary>
		/// Sets the process-wide translator used by L for all view models; until it is called, L
		/// uses only TranslateCommon.
		/// </summary>
		public static void SetTranslator (ITranslate translator)
		{
			_translator = translator;
		}

        #region Common Actions

        public async void PopToRoot()
            {
                await Navigation.PopToRootAsync();
            }

        protected bool isButtonClicked;
        protected object buttonLock = new object();

        #endregion

        #region Common Properities

        private static ITranslate _translator;

        public IConfig Configuration
		{
			// Resolved on first access and then cached per instance.
			get{ return config ?? (config = DependencyService.Get<IConfig> ());}
		}
		private IConfig config;


		#region Title
		private string _Title;

        public string Title
        {
            get { return _Title; }
            set { SetProperty(ref _Title, value, "Title"); }
        }

		#endregion
		#endregion

		#region Common Command Behaviors
		protected Dictionary<string, Command> commands = new Dictionary<string, Command>();

		/// <summary>
		/// Commands are cached by the calling property's name, so a property getter returns the
		/// same Command each time; a later call with a different action for that name still gets
		/// the first one.
		/// </summary>
		protected Command GetCommand (Action action, [CallerMemberName] string propertyName = null)
		{
			if (!commands.ContainsKey (propertyName))
			{
				commands.Add (propertyName, new Command (action));
			}

			return commands[propertyName];
		}

		#endregion
        #region Common Bebaviors and Private utils
        public CoreViewModel()
        {

        }

        public virtual void Refresh()
        { }

        public virtual bool HandleBackPressed(Page page)
        {
            return false;
        }

        protected virtual void raisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
        }

        public void RunOnUIThread(Action a)
        {
            Device.BeginInvokeOnMainThread(a);
        }

        #endregion
        #region Common Utilities

        /// <summary>
        /// The arguments are resource keys, not display text; each one is translated through L
        /// before it is shown.
        /// </summary>
        public static Task<bool> DisplayAlertPrompt(string title, string message, string accept = "alertOK", string cancel = "cancel")
        {
            return Application.Current.MainPage.DisplayAlert(L(title), L(message), L(accept), L(cancel));
        }

        /// <summary>
        /// skipTranslate shows all three strings as given, for text that is already localized.
        /// </summary>
        public static async Task DisplayAlert(string title, string message, string alertOk = "alertOK", bool skipTranslate = false)
        {
            string newTitle = skipTranslate ? title : L(title);
            string newMessage = skipTranslate ? message : L(message);
            string newAlertOk = skipTranslate ? alertOk : L(alertOk);

            await Application.Current.MainPage.DisplayAlert(newTitle, newMessage, newAlertOk);
        }

        public static async Task<bool> DisplayYesNoQuestion(string title, string message)
        {
            return await DisplayAlertPrompt(title, message, "yes", "no");
        }

        public static async Task<string> DisplayActions(string title, string cancel,  string destruction, string[] buttons)
        {
            var newTitle = L(title);
            var newCancel = L(cancel);
            var newDestruction = L(destruction);
            List<string> newButtons = new List<string>();
            for (int i = 0; i < buttons.Length; i++)
            {
                var newButton = L(buttons[i]);
                newButtons.Add(newButton);
            }

            var result = await Application.Current.MainPage.DisplayActionSheet(newTitle, newCancel, newDestruction, newButtons.ToArray());

            // The sheet returns the translated label, so it is mapped back to the caller's
            // untranslated key: a button by its index, cancel and destruction by matching either
            // form; anything else, such as null, is returned as it is.
            var resultIndex = newButtons.IndexOf(result);
            if (resultIndex >= 0)
                return buttons[resultIndex];
            if (result == newCancel || result == cancel)
                return cancel;
            if (result == newDestruction || result == destruction)
                return destruction;
            
            return result;
        }

        /// <summary>
        /// Short cut to Translate or Get Localized String
        /// </summary>
        /// <returns>The string value</returns>
        /// <param name="key">Key.</param>
		public static string L (string key)
		{
			// A translation that is blank or equal to the key counts as missing, so
			// TranslateCommon gets a second try; for example, key 'yes' returned as 'yes' is
			// looked up again in the common strings.
			if (null != _translator) {
				string value = _translator.GetLocalizedString (key);
				if ( string.IsNullOrWhiteSpace(value) || value == key) {
					value = TranslateCommon.GetString (key);
				}
				return value;
			} else {
				return TranslateCommon.GetString (key);
			}
		}

        public static string UUID { get; set; }

        public static string UDID { get; set; }
        #endregion
    }
}
