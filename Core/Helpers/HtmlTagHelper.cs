/*
 * Removes markup from text by dropping every character from '<' through the next '>'. It then
 * HTML-decodes the rest through an IHttpService that is fetched from the Xamarin.Forms
 * DependencyService and cached in a static field.
 */
using Core.Services;

namespace Core.Helpers
{
	public static class HtmlTagHelper
	{
		private static IHttpService httpService;
		public static IHttpService HttpService
		{
			get 
			{ 
				// While the lookup returns null, it is repeated on every access.
				if (httpService == null)
					httpService = Xamarin.Forms.DependencyService.Get<IHttpService> ();
				return httpService;
			}
		}

		public static string StripTags(string source)
		{
			// Null, empty or whitespace input comes back unchanged and is not decoded.
			if (string.IsNullOrWhiteSpace (source))
				return source;

			// Output never exceeds the input length, so this buffer is enough. For example,
			// "a<b>c" copies only 'a' and 'c', giving "ac".
			char[] array = new char[source.Length];
			int arrayIndex = 0;
			bool inside = false;

			for (int i = 0; i < source.Length; i++)
			{
				char let = source [i];
				if (let == '<') {
					inside = true;
					continue;
				}
				if (let == '>') {
					inside = false;
					continue;
				}
				if (!inside) {
					array [arrayIndex] = let;
					arrayIndex++;
				}
			}
			var unTagged = new string(array, 0, arrayIndex);
			// Decoding comes after stripping, so an encoded "&lt;b&gt;" turns into "<b>" and is
			// kept.
			if( HttpService != null )
				unTagged = HttpService.HtmlDecode(unTagged);
			return unTagged;
		}
	}
}
