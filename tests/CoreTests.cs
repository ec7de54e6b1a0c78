/*
 * Unit tests for Core's views, converters, helpers, models, configuration and view models, most
 * run after Phone.Start has initialized Forms and the dependency services. Work on Forms elements
 * goes through MainThread.Invoke, and results that arrive later are polled with Phone.WaitFor.
 * Dialogs are answered by typing a button number into the text screen, so the expected screen text
 * also checks each button's order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Core;
using Core.Droid.Services;
using Core.Helpers;
using Core.Logging;
using Core.Models;
using Core.Services;
using Core.Views;
using Syvator.IDProtect;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms.Xaml;
using Xunit;

namespace Tests
{
	public class CoreTests
	{
		/// <summary>
		/// Minimal IMapLocationInfo used both as a map source item and as input to Location's
		/// constructor.
		/// </summary>
		class MapItem : IMapLocationInfo
		{
			public double Latitude { get; set; }
			public double Longitude { get; set; }
			public string PinTitle { get; set; }
			public string PinSubTitle { get; set; }
			public Action OnSelected { get; set; }
		}

		[Fact]
		public void MapViewShowsPinsFromASourceSetAfterTheContextAndZooms()
		{
			Phone.Start();
			var selected = new List<string>();
			// The binding context is set before Source, the order the test name describes.
			var map = MainThread.Invoke(() => new ExtendedMapView { BindingContext = new object() });
			MainThread.Invoke(() => map.Source = new[]
			{
				new MapItem { Latitude = 51.5, Longitude = -0.12, PinTitle = "London", OnSelected = () => selected.Add("London") },
				new MapItem { Latitude = 48.86, Longitude = 2.35, PinTitle = "Paris" },
			});
			// The pins appear later, so their count is polled.
			Phone.WaitFor(() => MainThread.Invoke(() => map.Pins.Count) == 2, "the pins");
			// Only the first item has OnSelected; tapping the second, whose callback is null, adds
			// nothing, so only "London" is recorded.
			MainThread.Invoke(() => { map.Pins[0].SendTap(); map.Pins[1].SendTap(); return 0; });
			Assert.Equal(new[] { "London" }, selected);
			// The pin label comes from PinTitle.
			Assert.Equal("Paris", map.Pins[1].Label);

			// With no Location set, zooming centers on the first source item, latitude 51.5.
			MainThread.Invoke(() => map.ZoomToLocation = true);
			Phone.WaitFor(() => MainThread.Invoke(() => map.VisibleRegion?.Center.Latitude) == 51.5, "the zoom to the first item");

			// With a Location set, the zoom centers on it, 40.7, instead of on the first item,
			// spanning 0.5 degrees of latitude.
			var located = MainThread.Invoke(() => new ExtendedMapView { Location = new Location(40.7, -74), Source = map.Source, BindingContext = new object() });
			Phone.WaitFor(() => MainThread.Invoke(() => located.VisibleRegion?.Center.Latitude) == 40.7, "the zoom to the location");
			Assert.Equal(0.5, located.VisibleRegion.LatitudeDegrees);
		}

		[Fact]
		public void StripTagsDropsTagsThenDecodesEntities()
		{
			Phone.Start();
			// Tags go first and entities are decoded afterwards, which is why "&lt;b&gt;" below
			// ends up as "<b>" instead of being stripped.
			Assert.Equal("Fish & chips", HtmlTagHelper.StripTags("<p>Fish &amp; <b><i>chips</i></b></p>"));
			// "<<b>x>" leaves only "x".
			Assert.Equal("x", HtmlTagHelper.StripTags("<<b>x>"));
			// An unclosed "<" drops the rest of the text.
			Assert.Equal("a", HtmlTagHelper.StripTags("a<b"));
			Assert.Equal("<b>", HtmlTagHelper.StripTags("&lt;b&gt;"));
			// Whitespace-only input comes back unchanged.
			Assert.Equal(" ", HtmlTagHelper.StripTags(" "));
		}

		[Fact]
		public void TranslateCommonExtensionTranslatesInXaml()
		{
			Phone.Start();
			// The markup extension looks up the common key shareEmail and yields "Share by email".
			var page = new ContentPage().LoadFromXaml("<ContentPage xmlns=\"http://xamarin.com/schemas/2014/forms\" "
				+ "xmlns:core=\"clr-namespace:Core;assembly=Core\"><Label Text=\"{core:TranslateCommon shareEmail}\" /></ContentPage>");
			Assert.Equal("Share by email", ((Label)page.Content).Text);
		}

		/// <summary>
		/// Starts the dialog on the main thread, waits until its text is on the screen, then taps;
		/// tapping earlier would find no dialog. It waits up to 20 seconds for the answer.
		/// </summary>
		static T Answer<T>(Func<Task<T>> dialog, string shown, string tap)
		{
			var answer = MainThread.Invoke(dialog);
			Phone.WaitFor(() => Phone.Screen.Contains(shown), shown);
			TextScreen.Current.Execute(tap);
			Assert.True(answer.Wait(TimeSpan.FromSeconds(20)));
			return answer.Result;
		}

		[Fact]
		public void DialogsShowTranslatedTextsAndAnswerWithKeys()
		{
			Phone.StartApp();
			Phone.WaitFor(() => Phone.Screen.Contains("=== Log in ==="), "the login page");
			// With the last argument true the title, message and button are shown as given,
			// untranslated.
			Answer(async () => { await CoreViewModel.DisplayAlert("loginErrorTitle", "Already translated", "Fine", true); return 0; },
				"!!! loginErrorTitle\n    Already translated\n    [1] Fine", "1");
			// Without it the keys are translated and OK and Cancel are offered; OK, button 1,
			// gives true.
			Assert.True(Answer(() => CoreViewModel.DisplayAlertPrompt("logoutTitle", "logoutWarning"),
				"!!! Log out\n    Are you sure you want to log out?\n    [1] OK\n    [2] Cancel", "1"));
			// Button 2 is No, which gives false.
			Assert.False(Answer(() => CoreViewModel.DisplayYesNoQuestion("logoutTitle", "logoutWarning"), "[2] No", "2"));

			// The "no" choice is listed first, then the options, then "cancel"; each answer is the
			// key, not its translated text.
			Func<Task<string>> actions = () => CoreViewModel.DisplayActions("options", "cancel", "no", new[] { "share", "shareEmail" });
			Assert.Equal("shareEmail", Answer(actions, "!!! Options\n    [1] No\n    [2] Share\n    [3] Share by email\n    [4] Cancel", "3"));
			Assert.Equal("no", Answer(actions, "[1] No", "1"));
			Assert.Equal("cancel", Answer(actions, "[4] Cancel", "4"));
		}

		[Fact]
		public void LoggingPageShowsTheLogEntries()
		{
			Phone.Start();
			Logger.Trace("card shown", "Dashboard");
			var exceptions = Logger.ExceptionCount;
			// The outer and inner exceptions count as two, and LastException holds the innermost
			// message.
			Logger.LogException(new Exception("outer", new Exception("inner")), "Load");
			Assert.Equal("inner", Logger.LastException);
			Assert.Equal(exceptions + 2, Logger.ExceptionCount);

			// The logging page's content is a StackLayout of labels, one per entry.
			var labels = MainThread.Invoke(() => ((StackLayout)new LoggingPage().Content).Children.Cast<Label>().Select(l => l.Text).ToList());
			// Trace entries read "context->message" after a leading part; exceptions get an
			// "EXCEPTION:" prefix, the inner one under the context "INNER EX", and a fixed footer
			// label comes last.
			Assert.Contains(labels, text => text.EndsWith(" Dashboard->card shown"));
			Assert.Contains("EXCEPTION: Load->outer", labels);
			Assert.Contains("EXCEPTION: INNER EX->inner", labels);
			Assert.Equal("-----------123----------", labels.Last());
		}

		[Fact]
		public void LocationsCompareByCoordinatesAndZeroIsInvalid()
		{
			// Locations compare by coordinates, and comparing with another type is false.
			Assert.Equal(new Location(1, 2), new Location(new MapItem { Latitude = 1, Longitude = 2 }));
			Assert.NotEqual(new Location(1, 2), new Location(2, 1));
			Assert.False(new Location(1, 2).Equals("1,2"));
			// Only (0,0) is invalid; a single zero coordinate is valid.
			Assert.False(new Location(0, 0).IsValid);
			Assert.True(new Location(0, 2).IsValid);

			// The model is invalid with a zero latitude, yet GetLocation still returns that
			// location; a model with no location gives null.
			var model = new LocationModel { Found = true, Location = new PostalCodeLocation { Lat = 0, Lng = 2 } };
			Assert.False(model.IsValid);
			Assert.Equal(new Location(0, 2), model.GetLocation());
			Assert.Null(new LocationModel().GetLocation());
		}

		[Fact]
		public void PushNotificationFlattensTheApsEntry()
		{
			// The "APS" entry is found regardless of case and its entries come up to the top
			// level: "alert" becomes Message, "sound" SoundFile, and "Badge" is kept in
			// AdditionalInfo as "badge".
			var push = new PushNotification(new Hashtable
			{
				{ "title", "Card ready" },
				{ "APS", new Hashtable { { "alert", "Open the app" }, { "sound", "ding" }, { "Badge", "1" } } },
			});
			Assert.Equal("Card ready", push.Title);
			Assert.Equal("Open the app", push.Message);
			Assert.Equal("ding", push.SoundFile);
			Assert.Equal("1", push.AdditionalInfo["badge"]);
			// An "id" at both levels yields a single AdditionalInfo entry.
			Assert.Single(new PushNotification(new Hashtable { { "id", "1" }, { "aps", new Hashtable { { "id", "2" } } } }).AdditionalInfo);
		}

		[Fact]
		public void ConfigSwitchesResetsAndLoadsTheSavedEnvironment()
		{
			Phone.Start();
			// The config starts in Production; Switch moves it to Test and saves Env 1 under the
			// EC_ConfigEnvironment and EC_ConfigService keys, and Init then loads the Test
			// signature.
			var config = new IDProtectConfig();
			Assert.Equal("https://production.api.example/Gateway.svc", config.BaseUrl);
			config.Switch();
			Assert.Equal(ConfigEnvironment.Test, config.Environment);
			Assert.Equal("https://sandbox.api.example", config.BaseUrlBase);
			Assert.Equal(1, new AccountStore().Get<ConfigSaveInfo>("EC_ConfigEnvironment", "EC_ConfigService").Env);
			config.Init();
			Assert.Equal("<TEST_API_SIGNATURE>", config.APISignature);
			// Reset returns to Production; two more Switches come back there and save Env 0.
			config.Reset();
			Assert.Equal(ConfigEnvironment.Production, config.Environment);
			config.Switch();
			config.Switch();
			Assert.Equal(0, new AccountStore().Get<ConfigSaveInfo>("EC_ConfigEnvironment", "EC_ConfigService").Env);
		}

		[Fact]
		public void ListViewWithSelectionDisabledClearsTheSelection()
		{
			Phone.Start();
			var list = new ExtendedListView { ItemsSource = new[] { "a", "b" } };
			list.SelectedItem = "a";
			Assert.Equal("a", list.SelectedItem);
			// Once selection is disabled, a new SelectedItem is cleared to null.
			list.DisableSelection = true;
			list.SelectedItem = "b";
			Assert.Null(list.SelectedItem);
		}

		/// <summary>
		/// Claims every back press by returning true and records the page it was given.
		/// </summary>
		class BackViewModel : CoreViewModel
		{
			public Page Consumed;

			public override bool HandleBackPressed(Page page)
			{
				Consumed = page;
				return true;
			}
		}

		[Fact]
		public void NavigationPageLetsTheViewModelConsumeBack()
		{
			Phone.Start();
			var top = new ContentPage { BindingContext = new BackViewModel() };
			var navigation = MainThread.Invoke(() => new ExtendedNavigationPage(new ContentPage()));
			MainThread.Invoke(() => navigation.PushAsync(top, false)).Wait();
			// The top page's view model consumes the press, so the page stays on top.
			Assert.True(MainThread.Invoke(() => navigation.SendBackButtonPressed()));
			Assert.Same(top, ((BackViewModel)top.BindingContext).Consumed);
			Assert.Same(top, navigation.CurrentPage);

			// A plain CoreViewModel does not consume the press, so the page is popped; the pop
			// completes later and is polled.
			top.BindingContext = new CoreViewModel();
			Assert.True(MainThread.Invoke(() => navigation.SendBackButtonPressed()));
			Phone.WaitFor(() => MainThread.Invoke(() => navigation.CurrentPage) != top, "the pop");
		}

		[Fact]
		public void ControlsAndConvertersFollowTheirValues()
		{
			Phone.Start();
			var separator = new Separator { SpacingBefore = 5 };
			// SpacingBefore becomes the left padding, with 1 on the right.
			Assert.Equal(new Thickness(5, 0, 1, 0), separator.Padding);
			var table = new ExtendedTableView { Header = new Label() };
			// Setting Header makes the table the label's parent.
			Assert.Same(table, table.Header.Parent);

			var culture = CultureInfo.InvariantCulture;
			// Zero counts as hidden but null as visible, and InVisibilityConverter inverts the
			// result.
			Assert.Equal(false, new VisibilityConverter().Convert(0, typeof(bool), null, culture));
			Assert.Equal(true, new VisibilityConverter().Convert(null, typeof(bool), null, culture));
			Assert.Equal(true, new InVisibilityConverter().Convert(0, typeof(bool), null, culture));
			// False gives 0.4 opacity; a non-bool value gives full opacity.
			Assert.Equal(0.4, new OpacityConverter().Convert(false, typeof(double), null, culture));
			Assert.Equal(1.0, new OpacityConverter().Convert("x", typeof(double), null, culture));
			// A non-blank value gives the parameter as the height, blank text gives 0, and an
			// unparseable parameter falls back to 5.
			Assert.Equal(20, new HeightVisibilityConverter().Convert("a", typeof(int), "20", culture));
			Assert.Equal(0, new HeightVisibilityConverter().Convert(" ", typeof(int), "20", culture));
			Assert.Equal(5, new HeightVisibilityConverter().Convert("a", typeof(int), "x", culture));
		}

		[Fact]
		public void HelpersGiveTheirResults()
		{
			Phone.Start();
			var shown = new StringWriter();
			// Captures what the dialer opens; the finally block restores the discarding writer
			// that Phone's constructor installed.
			TextScreen.Current.Out = TextWriter.Synchronized(shown);
			try
			{
				PhoneDialer.Dial("+1 (012) 34-56");
				PhoneDialer.Dial("");
			}
			finally
			{
				TextScreen.Current.Out = TextWriter.Null;
			}
			// Only digits are kept, so "+1 (012) 34-56" opens tel:10123456, and the empty number
			// opens nothing.
			Assert.Equal("[opened tel:10123456]" + Environment.NewLine, shown.ToString());

			var identity = new IdentityModel { ActivationCode = "ACT-1001", UserName = "alice" };
			// The clone is a new object with the same JSON; cloning null gives null, and null
			// serializes as "null".
			var copy = CloneHelper.Clone(identity);
			Assert.NotSame(identity, copy);
			Assert.Equal(Utils.ToJson(identity), Utils.ToJson(copy));
			Assert.Null(CloneHelper.Clone<IdentityModel>(null));
			Assert.Equal("null", Utils.ToJson(null));

			var list = new List<int> { 1, 2, 3 };
			// Swap exchanges the items at indexes 0 and 2.
			list.Swap(0, 2);
			Assert.Equal(new[] { 3, 2, 1 }, list);
			// HasValue is true for whitespace and false for null; AsBool accepts "YES" but not
			// "1".
			Assert.True(" ".HasValue());
			Assert.False(((string)null).HasValue());
			Assert.True("YES".AsBool());
			Assert.False("1".AsBool());

			// The version string prints with a leading "v" and the build number, and is dashed by
			// parts; a non-numeric version throws.
			var version = new AppVersion("2.1.3", 45);
			Assert.Equal("v2.1.3 (45)", version.ToString());
			Assert.Equal("2-1-3", version.GetDashed());
			Assert.Throws<ArgumentException>(() => new AppVersion("two", 1));
		}
	}
}
