/*
 * Contract for a platform service that decodes HTML-encoded text.
 */
namespace Core.Services
{
	public interface IHttpService
	{
		string HtmlDecode(string html);
	}
}
