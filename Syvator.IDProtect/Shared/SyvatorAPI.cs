/*
 * Login and logout both go through Post, which serializes the request to JSON, posts it to
 * BaseUrl/method and deserializes the reply body as the response type. The single Instance holds
 * the session token between calls: LoginUser sets it on success and LogoutUser clears it, and
 * DashboardViewModel reads it to build its page URL.
 */
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Core;
using Core.Models;
using Newtonsoft.Json;
using Syvator.Shared.Forms.Models;
using Xamarin.Forms;

namespace Syvator.Shared.Forms
{
	/// <summary>
	/// The Gateway API at the configuration's BaseUrl, spoken in JSON.
	/// </summary>
	public class SyvatorAPI
	{
		static readonly HttpClient http = new HttpClient();

		public static SyvatorAPI Instance { get; } = new SyvatorAPI();

		/// <summary>
		/// The session of the logged in user; null when nobody is logged in.
		/// </summary>
		public string SessionToken { get; private set; }

		public async Task<LoginResponse> LoginUser(IdentityModel identity)
		{
			var response = await Post<LoginResponse>("Login", new LoginRequest
			{
				ActivationCode = identity.ActivationCode,
				SecurityAnswer = identity.SecurityAnswer,
				UserName = identity.UserName,
				Password = identity.Password
			});
			// A failed login leaves any earlier token in place.
			if (response.Success)
				SessionToken = response.SessionToken;
			return response;
		}

		public async Task<ApiResponse> LogoutUser()
		{
			var token = SessionToken;
			// The token is cleared before the request, so the app counts as logged out even if the
			// call fails or throws.
			SessionToken = null;
			if (token == null)
				return new ApiResponse { Success = true };
			return await Post<ApiResponse>("Logout", new LogoutRequest { SessionToken = token });
		}

		async Task<T> Post<T>(string method, object request)
		{
			var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
			var response = await http.PostAsync(DependencyService.Get<IConfig>().BaseUrl + "/" + method, content);
			return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
		}
	}
}
