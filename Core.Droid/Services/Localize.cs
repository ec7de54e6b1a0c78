/*
 * Reports the current UI culture and, in SetLocale, makes it the default culture and UI culture
 * for threads whose culture has not been set.
 */
using System.Globalization;

namespace Core.Droid.Services
{
	public class Localize : ILocalize
	{
		public CultureInfo GetCurrentCultureInfo()
		{
			return CultureInfo.CurrentUICulture;
		}

		public void SetLocale()
		{
			var ci = GetCurrentCultureInfo();
			CultureInfo.DefaultThreadCurrentCulture = ci;
			CultureInfo.DefaultThreadCurrentUICulture = ci;
		}
	}
}
