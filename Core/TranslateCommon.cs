/*
 * Looks up strings in the Core.Resx.CommonStrings resources for the device culture given by
 * ILocalize, returning the key itself when no entry exists; CoreViewModel.L uses it as its
 * fallback.
 */
using System.Resources;
using System.Reflection;
using System.Globalization;
using Core.Resx;
using Core.Logging;
using Xamarin.Forms;

namespace Core
{
	public class TranslateCommon : ITranslate
	{
		private static readonly CultureInfo ci;

		static TranslateCommon()
		{
			var loc = DependencyService.Get<ILocalize>();
			// Without ILocalize, ci stays null, and ResourceManager then uses the current UI
			// culture.
			if (loc == null) {
				Logger.Trace ("Cannot find DependencyService.Get<ILocalize> ()");
				return;
			}
			ci = loc.GetCurrentCultureInfo();
		}

		#region ITranslate implementation

		public string GetLocalizedString (string key)
		{
			return GetString (key);
		}

		#endregion

		public static string GetString (string key)
		{
			if ( string.IsNullOrWhiteSpace(key) ) {
				return key;
			}

			ResourceManager resmgr = new ResourceManager (TranslateCommonExtension.ResourceId, typeof(TranslateCommonExtension).GetTypeInfo().Assembly);
			string val = resmgr.GetString (key, ci);
			return val ?? key;
		}

	}
}
