// Stand-in for Xamarin.Forms.Platform.Android (the host; not served): the activity that loads the
// application onto the text screen, the WebView renderer and the launcher's part of Android.
using System;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Xamarin.Forms.Internals;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Xamarin.Forms.WebView), typeof(Xamarin.Forms.Platform.Android.WebViewRenderer))]

namespace Xamarin.Forms
{
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class ExportRendererAttribute : HandlerAttribute
	{
		public ExportRendererAttribute(Type handler, Type target) : base(handler, target)
		{
		}
	}
}

namespace Xamarin.Forms.Platform.Android
{
	public class FormsApplicationActivity : Activity
	{
		public void LoadApplication(Application application)
		{
			TextScreen.Current.Load(application);
		}
	}

	public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
	{
		public ElementChangedEventArgs(TElement oldElement, TElement newElement)
		{
			OldElement = oldElement;
			NewElement = newElement;
		}

		public TElement OldElement { get; private set; }

		public TElement NewElement { get; private set; }
	}

	public class WebViewRenderer : IRegisterable
	{
		public WebViewRenderer(Context context)
		{
			Context = context;
		}

		protected Context Context { get; private set; }

		public global::Android.Webkit.WebView Control { get; private set; }

		public WebView Element { get; private set; }

		/// <summary>
		/// Attaches the element, as the screen does when it shows it, and loads its source.
		/// </summary>
		public void SetElement(WebView element)
		{
			var old = Element;
			Element = element;
			if (Control == null)
				Control = new global::Android.Webkit.WebView(Context);
			OnElementChanged(new ElementChangedEventArgs<WebView>(old, element));
			var source = element.Source as UrlWebViewSource;
			if (source != null)
				Control.LoadUrl(source.Url);
		}

		protected virtual void OnElementChanged(ElementChangedEventArgs<WebView> e)
		{
		}
	}

	/// <summary>
	/// What Android does when the app icon is tapped: creates the package's main launcher
	/// activity and calls its OnCreate on the UI thread.
	/// </summary>
	public static class ActivityLauncher
	{
		public static Activity Launch(Assembly package)
		{
			var type = package.GetTypes().Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
			var activity = (Activity)Activator.CreateInstance(type);
			var onCreate = typeof(Activity).GetMethod("OnCreate", BindingFlags.Instance | BindingFlags.NonPublic);
			MainThread.Invoke(() => onCreate.Invoke(activity, new object[] { null }));
			return activity;
		}
	}
}
