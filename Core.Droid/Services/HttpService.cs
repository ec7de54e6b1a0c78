/*
 * Decodes HTML character entities with System.Net.WebUtility for IHttpService callers.
 */
using Core.Services;

namespace Core.Droid.Services
{
	public class HttpService : IHttpService
	{
		public string HtmlDecode(string html)
		{
			return System.Net.WebUtility.HtmlDecode(html);
		}
	}
}
