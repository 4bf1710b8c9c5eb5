/*
 * Shows the disclaimer, reports each appearance to analytics under the page's type name, and opens
 * an external website when the web link is clicked.
 */
using System;
using Welronia.Apps.Common.Helpers;
using XLabs.Ioc;
using XLabs.Platform.Device;
using Xamarin.Forms;

namespace Welronia.Apps.Apq.Views {
    public partial class DisclaimerPage : ContentPage {
        public DisclaimerPage() {
            InitializeComponent();
        }

        protected override void OnAppearing() {
            base.OnAppearing();
            GAService.TrackPage(GetType().Name);
        }

        void OnWebClicked(object sender, EventArgs e) {
            // Needs IDevice registered with the XLabs resolver beforehand.
            var device = Resolver.Resolve<IDevice>();
            device.LaunchUriAsync(new Uri("http://www.safety-institute.example"));
        }
    }
}
