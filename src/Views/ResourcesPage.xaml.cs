/*
 * Lists resources from a new ResourcesViewModel and opens the tapped entry's URL via the IDevice
 * service, then clears the selection.
 */
using System;
using Xamarin.Forms;
using Welronia.Apps.Common.Models;
using XLabs.Ioc;
using XLabs.Platform.Device;
using Welronia.Apps.Common.Helpers;

namespace Welronia.Apps.Apq.Views
{
	public partial class ResourcesPage : ContentPage
	{
		public ResourcesPage()
		{
			InitializeComponent();

			BindingContext = new ViewModels.ResourcesViewModel ();

			listView.ItemSelected += (sender, args) =>
            {
				if (listView.SelectedItem == null) return;

				var resource = listView.SelectedItem as Resource;

				// The device service is looked up from the XLabs resolver on every tap rather than
				// held in a field.
				var device = Resolver.Resolve<IDevice>();
				device.LaunchUriAsync(new Uri(resource.URL));

                // Resetting the selection allows re-tapping the same resource; the resulting
                // null-selection event returns early at the guard.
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
