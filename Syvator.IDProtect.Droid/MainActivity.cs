/*
 * Starts the app as its portrait launcher activity: swaps the splash theme for the main one, sets
 * up Xamarin.Forms and the helpers, records the screen size in density-scaled units, then loads
 * the shared Forms app.
 */
namespace Syvator.IDProtect.Droid
{
    using Core.Droid.Helpers;
    using Core.Helpers;

    using Android.App;
    using Android.Content;
    using Android.Content.PM;
    using Android.OS;

    [Activity(
        Label = "IDProtect",
        MainLauncher = true,
        Theme = "@style/SplashTheme",
        Icon = "@drawable/icon",
        ScreenOrientation = ScreenOrientation.Portrait)]
    public class MainActivity : global::Xamarin.Forms.Platform.Android.FormsApplicationActivity
    {
        protected global::Xamarin.Forms.Application application;

        protected override void OnCreate(Bundle bundle)
        {
            // Set before base.OnCreate, so the activity uses this theme instead of the attribute's
            // splash theme.
            SetTheme(Resource.Style.MyTheme);

            global::Xamarin.Forms.Forms.Init(this, bundle);

            AppHelper.SetIoc();

            base.OnCreate(bundle);

            DisplayHelper.Initialize(Resources);

            this.application = App.Create();

            int width = this.Resources.DisplayMetrics.WidthPixels;
            int height = this.Resources.DisplayMetrics.HeightPixels;
            // Density is rounded to a whole number, so 1080 pixels at density 2.625 rounds to 3
            // and becomes 1080 / 3 = 360 by integer division.
            int density = (int)System.Math.Round(this.Resources.DisplayMetrics.Density);

            UIHelper.SetDisplaySize(width / density, height / density, density);

            LoadApplication(this.application);
        }
    }
}
