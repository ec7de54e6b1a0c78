/*
 * Abstract configuration that picks the server URL and credentials by environment (Production or
 * Test) and saves that choice through the IAccountStore dependency. Construction runs Init, which
 * reads the saved ConfigSaveInfo and applies its environment, or falls back to Production when
 * nothing is saved. Every environment change goes through SetEnvironment, which refills BaseUrl,
 * AESPassword and APISignature and then saves again. Subclasses supply GetProgramCode, which feeds
 * BaseKey and the key names built from it.
 */
using System;
using Xamarin.Forms;
using Core;
using Core.Logging;

namespace Core
{
	public abstract class BaseConfig
	{
		#region Singleton
		public static BaseConfig Instance { get; protected set; }

		public BaseConfig ()
		{
			Init ();
		}
        #endregion
        #region Key Values

        private const string EnvironmentKey = "EC_ConfigEnvironment";
        private const string ServiceIdKey = "EC_ConfigService";

        /// <summary>
        /// Unrecognised program codes fall to the default prefix, so their derived keys still
        /// differ from those of both known programs.
        /// </summary>
        public string BaseKey {
			get {
				switch (GetProgramCode ()) {
				case AppProgramCode.IDProtect:
						return "IDProtect_";
				case AppProgramCode.ScoreTracker:
						return "ScoreTracker_";
				default:
						return "UNKNOWN_GARRANO_KEY";
				}
			}
		}
		public string UserCredsKey { get { return BaseKey + "USER_cReDenTIAls"; } }
		public string UserProfileKey { get { return BaseKey + "USER_ProfileKey"; } }
		public string ServiceId { get { return BaseKey + "USER_ServiceId"; } }

		#endregion

		#region Inits and build settings
		/// <summary>
		/// Gets the program the configuration belongs to.
		/// </summary>
		/// <returns>The program code.</returns>
		protected abstract AppProgramCode GetProgramCode();

		public void Init()
		{
			Logger.Trace ("Initialize Base Config");

            var saveInfo = DependencyService.Get<IAccountStore>().Get<ConfigSaveInfo>(EnvironmentKey, ServiceIdKey);
            if (null == saveInfo)
            {
                Reset();
            }
            else
            {
                // The stored int is cast straight back to the enum; an unknown value passes
                // SetEnvironment's switch untouched, leaving the URL and credentials unset.
                var env = (ConfigEnvironment)saveInfo.Env;
                SetEnvironment (env);
            }
		}
			
		public void Reset ()
		{
			SetEnvironment (ConfigEnvironment.Production);
		}

		/// <summary>
		/// Toggles between the two environments through the Environment setter, so the new choice
		/// is also saved; any other value stays as it is.
		/// </summary>
		public void Switch ()
		{
			switch (Environment) {
			case ConfigEnvironment.Production:
				Environment = ConfigEnvironment.Test;
				break;
			case ConfigEnvironment.Test:
				Environment = ConfigEnvironment.Production;
				break;
			default:
				break;
			}
		}
        #endregion
		#region Properties

		/// <summary>
		/// Server base url.
		/// </summary>
		/// <value>The base URL.</value>
		public string BaseUrl { get; set; }

		/// <summary>
		/// Drops the last path segment: for a BaseUrl of a/b/Gateway.svc this gives a/b.
		/// </summary>
		public string BaseUrlBase { get { return BaseUrl.Substring (0, BaseUrl.LastIndexOf ('/')); } }

		public string AESPassword { get; private set; }

		public string APISignature { get; private set; }

		public string LoginHelpUrl { get; set; }

		#endregion

		#region Save to persitant store

		public void Save ()
		{
			var accountStore = DependencyService.Get<IAccountStore> ();
            var data = new ConfigSaveInfo { Env = (int)Environment };
            accountStore.Save(EnvironmentKey, data, ServiceIdKey);
        }

		/// <summary>
		/// Environment switches between Production and Test
		/// Setting this value has the side effect of setting the following configuration elements
		/// </summary>
		/// <value>The environment.</value>
		public ConfigEnvironment Environment { get { return _environment; } 
				set { SetEnvironment (value); }
		}
		ConfigEnvironment _environment;
		#endregion

		#region Setup methods
		/// <summary>
		/// _environment is assigned before the switch and Save, so if saving throws, the exception
		/// is only logged and the in-memory environment stays changed but unsaved.
		/// </summary>
		void SetEnvironment (ConfigEnvironment env)
		{
			try {
				_environment = env;
				switch (env) {
                    case ConfigEnvironment.Production:
                        BaseUrl = "https://production.api.example/Gateway.svc";
					    AESPassword = "<PRODUCTION_AES_PASSWORD>";
					    APISignature = "<PRODUCTION_API_SIGNATURE>";
					    break;
				    case ConfigEnvironment.Test:
						BaseUrl = "https://sandbox.api.example/Gateway.svc";
						AESPassword = "<TEST_AES_PASSWORD>";
	                    APISignature = "<TEST_API_SIGNATURE>";
	                    break;
				}
				Save ();
				Logger.Trace ("Environment set to : " + env);
			} catch (Exception e) {
				Logger.LogException (e);
			}
		}

        #endregion
	}
}
