using System;
using Core;
using Core.Models;
using Xamarin.Forms;

namespace Syvator.Shared.Forms
{
	/// <summary>
	/// The application base: the identity the app keeps, and the pages built for view models.
	/// </summary>
	public abstract class AppBase : Application
	{
		IdentityModel identity;

		public static AppBase Context
		{
			get { return Current as AppBase; }
		}

		IConfig Config
		{
			get { return DependencyService.Get<IConfig>(); }
		}

		IAccountStore Store
		{
			get { return DependencyService.Get<IAccountStore>(); }
		}

		/// <summary>
		/// The saved identity, or an empty one when none is saved.
		/// </summary>
		public IdentityModel Identity
		{
			get { return identity ?? (identity = Store.Get<IdentityModel>(Config.UserCredsKey, Config.ServiceId) ?? new IdentityModel()); }
		}

		/// <summary>
		/// A message for the next login page, such as the reason for a logout.
		/// </summary>
		public string PassableMessage { get; set; }

		public void SaveAccountInfo()
		{
			Store.Save(Config.UserCredsKey, Identity, Config.ServiceId);
		}

		/// <summary>
		/// Creates the page for a view model (Xxx.ViewModels.NameViewModel gives Xxx.Views.NamePage)
		/// and binds it.
		/// </summary>
		public Page CreatePage<TViewModel>() where TViewModel : CoreViewModel, new()
		{
			var viewModel = new TViewModel();
			var type = typeof(TViewModel);
			var pageType = type.Assembly.GetType(type.Namespace.Replace(".ViewModels", ".Views") + "." + type.Name.Replace("ViewModel", "Page"), true);
			var page = (Page)Activator.CreateInstance(pageType);
			page.BindingContext = viewModel;
			viewModel.Navigation = page.Navigation;
			return page;
		}

		public void SetMainPage<TViewModel>() where TViewModel : CoreViewModel, new()
		{
			MainPage = new ExtendedNavigationPage(CreatePage<TViewModel>());
		}

		public void CreateMenuPage<TMenu, TDetail>() where TMenu : CoreViewModel, new() where TDetail : CoreViewModel, new()
		{
			MainPage = new FlyoutPage
			{
				Flyout = CreatePage<TMenu>(),
				Detail = new ExtendedNavigationPage(CreatePage<TDetail>())
			};
		}

		public virtual void LogOut(string reasonMessage = null)
		{
		}

		public virtual void AfterLogin()
		{
		}
	}
}
