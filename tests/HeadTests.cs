/*
 * Checks that both Android heads, loaded by assembly name and launched like a tapped icon, open a
 * navigation page on LoginPage and set UIHelper's screen metrics to 360 by 640 at scale 3.
 */
using System.Reflection;
using Core.Helpers;
using Syvator.Shared.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace Tests
{
	public class HeadTests
	{
		[Theory]
		[InlineData("HWIDProtect.Droid")]
		[InlineData("IDProtect.Droid")]
		public void EachHeadStartsOnTheLoginPage(string head)
		{
			Phone.Start();
			ActivityLauncher.Launch(Assembly.Load(head));
			var main = (NavigationPage)Application.Current.MainPage;
			Assert.IsType<LoginPage>(main.CurrentPage);
			Assert.Equal((360d, 640d, 3d), (UIHelper.DPWidth, UIHelper.DPHeight, UIHelper.Scale));
		}
	}
}
