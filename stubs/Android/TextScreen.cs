// Stand-in for the Android display (the host; not served): shows the application's current page
// as text on the console (title, labels, entries, buttons, toolbar items, web pages, alerts and
// the loading overlay) and takes typed input: "N text" types into entry N, "N" taps button or
// item N (or answers an open alert), "back" presses the back button.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
	public class TextScreen
	{
		public static TextScreen Current { get; } = new TextScreen();

		readonly List<Action<string>> controls = new List<Action<string>>();
		readonly Queue<Alert> alerts = new Queue<Alert>();
		readonly ConditionalWeakTable<WebView, WebViewRenderer> renderers = new ConditionalWeakTable<WebView, WebViewRenderer>();
		Application application;
		string overlay;
		string lastShown;

		TextScreen()
		{
			MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, args) =>
				ShowAlert(args.Title, args.Message, new[] { args.Accept, args.Cancel }.Where(b => b != null).ToList(),
					i => args.SetResult(args.Accept != null && i == 0)));
			MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName, (page, args) =>
			{
				var buttons = new[] { args.Destruction }.Concat(args.Buttons ?? new string[0]).Concat(new[] { args.Cancel })
					.Where(b => b != null).ToList();
				ShowAlert(args.Title, null, buttons, i => args.SetResult(buttons[i]));
			});
		}

		/// <summary>
		/// Where the screen is shown; the console unless set otherwise.
		/// </summary>
		public TextWriter Out { get; set; } = Console.Out;

		public void Load(Application app)
		{
			application = app;
			Device.StartTimer(TimeSpan.FromMilliseconds(200), () => { Refresh(); return true; });
			Refresh();
		}

		public void ShowOverlay(string message)
		{
			overlay = message ?? string.Empty;
			Refresh();
		}

		public void HideOverlay()
		{
			overlay = null;
			Refresh();
		}

		public void ShowOpenedUri(Uri uri)
		{
			Out.WriteLine("[opened " + uri + "]");
		}

		/// <summary>
		/// The screen as it is now.
		/// </summary>
		public string Text => MainThread.Invoke(Render);

		/// <summary>
		/// Shows the screen again if it has changed since it was last shown.
		/// </summary>
		public void Refresh()
		{
			MainThread.Post(() =>
			{
				var text = Render();
				if (text != lastShown)
				{
					lastShown = text;
					Out.WriteLine(text);
				}
			});
		}

		/// <summary>
		/// Carries out one line of typed input.
		/// </summary>
		public void Execute(string line)
		{
			MainThread.Invoke(() =>
			{
				Render();
				line = (line ?? string.Empty).Trim();
				var space = line.IndexOf(' ');
				var word = space < 0 ? line : line.Substring(0, space);
				var rest = space < 0 ? string.Empty : line.Substring(space + 1);
				int n;
				if (alerts.Count > 0)
				{
					var alert = alerts.Peek();
					if (int.TryParse(word, out n) && n >= 1 && n <= alert.Buttons.Count)
					{
						alerts.Dequeue();
						alert.Answer(n - 1);
					}
					else
						Out.WriteLine("Answer the alert with the number of a button.");
				}
				else if (word == "back")
					application?.MainPage?.SendBackButtonPressed();
				else if (int.TryParse(word, out n) && n >= 1 && n <= controls.Count)
					controls[n - 1](rest);
				else
					Out.WriteLine("Type N to tap item N, N followed by text to type into entry N, or back.");
				return 0;
			});
			Refresh();
		}

		void ShowAlert(string title, string message, List<string> buttons, Action<int> answer)
		{
			alerts.Enqueue(new Alert { Title = title, Message = message, Buttons = buttons, Answer = answer });
			Refresh();
		}

		string Render()
		{
			var text = new StringBuilder();
			controls.Clear();
			var root = application?.MainPage;
			if (root == null)
				text.AppendLine("(blank screen)");
			else
				RenderPage(root.Navigation.ModalStack.LastOrDefault() ?? root, text);
			if (overlay != null)
				text.AppendLine("*** " + overlay + " ***");
			if (alerts.Count > 0)
			{
				var alert = alerts.Peek();
				text.AppendLine("!!! " + alert.Title);
				if (!string.IsNullOrEmpty(alert.Message))
					text.AppendLine("    " + alert.Message);
				for (int i = 0; i < alert.Buttons.Count; i++)
					text.AppendLine("    [" + (i + 1) + "] " + alert.Buttons[i]);
			}
			return text.ToString();
		}

		void RenderPage(Page page, StringBuilder text)
		{
			// A page on the screen is one the platform shows: its alerts can now be displayed.
			page.IsPlatformEnabled = true;
			if (page is FlyoutPage flyout)
			{
				// Detail and menu are both listed whatever IsPresented says; on an Android phone
				// the flyout shows only while presented.
				RenderPage(flyout.Detail, text);
				text.AppendLine("--- menu ---");
				RenderPage(flyout.Flyout, text);
				return;
			}
			if (page is NavigationPage navigation)
			{
				RenderPage(navigation.CurrentPage, text);
				return;
			}
			text.AppendLine("=== " + page.Title + " ===");
			foreach (var item in page.ToolbarItems)
				AddControl(text, "<" + item.Text + ">", _ => ((IMenuItemController)item).Activate());
			RenderElement(page, text);
		}

		void RenderElement(Element element, StringBuilder text)
		{
			if (element is VisualElement visual && !visual.IsVisible)
				return;
			switch (element)
			{
				case Label label:
					text.AppendLine("  " + (label.Text ?? label.FormattedText?.ToString()));
					return;
				case Entry entry:
					var shown = entry.IsPassword ? new string('*', (entry.Text ?? string.Empty).Length) : entry.Text;
					AddControl(text, entry.Placeholder + ": " + shown, typed =>
					{
						entry.Text = typed;
						// Completed fires right after each typed line here; on Android it fires
						// only when the return key is pressed.
						entry.SendCompleted();
					});
					return;
				case Button button:
					AddControl(text, "(" + button.Text + ")", _ => ((IButtonController)button).SendClicked());
					return;
				case WebView web:
					text.AppendLine("  [web page: " + (Renderer(web)?.Control.Title ?? "loading") + "]");
					return;
			}
			foreach (var child in ((IElementController)element).LogicalChildren.ToList())
				RenderElement(child, text);
		}

		WebViewRenderer Renderer(WebView web)
		{
			if (!renderers.TryGetValue(web, out var renderer))
			{
				var type = Registrar.Registered.GetHandlerTypeForObject(web);
				if (type == null || !typeof(WebViewRenderer).IsAssignableFrom(type))
					return null;
				renderer = (WebViewRenderer)Activator.CreateInstance(type, Forms.Context);
				renderers.Add(web, renderer);
				renderer.SetElement(web);
			}
			return renderer;
		}

		void AddControl(StringBuilder text, string shown, Action<string> action)
		{
			controls.Add(action);
			text.AppendLine("[" + controls.Count + "] " + shown);
		}

		class Alert
		{
			public string Title;
			public string Message;
			public List<string> Buttons;
			public Action<int> Answer;
		}
	}
}
