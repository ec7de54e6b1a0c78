/*
 * A navigation page that lets the current page's CoreViewModel consume the hardware back button
 * before default navigation runs.
 */
using System;
using Xamarin.Forms;
using Core.Logging;

namespace Core
{
    public class ExtendedNavigationPage : NavigationPage
    {
        public ExtendedNavigationPage(Page root)
            : base(root)
        {

        }

        public ExtendedNavigationPage()
        {

        }

        public Boolean IgnoreBackButton { get; set; }

        protected override bool OnBackButtonPressed()
        {
            // Returning true from HandleBackPressed stops the pop; pages without a CoreViewModel
            // context get the normal behaviour.
            if (null != CurrentPage && CurrentPage.BindingContext is CoreViewModel viewModel &&
                viewModel.HandleBackPressed(CurrentPage))
                return true;
            return base.OnBackButtonPressed();
        }
    }
}
