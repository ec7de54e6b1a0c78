/*
 * SearchBar subclass with an empty constructor and no added members.
 */
namespace Core.Views
{
	using Xamarin.Forms;
	public class ExtendedSearchBar : SearchBar
	{
		public ExtendedSearchBar()
		{

		}
	}
}
