/*
 * Holds the display metrics of the resources last passed to Initialize; null before that.
 */
using Android.Content.Res;
using Android.Util;

namespace Core.Droid.Helpers
{
	public static class DisplayHelper
	{
		public static DisplayMetrics Metrics { get; private set; }

		public static void Initialize(Resources resources)
		{
			Metrics = resources.DisplayMetrics;
		}
	}
}
