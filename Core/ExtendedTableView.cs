/*
 * Adds an optional header and footer view to a table view. Both bindable properties share one
 * change handler, which makes any new view a child of the table. On each size allocation, the
 * table first does its own layout. It then lays out whichever of the two views is set, at full
 * width and at the height that view requests.
 */
using Xamarin.Forms;

namespace Core {
    public class ExtendedTableView : TableView {
        public ExtendedTableView() { }

        public View Header {
            get { return (View)GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }
        /// <summary>
        /// Defaults to null. The shared handler runs on every change, so the header gets the table
        /// as its parent as soon as it is assigned.
        /// </summary>
        public static readonly BindableProperty HeaderProperty =
            BindableProperty.Create<ExtendedTableView, View>(p => p.Header, null, propertyChanged: HandlePropertyChanged);

        public View Footer {
            get { return (View)GetValue(FooterProperty); }
            set { SetValue(FooterProperty, value); }
        }
        /// <summary>
        /// Defaults to null and uses the same handler as the header, so header and footer get the
        /// same parent treatment.
        /// </summary>
        public static readonly BindableProperty FooterProperty =
            BindableProperty.Create<ExtendedTableView, View>(p => p.Footer, null, propertyChanged: HandlePropertyChanged);

        /// <summary>
        /// Only a non-null new value is touched. Setting either property to null changes no view
        /// here, and the old value is not read at all.
        /// </summary>
        public static void HandlePropertyChanged(BindableObject bindable, object oldValue, object newValue) {
            var view = (ExtendedTableView)bindable;
            if (newValue != null) {
                ((View)newValue).Parent = view;
            }
        }

        /// <summary>
        /// The base layout runs first, and then the extra views are placed.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height) {
            base.OnSizeAllocated(width, height);

            if (Header != null) {
                // The available width and height are passed in, and only the requested height is
                // kept. The width is forced to the full allocated width.
                var request = Header.GetSizeRequest(width, height);
                // The header is placed at the top-left corner. For example, with width 320 and a
                // requested height of 44, it gets the rectangle 0,0,320,44.
                Header.Layout(new Rectangle(0, 0, width, request.Request.Height));
            }

            if (Footer != null) {
                var request = Footer.GetSizeRequest(width, height);
                // The footer also uses origin 0,0 with full width, in the same way as the header.
                Footer.Layout(new Rectangle(0, 0, width, request.Request.Height));
            }
        }
    }
}
