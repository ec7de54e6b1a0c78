/*
 * Launcher activity that starts the shared Xamarin.Forms app on Android. It switches from the
 * splash theme to the main theme, initializes Forms and the IoC container before the base activity
 * setup, and prepares display helpers. It then records the screen size in density-scaled units and
 * loads the created application.
 */
using System;
using Android.App;
using Android.OS;
using Android.Content.PM;
using Core.Droid.Helpers;
using Syvator.IDProtect;
using Syvator.IDProtect.Droid;

using Xamarin.Forms.Platform.Android;

using Core.Helpers;

namespace Syvator.HWIDProtect.Droid
{
    [Activity(Label = "IDProtect", Icon = "@drawable/icon", Theme = "@style/SplashTheme", MainLauncher = true, ScreenOrientation = ScreenOrientation.Portrait)]
    public class MainActivity : FormsApplicationActivity
    {
        protected global::Xamarin.Forms.Application application;

        protected override void OnCreate(Bundle bundle)
        {           
            // Applying the main theme before base.OnCreate replaces the splash theme before any
            // views are created.
            SetTheme(Resource.Style.MainTheme);

            global::Xamarin.Forms.Forms.Init(this, bundle);
            AppHelper.SetIoc();
            base.OnCreate(bundle);

            DisplayHelper.Initialize(Resources);

            application = Syvator.IDProtect.App.Create();
            var dispWidth = Resources.DisplayMetrics.WidthPixels;
            var dispHeight = Resources.DisplayMetrics.HeightPixels;
            // Rounded density, so 1080x1920 pixels at 2.625 gives 3 and a size of 360x640.
            int density = (int)System.Math.Round(Resources.DisplayMetrics.Density);

            // Integer division truncates, so a non-whole result is rounded down.
            UIHelper.SetDisplaySize(dispWidth / density, dispHeight / density, density);
            LoadApplication(application);
        }       
    }
}
