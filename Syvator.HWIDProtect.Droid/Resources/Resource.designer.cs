// What the Android build generates from Resources/ (no Android SDK here).
namespace Syvator.HWIDProtect.Droid
{
	public partial class Resource
	{
		public partial class Drawable
		{
			public const int icon = 0x7f020000;
		}

		public partial class Style
		{
			public const int MainTheme = 0x7f030000;
			public const int SplashTheme = 0x7f030001;
		}
	}
}
