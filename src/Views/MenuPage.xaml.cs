/*
 * Turns a tap on a menu list entry into a MenuType and hands it to whoever has set
 * MenuSelectionChanged.
 */
using System;
using Xamarin.Forms;
using Welronia.Apps.Common.Enums;

namespace Welronia.Apps.Apq.Views
{
	public partial class MenuPage : ContentPage
	{
		public Action<MenuType> MenuSelectionChanged;
		public MenuPage(ViewModels.MenuViewModel viewModel)
		{
			InitializeComponent ();
			
			BindingContext = viewModel;

			listView.ItemSelected += (sender, args) =>
            {
				if (listView.SelectedItem == null) return;

				var menu = listView.SelectedItem as Common.Models.MenuItem;

				if (MenuSelectionChanged != null)
					MenuSelectionChanged(menu.MenuType);

                // Clearing the selection lets the same entry be tapped again; it fires
                // ItemSelected once more with null, which the guard above ignores.
                listView.SelectedItem = null;
            };
		}
	}
}
