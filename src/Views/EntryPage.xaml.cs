using System;
using Xamarin.Forms;
using Welronia.Apps.Apq.ViewModels;
using Welronia.Apps.Common.Helpers;

namespace Welronia.Apps.Apq.Views
{
	/// <summary>
	/// The calculator's data entry: the H statements of containers A and B. Its view model is the
	/// one instance that the results and send pages share.
	/// </summary>
	public partial class EntryPage : ContentPage
	{
		public EntryPage()
		{
			InitializeComponent();

			BindingContext = new CalculatorViewModel();
		}

		CalculatorViewModel ViewModel
		{
			get { return BindingContext as CalculatorViewModel; }
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();

			GAService.TrackPage(GetType().Name);
		}

		void OnAddAClicked(object sender, EventArgs e)
		{
			if (ViewModel.AddFraseHA(CodigoAEntry.Text))
				CodigoAEntry.Text = string.Empty;
		}

		void OnAddBClicked(object sender, EventArgs e)
		{
			if (ViewModel.AddFraseHB(CodigoBEntry.Text))
				CodigoBEntry.Text = string.Empty;
		}

		void OnDelAClicked(object sender, EventArgs e)
		{
			ViewModel.DelFraseHA((string)((Button)sender).CommandParameter);
		}

		void OnDelBClicked(object sender, EventArgs e)
		{
			ViewModel.DelFraseHB((string)((Button)sender).CommandParameter);
		}

		void OnCalculateClicked(object sender, EventArgs e)
		{
			ViewModel.Calculate();

			if (Device.Idiom == TargetIdiom.Tablet)
				Navigation.PushAsync(new ResultsTabletPage(ViewModel));
			else
				Navigation.PushAsync(new ResultsPage(ViewModel));
		}
	}
}
