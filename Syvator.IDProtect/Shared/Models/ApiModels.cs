/*
 * Request and response bodies serialized to and from JSON by SyvatorAPI; LoginResponse adds the
 * session token to the success flag and message every response has.
 */
namespace Syvator.Shared.Forms.Models
{
	public class LoginRequest
	{
		public string ActivationCode { get; set; }
		public string SecurityAnswer { get; set; }
		public string UserName { get; set; }
		public string Password { get; set; }
	}

	public class LogoutRequest
	{
		public string SessionToken { get; set; }
	}

	public class ApiResponse
	{
		public bool Success { get; set; }
		public string Message { get; set; }
	}

	public class LoginResponse : ApiResponse
	{
		public string SessionToken { get; set; }
	}
}
