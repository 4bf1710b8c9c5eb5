using Xamarin.Forms;
using Welronia.Apps.Common.Helpers;

namespace Welronia.Apps.Apq.Views
{
	public partial class EntryPage : ContentPage
	{
		public EntryPage()
		{
			InitializeComponent();
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();

			GAService.TrackPage(GetType().Name);
		}
	}
}
