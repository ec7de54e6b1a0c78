/*
 * Contract for a loading indicator: Show with an optional message, then Hide.
 */
namespace Core
{
	public interface ILoadingService
	{
		void Show(string message = "");

		void Hide();
	}
}
