/*
 * Lets the user pick a contact from a searchable list and writes that contact's email into the
 * SendResultsPage passed in, then navigates back.
 */
using Xamarin.Forms;
using Welronia.Apps.Common.Models;
using Welronia.Apps.Apq.ViewModels;

namespace Welronia.Apps.Apq.Views
{
	public partial class SearchContactsPage : ContentPage
	{
		private SendResultsPage _sendResultsPage;
		public SearchContactsPage(SearchContactsViewModel scvm, SendResultsPage sendResultsPage)
		{
			InitializeComponent ();
			BindingContext = scvm;
			_sendResultsPage = sendResultsPage;

			// Every keystroke passes the search bar's new text to the view model's command.
			searchBar.TextChanged += (sender, args) => scvm.SearchTextChangedCommand.Execute(args.NewTextValue);

			listView.ItemSelected += (sender, args) =>
            {
				if (listView.SelectedItem == null) return;

				var contactLite = listView.SelectedItem as ContactLite;

				_sendResultsPage.SetEmail(contactLite.Email);
				// Popping returns to the page that just received the email.
				Navigation.PopAsync();
            };
		}
	}
}
