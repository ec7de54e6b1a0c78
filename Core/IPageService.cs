/*
 * Declares a contract for replacing the application's main Xamarin.Forms page.
 */
using Xamarin.Forms;

namespace Core
{
	public interface IPageService
	{
		void SetMainPage(Page page);
	}

}
