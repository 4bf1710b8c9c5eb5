/*
 * Shows the home menu bound to a HomeViewModel, switches the master view to the tapped item's
 * page, and reports each appearance to GAService under the class name.
 */
using Welronia.Apps.Apq.ViewModels;
using Welronia.Apps.Common;
using Welronia.Apps.Common.Helpers;
using Welronia.Apps.Common.Models;

using Xamarin.Forms;
using Welronia.Apps.Apq.Helpers;

namespace Welronia.Apps.Apq.Views {
	public partial class HomePage : ContentPage {

		public HomePage () {
			
			InitializeComponent ();
            
            BindingContext = new HomeViewModel();


            listView.ItemSelected += async (sender, args) =>
            {
                // Clearing SelectedItem below raises ItemSelected again with null, so this return
                // ends that second call.
                if (listView.SelectedItem == null)
                    return;

                var item = (listView.SelectedItem as Welronia.Apps.Common.Models.MenuItem);
                await (Application.Current.MainPage as MasterView).SetPage(item.MenuType);
                // Clearing the selection lets the same item be tapped again.
                listView.SelectedItem = null;                
            };
		}
        protected override void OnAppearing()
        {
            base.OnAppearing();
            GAService.TrackPage(this.GetType().Name);
        }
    }
}
