// Stand-in for Xamarin.Forms.Labs.Mvvm.ViewModel (package not served): the base view model that
// Core's CoreViewModel derives from, with only the members the project calls.
using System.Collections.Generic;
using System.ComponentModel;
using Xamarin.Forms;

namespace Xamarin.Forms.Labs.Mvvm
{
	public class ViewModel : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// The navigation of the page this view model is bound to; the app sets it.
		/// </summary>
		public INavigation Navigation { get; set; }

		protected bool SetProperty<T>(ref T backingStore, T value, string propertyName)
		{
			if (EqualityComparer<T>.Default.Equals(backingStore, value))
				return false;
			backingStore = value;
			OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
			return true;
		}

		protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			PropertyChanged?.Invoke(this, e);
		}
	}
}
