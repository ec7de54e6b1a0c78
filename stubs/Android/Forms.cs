// Stand-in for Xamarin.Forms.Platform.Android's Forms.Init (the host; not served): sets up what
// the real Xamarin.Forms needs to run here: one UI thread that runs posted actions, timers, the
// app's assemblies for DependencyService and exported renderers, and the system resources.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
	public static class Forms
	{
		public static Context Context { get; private set; }

		public static bool IsInitialized { get; private set; }

		public static void Init(Context activity, Bundle bundle)
		{
			Context = activity;
			if (IsInitialized)
				return;
			// Every assembly of the app package is loaded, as an APK holds them all, so that
			// their exported renderers and dependencies are found.
			foreach (var file in Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
			{
				try { Assembly.Load(AssemblyName.GetAssemblyName(file)); }
				catch (Exception) { }
			}
			Device.PlatformServices = new AndroidPlatformServices();
			// The idiom is always Phone in this stub; Xamarin.Forms on Android picks Phone or
			// Tablet from the screen size.
			Device.SetIdiom(TargetIdiom.Phone);
			DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
			Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
			IsInitialized = true;
		}
	}
}

namespace Xamarin.Forms.Platform.Android
{
	/// <summary>
	/// The UI thread: runs posted actions one at a time, in order, and is the synchronization
	/// context of the code it runs, so awaits come back to it.
	/// </summary>
	public static class MainThread
	{
		static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
		static readonly Thread thread = StartThread();

		public static bool IsCurrent => Thread.CurrentThread == thread;

		public static void Post(Action action) => queue.Add(action);

		public static T Invoke<T>(Func<T> func)
		{
			if (IsCurrent)
				return func();
			var done = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
			Post(() =>
			{
				try { done.SetResult(func()); }
				catch (Exception e) { done.SetException(e); }
			});
			return done.Task.GetAwaiter().GetResult();
		}

		static Thread StartThread()
		{
			var t = new Thread(() =>
			{
				SynchronizationContext.SetSynchronizationContext(new MainThreadContext());
				foreach (var action in queue.GetConsumingEnumerable())
				{
					try { action(); }
					catch (Exception e) { Console.Error.WriteLine("Unhandled exception on the UI thread: " + e); }
				}
			}) { IsBackground = true, Name = "main" };
			t.Start();
			return t;
		}

		class MainThreadContext : SynchronizationContext
		{
			public override void Post(SendOrPostCallback d, object state) => MainThread.Post(() => d(state));

			public override void Send(SendOrPostCallback d, object state) => Invoke(() => { d(state); return 0; });
		}
	}

	class SystemResourcesProvider : ISystemResourcesProvider
	{
		/// <summary>
		/// An empty dictionary in this stub, so Device.Styles keys are missing; the Android
		/// provider fills them.
		/// </summary>
		public IResourceDictionary GetSystemResources() => new ResourceDictionary();
	}

	class MainThreadTicker : Ticker
	{
		Timer timer;

		protected override void EnableTimer() => timer = new Timer(_ => MainThread.Post(() => SendSignals()), null, 0, 16);

		protected override void DisableTimer()
		{
			timer?.Dispose();
			timer = null;
		}
	}

	class AndroidPlatformServices : IPlatformServices
	{
		static readonly HttpClient http = new HttpClient();

		public bool IsInvokeRequired => !MainThread.IsCurrent;

		/// <summary>
		/// Always Light in this stub; Android reports the system's night mode.
		/// </summary>
		public OSAppTheme RequestedTheme => OSAppTheme.Light;

		public string RuntimePlatform => Device.Android;

		public void BeginInvokeOnMainThread(Action action) => MainThread.Post(action);

		public Ticker CreateTicker() => new MainThreadTicker();

		public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

		public string GetHash(string input) => GetMD5Hash(input);

		public string GetMD5Hash(string input) =>
			string.Concat(MD5.HashData(Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));

		public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
		{
			switch (size)
			{
				case NamedSize.Micro: return 10;
				case NamedSize.Small: return 12;
				case NamedSize.Large: return 22;
				default: return 14;
			}
		}

		public Color GetNamedColor(string name) => Color.Default;

		public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => http.GetStreamAsync(uri, cancellationToken);

		/// <summary>
		/// Throws in this stub, unlike Android, which returns the app's isolated storage.
		/// </summary>
		public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();

		/// <summary>
		/// Prints the URI in this stub; Android opens it with a view intent.
		/// </summary>
		public void OpenUriAction(Uri uri) => TextScreen.Current.ShowOpenedUri(uri);

		public void StartTimer(TimeSpan interval, Func<bool> callback)
		{
			Timer timer = null;
			timer = new Timer(_ => MainThread.Post(() =>
			{
				if (!callback())
					timer.Dispose();
			}), null, interval, interval);
		}

		public void QuitApplication() => Environment.Exit(0);

		/// <summary>
		/// A zero size in this stub; Android measures the native view.
		/// </summary>
		public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(0, 0));
	}
}
