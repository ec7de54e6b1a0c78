namespace Core
{
	/// <summary>
	/// These settings are used when building the page
	/// </summary>
	public interface IExtendedPage
	{
		
		bool HideNavigationBar { get;}
	}
}
