/*
 * Declares one platform hook that refreshes native UI components.
 */
namespace Core.Services
{
	public interface INativeUIHelper
	{
		void UpdateNativeUIComponents();
	}
}
