using Core;

namespace Syvator.Shared.Forms.ViewModels
{
	public class DashboardViewModel : CoreViewModel
	{
		public DashboardViewModel()
		{
			Title = L("dashboard");
			WebPageUrl = Configuration.BaseUrl + "/RegCardAppWaiting?session=" + SyvatorAPI.Instance.SessionToken;
		}

		/// <summary>
		/// The Gateway's page for the logged in user.
		/// </summary>
		public string WebPageUrl { get; private set; }
	}
}
