/*
 * Lets the user email the calculation results held in the view model, with the address field
 * prefilled from the saved setting. Contacts are loaded off the UI thread while a busy indicator
 * shows. A contact picker page can then write the chosen address back through SetEmail.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Welronia.Apps.Apq.ViewModels;
using Welronia.Apps.Apq.Helpers;
using Welronia.Apps.Common.Helpers;

namespace Welronia.Apps.Apq.Views
{
	public partial class SendResultsPage : ContentPage
	{
		public SendResultsPage(CalculatorViewModel calculationViewModel)
		{
			InitializeComponent ();

			BindingContext = calculationViewModel;

			EmailEntry.Text = Settings.SavedEmail;
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();

			GAService.TrackPage(GetType().Name);
		}

		CalculatorViewModel ViewModel
		{
			get { return BindingContext as CalculatorViewModel; }
		}

		void OnCancelClicked(object sender, EventArgs e)
		{
			Navigation.PopAsync();
		}

		void OnSendClicked(object sender, EventArgs e)
		{
			// The entered address, the description and this page are all handed to the view
			// model's SendMail.
			ViewModel.SendMail(EmailEntry.Text, DescriptionEditor.Text, this);
		}

		void OnSelectContactClicked(object sender, EventArgs e)
		{
			// ShowContacts runs on a pool thread, which is why it reaches the controls only
			// through BeginInvokeOnMainThread.
			System.Threading.Tasks.Task.Run(() => ShowContacts());
		}

		async System.Threading.Tasks.Task ShowContacts()
		{			
			Device.BeginInvokeOnMainThread(() =>
			{
				indicatorContainer.IsVisible = true;
				activityIndicator.IsVisible = true;
				activityIndicator.IsRunning = true;
				this.IsBusy = true;
			});

			var searchContactsViewModel = new SearchContactsViewModel();
			// Stays false if LoadContacts throws, which sends the code to the alert branch below.
			var loaded = false;

			try
			{
				await searchContactsViewModel.LoadContacts();
				loaded = true;
			}
			catch (Exception)
			{
				// Told to the user by the alert below.
			}

			Device.BeginInvokeOnMainThread(() =>
			{
				// The picker page gets this page so it can return a chosen address through
				// SetEmail. If the contacts could not be read, an alert says so instead.
				if (loaded)
					this.Navigation.PushAsync(new SearchContactsPage(searchContactsViewModel, this));
				else
					DisplayAlert("Atención", "No se han podido leer los contactos del teléfono.", "Aceptar");
				// The indicator is hidden on both branches.
				this.IsBusy = false;
				indicatorContainer.IsVisible = false;
				activityIndicator.IsVisible = false;
				activityIndicator.IsRunning = false;
			});
		}

		public void SetEmail(string email)
		{
			EmailEntry.Text = email;
		}
	}
}
