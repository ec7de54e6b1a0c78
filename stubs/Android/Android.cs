// Stand-in for the Android API (Mono.Android; no Android SDK here): only the members this project
// calls. The display is a fixed 1080x1920 pixels at a density of 2.625.
using System;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xamarin.Forms.Platform.Android;

namespace Android.Util
{
	public class DisplayMetrics
	{
		public int WidthPixels { get; set; }

		public int HeightPixels { get; set; }

		public float Density { get; set; }
	}
}

namespace Android.Content.Res
{
	public class Resources
	{
		public Android.Util.DisplayMetrics DisplayMetrics { get; } =
			new Android.Util.DisplayMetrics { WidthPixels = 1080, HeightPixels = 1920, Density = 2.625f };
	}
}

namespace Android.Content
{
	public class Context
	{
		public Android.Content.Res.Resources Resources { get; } = new Android.Content.Res.Resources();
	}
}

namespace Android.Content.PM
{
	public enum ScreenOrientation
	{
		Unspecified,
		Portrait
	}
}

namespace Android.OS
{
	public class Bundle
	{
	}
}

namespace Android.App
{
	[AttributeUsage(AttributeTargets.Class)]
	public class ActivityAttribute : Attribute
	{
		public string Label { get; set; }

		public string Icon { get; set; }

		public string Theme { get; set; }

		public bool MainLauncher { get; set; }

		public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
	}

	public class Activity : Android.Content.Context
	{
		/// <summary>
		/// The style resource id last given to SetTheme.
		/// </summary>
		public int ThemeId { get; private set; }

		/// <summary>
		/// SetTheme only records the id in this stub; Android applies the style to the activity's
		/// views.
		/// </summary>
		public void SetTheme(int resId)
		{
			ThemeId = resId;
		}

		protected virtual void OnCreate(Android.OS.Bundle bundle)
		{
		}
	}
}

namespace Android.Graphics
{
	public class Bitmap
	{
	}
}

namespace Android.Webkit
{
	public class WebSettings
	{
		public bool LoadWithOverviewMode { get; set; }

		public bool UseWideViewPort { get; set; }

		public bool BuiltInZoomControls { get; set; }

		public bool DisplayZoomControls { get; set; }
	}

	public class WebViewClient
	{
		public virtual void OnPageStarted(WebView view, string url, Android.Graphics.Bitmap favicon)
		{
		}

		public virtual void OnPageFinished(WebView view, string url)
		{
		}
	}

	/// <summary>
	/// Loads a page over HTTP and keeps its title; the client hears when loading starts and ends.
	/// </summary>
	public class WebView
	{
		static readonly HttpClient http = new HttpClient();
		WebViewClient client = new WebViewClient();

		public WebView(Android.Content.Context context)
		{
		}

		public WebSettings Settings { get; } = new WebSettings();

		public string Url { get; private set; }

		public string Title { get; private set; }

		public void SetWebViewClient(WebViewClient client)
		{
			this.client = client;
		}

		/// <summary>
		/// In this stub LoadUrl only fetches the HTML and reads its title with a regular
		/// expression, and a failure sets Title to an error text; Android's WebView renders the
		/// page and runs its scripts.
		/// </summary>
		public void LoadUrl(string url)
		{
			Url = url;
			Title = null;
			client.OnPageStarted(this, url, null);
			Task.Run(async () =>
			{
				try
				{
					var html = await http.GetStringAsync(url);
					var match = Regex.Match(html, "<title>(.*?)</title>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
					Title = match.Success ? match.Groups[1].Value.Trim() : url;
				}
				catch (Exception e)
				{
					Title = "Web page not available: " + e.Message;
				}
				MainThread.Post(() => client.OnPageFinished(this, url));
			});
		}
	}
}
