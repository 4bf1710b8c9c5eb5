/*
 * Page that logs each appearance to analytics under its class name, and opens an external web page
 * in the device's handler when its click handler runs.
 */
using System;
using XLabs.Ioc;
using Xamarin.Forms;
using XLabs.Platform.Device;
using Welronia.Apps.Common.Helpers;

namespace Welronia.Apps.Apq.Views
{
	public partial class DisclaimerTabletPage : ContentPage
	{
		public DisclaimerTabletPage()
		{
			InitializeComponent();
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
			// Uses the runtime type name, so a subclass would be logged under its own name.
			GAService.TrackPage(GetType().Name);
		}

		void OnWebClicked(object sender, EventArgs e)
		{
			// Looks up the device service at each click; the returned launch task is not awaited.
			Resolver.Resolve<IDevice>().LaunchUriAsync(new Uri("http://www.safetyinstitute.example"));
		}
	}
}
