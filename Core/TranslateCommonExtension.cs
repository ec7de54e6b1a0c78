/*
 * XAML markup extension that turns its Text key into the matching CommonStrings resource for the
 * device culture.
 */
using System;
using Xamarin.Forms.Xaml;
using Xamarin.Forms;
using System.Globalization;
using System.Reflection;
using Core.Resx;
using System.Resources;

namespace Core
{
	[ContentProperty ("Text")]
	public class TranslateCommonExtension : IMarkupExtension
	{
		private readonly CultureInfo ci;

		public const string ResourceId = "Core.Resx.CommonStrings";

		public TranslateCommonExtension()
		{
			ci = DependencyService.Get<ILocalize> ().GetCurrentCultureInfo();
		}

		public string Text { get; set; }

		public object ProvideValue(IServiceProvider serviceProvider)
		{
			// A null Text yields an empty string, while a key without a resource entry yields the
			// key itself; for example, Text 'foo' with no entry shows 'foo'.
			if (Text == null)
			{
				return "";
			}

			ResourceManager resmgr = new ResourceManager (ResourceId, typeof(TranslateCommonExtension).GetTypeInfo().Assembly);

			var translation = resmgr.GetString(Text, ci);

			if (translation == null)
			{
				translation = Text;
			}
			return translation;
		}
	}
}
