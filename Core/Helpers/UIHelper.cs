/*
 * Holds global display metrics. SetDisplaySize stores the scale and sorts the sides, so 800 by 480
 * gives DPWidth 480 and DPHeight 800 in either orientation.
 */
using Core.Views;
using Xamarin.Forms;
using System;
using System.Linq;

namespace Core.Helpers
{
	public static class UIHelper
	{
		public static double DPHeight { get; private set; }
		public static double DPWidth { get; private set; }
		public static void SetDisplaySize(double width, double height, double scale)
		{
			Scale = scale;
			DPWidth = Math.Min (width, height);
			DPHeight = Math.Max (width, height);
		}
		public static double Scale { get; private set; } = 1;
	}
}
