/*
 * Grid subclass that adds no members or behaviour of its own.
 */
namespace Core.Views
{
	using Xamarin.Forms;

	public class ExtendedGrid : Grid
	{
		public ExtendedGrid()
		{

		}
	}
}
