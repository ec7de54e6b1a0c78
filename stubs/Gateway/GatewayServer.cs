// Stand-in for the Gateway server (Gateway.svc, the API the app's BaseUrl names): keeps its
// accounts in accounts.json beside it and its sessions in memory, and answers log in, log out and
// the registration card page for real.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace Gateway
{
	public class Account
	{
		public string UserName { get; set; }
		public string Password { get; set; }
		public string ActivationCode { get; set; }
		public string SecurityAnswer { get; set; }
	}

	public class LogoutRequest
	{
		public string SessionToken { get; set; }
	}

	/// <summary>
	/// Open sessions: token to user name.
	/// </summary>
	public class Sessions : ConcurrentDictionary<string, string>
	{
	}

	public static class GatewayServer
	{
		public const string DefaultUrl = "http://127.0.0.1:5080/Gateway.svc";

		/// <summary>
		/// The server at a URL such as DefaultUrl: it listens on its host and port and answers
		/// under its path.
		/// </summary>
		public static WebApplication Build(string url)
		{
			var uri = new Uri(url);
			var builder = WebApplication.CreateBuilder();
			builder.Logging.ClearProviders();
			builder.WebHost.UseUrls(uri.GetLeftPart(UriPartial.Authority));
			builder.Services.AddSingleton<Sessions>();
			var app = builder.Build();
			var accountsFile = Path.Combine(AppContext.BaseDirectory, "accounts.json");
			var sessions = app.Services.GetRequiredService<Sessions>();
			var root = uri.AbsolutePath.TrimEnd('/');

			app.MapPost(root + "/Login", (Account request) =>
			{
				var accounts = JsonSerializer.Deserialize<Account[]>(File.ReadAllText(accountsFile));
				var account = accounts.FirstOrDefault(a =>
					string.Equals(a.UserName, request.UserName, StringComparison.OrdinalIgnoreCase) && a.Password == request.Password
					&& a.ActivationCode == request.ActivationCode && a.SecurityAnswer == request.SecurityAnswer);
				if (account == null)
					return Results.Json(new { Success = false, Message = "The user name, password, activation code or security answer is wrong." });
				var token = Guid.NewGuid().ToString("N");
				sessions[token] = account.UserName;
				return Results.Json(new { Success = true, SessionToken = token });
			});

			app.MapPost(root + "/Logout", (LogoutRequest request) =>
				Results.Json(request.SessionToken != null && sessions.TryRemove(request.SessionToken, out _)
					? new { Success = true, Message = (string)null }
					: new { Success = false, Message = "There is no such session." }));

			app.MapGet(root + "/RegCardAppWaiting", (string session) =>
			{
				var title = session != null && sessions.TryGetValue(session, out var user)
					? "Registration card of " + WebUtility.HtmlEncode(user) + ": waiting for the app"
					: "Your session has ended";
				return Results.Content("<html><head><title>" + title + "</title></head><body><h1>" + title + "</h1></body></html>", "text/html");
			});
			return app;
		}
	}

	public static class Program
	{
		/// <summary>
		/// Runs the server at the URL given as the first argument, else GATEWAY_URL, else DefaultUrl.
		/// </summary>
		public static void Main(string[] args)
		{
			var url = args.FirstOrDefault() ?? Environment.GetEnvironmentVariable("GATEWAY_URL") ?? GatewayServer.DefaultUrl;
			Console.WriteLine("Gateway stand-in at " + url);
			GatewayServer.Build(url).Run();
		}
	}
}
