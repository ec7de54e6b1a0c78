/*
 * Shows the app's log entries as one small label each, stacked in the page's XAML StackLayout
 * named main. Before reading the logs, it writes a separator line to the logger.
 */
using Xamarin.Forms;
using Core.Logging;

namespace Core {
    public partial class LoggingPage : ContentPage {
        public LoggingPage() {
            InitializeComponent();

            Logging.Logger.Write("-----------123----------", true);

            foreach (var log in Logging.Logger.Logs) {
                // An 8-point font with tail truncation keeps each entry to a single line, cut
                // short with an ellipsis.
                var lbl = new Label() { Text = log, FontSize = 8, LineBreakMode = LineBreakMode.TailTruncation };
                this.main.Children.Add(lbl);
            }
        }
    }
}
