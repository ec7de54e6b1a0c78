/*
 * Declares culture lookup and locale setup for platform code to implement.
 */
using System.Globalization;

namespace Core
{
	public interface ILocalize
	{
		CultureInfo GetCurrentCultureInfo();

		void SetLocale();
	}
}
