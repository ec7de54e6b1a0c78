/*
 * A ListView with bindable flags and text plus two delegate hooks. MoveItem and Updating forward
 * to RendererMoveItem and RendererUpdating, and each call does nothing while its hook is
 * unassigned. When DisableSelection is set, the handler attached in the constructor clears
 * SelectedItem right after a selection.
 */
using System;
using Xamarin.Forms;

namespace Core.Views
{
	public class ExtendedListView : ListView
	{

		public ExtendedListView ()
		{
			ItemSelected += ExtendedListView_ItemSelected;
		}

		/// <summary>
		/// The generic overload takes the property name from the lambda. The flags default to false
		/// and the texts to empty strings.
		/// </summary>
		public static readonly BindableProperty DisableScrollProperty = BindableProperty.Create<ExtendedListView, bool> (p => p.DisableScroll, false);

		public static readonly BindableProperty DisableSelectionProperty = BindableProperty.Create<ExtendedListView, bool>( p => p.DisableSelection, false );

		public static readonly BindableProperty MessageProperty = BindableProperty.Create<ExtendedListView, string> (p => p.Message, string.Empty);
		
		public static readonly BindableProperty FilterTextProperty = BindableProperty.Create<ExtendedListView, string>(p => p.FilterText, string.Empty);
	

		public bool DisableScroll
		{
			get { return (bool)GetValue (DisableScrollProperty); }
			set { SetValue (DisableScrollProperty, value); }
		}

		public bool DisableSelection
		{
			get{ return (bool)GetValue (DisableSelectionProperty); }
			set{ SetValue (DisableSelectionProperty, value); }
		}

		public string Message
		{
			get { return (string)GetValue (MessageProperty); }
			set { SetValue (MessageProperty, value); }
		}

		public string FilterText
		{
			get { return (string)GetValue (FilterTextProperty); }
			set { SetValue (FilterTextProperty, value); }
		}

		public void MoveItem(int fromSection, int fromRow, int toSection, int toRow)
		{
			if (RendererMoveItem != null)
				RendererMoveItem (fromSection, fromRow, toSection, toRow);
		}

		public void Updating(bool updating)
		{
			if (RendererUpdating != null)
				RendererUpdating (updating);
		}

		public Action<int,int,int,int> RendererMoveItem { get; set; }
		public Action<bool> RendererUpdating { get; set; }
		void ExtendedListView_ItemSelected (object sender, SelectedItemChangedEventArgs e)
		{
			// Clearing SelectedItem raises ItemSelected again with a null item, and the null check
			// keeps that from looping.
			if( e.SelectedItem != null && DisableSelection )
				SelectedItem = null;
		}
	}
}
