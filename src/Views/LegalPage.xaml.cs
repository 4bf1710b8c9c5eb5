/*
 * Code-behind for a page that only loads its XAML layout and, each time it appears, passes its
 * runtime class name to GAService.TrackPage.
 */
using Xamarin.Forms;
using Welronia.Apps.Common.Helpers;

namespace Welronia.Apps.Apq.Views
{
	public partial class LegalPage : ContentPage
	{
		public LegalPage()
		{
			InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            GAService.TrackPage(this.GetType().Name);
        }
    }
}
