/*
 * Custom Android WebView renderer that the export attribute binds to RegCardAppWaitingPage. When
 * the native control is first attached, it makes pages fit the screen width and allows pinch zoom
 * without on-screen buttons. It also installs a client that shows a loading HUD when a page starts
 * loading and dismisses it when loading finishes. Both HUD calls are posted to the main thread
 * through Device.BeginInvokeOnMainThread.
 */
using System.Diagnostics;
using Android.Content;
using AndroidHUD;
using Syvator.IDProtect.Droid;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(Syvator.IDProtect.Views.RegCardAppWaitingPage), typeof(ExtendedWebViewRenderer))]

namespace Syvator.IDProtect.Droid
{
    public class ExtendedWebViewRenderer : WebViewRenderer
    {
        public ExtendedWebViewRenderer(Context context) : base(context) { }

        protected override void OnElementChanged(ElementChangedEventArgs<WebView> e)
        {
            base.OnElementChanged(e);

            // Settings are applied only when an element is first attached, not when it is swapped
            // or when the renderer is detached and NewElement is null.
            if (e.OldElement == null && e.NewElement != null)
            {
                var wv = Control;
                wv.Settings.LoadWithOverviewMode = true;
                wv.Settings.UseWideViewPort = true;
                wv.Settings.BuiltInZoomControls = true;
                wv.Settings.DisplayZoomControls = false;
                wv.SetWebViewClient(new ExtendedWebViewClient(Context));
            }
        }

        class ExtendedWebViewClient : Android.Webkit.WebViewClient
        {
            /// <summary>
            /// The renderer's context, which the HUD uses to find where to show and dismiss its
            /// overlay.
            /// </summary>
            private Context context;

            public ExtendedWebViewClient(Context context)
            {
                this.context = context;
            }

            public override void OnPageStarted(Android.Webkit.WebView view, string url, Android.Graphics.Bitmap favicon)
            {
                Core.Logging.Logger.Trace("Start web page loading...", "OnPageStarted");
                Device.BeginInvokeOnMainThread(() =>
                {
                    AndHUD.Shared.Show(context, "Please wiat, loading");
                });

                base.OnPageStarted(view, url, favicon);
            }

            public override void OnPageFinished(Android.Webkit.WebView view, string url)
            {
                Core.Logging.Logger.Trace("Web page is loaded.", "OnPageFinished");
                base.OnPageFinished(view, url);

                // The dismiss is queued on the main thread after the show queued in OnPageStarted,
                // so it runs after it.
                Device.BeginInvokeOnMainThread(() =>
                {
                    AndHUD.Shared.Dismiss(context);
                });
            }

            void ShowLoadingIndicator()
            {
                AndHUD.Shared.Show(context, "Please wiat, loading");
            }

            void DismissLoadingIndicator()
            {
                AndHUD.Shared.Dismiss(context);
            }
        }
    }
}
