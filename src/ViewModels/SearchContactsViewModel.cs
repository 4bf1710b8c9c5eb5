/*
 * Supplies a Xamarin.Forms page with a grouped, searchable list of device contacts that have an
 * email. LoadContacts reads the contacts once, after permission is granted, into a cache kept on
 * the App object. Each distinct display name and email pair becomes one ContactLite, and the
 * entries are grouped by SortByCharacter. FilterContacts runs through SearchTextChangedCommand and
 * rebuilds FilteredContacts from that cache each time the search text changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Welronia.Apps.Apq.Models;
using Welronia.Apps.Common.Models;
using Plugin.Contacts;
using XLabs.Forms.Mvvm;
using Xamarin.Forms;
using System.Collections.ObjectModel;
 
namespace Welronia.Apps.Apq.ViewModels
{
    public class SearchContactsViewModel : ViewModel
	{
        public SearchContactsViewModel()
		{

			SearchTextChangedCommand = new Command<string>( s => FilterContacts(s));

		}

		/// <summary>
		/// The reference never changes, so bindings keep the same collection; its contents are
		/// replaced with Clear and Add instead.
		/// </summary>
		private readonly ObservableCollection<Grouping<string, ContactLite>> _filteredContacts = new ObservableCollection<Grouping<string, ContactLite>> ();

		public ObservableCollection<Grouping<string, ContactLite>> FilteredContacts
		{
			get {
				return _filteredContacts;
			}
		}

        public ICommand SearchTextChangedCommand { get; set; }

		public async Task LoadContacts()
		{
			// The cache lives on the App, so a later instance of this view model skips the contact
			// query and the permission request.
			var cachedContacts = ((App)Application.Current).CachedContacts;
			if (cachedContacts == null)
			{
				cachedContacts = new ObservableCollection<Grouping<string, ContactLite>>();
				CrossContacts.Current.PreferContactAggregation = false;
				// If permission is refused, nothing is cached and FilteredContacts stays empty;
				// the next call asks again.
				if (await CrossContacts.Current.RequestPermission())
				{
					var contacts = from c in CrossContacts.Current.Contacts
					               where Matches (c)
					               select c
					;

					var emailLiteList = new List<ContactLite> ();

					foreach (var contact in contacts) 
					{
						foreach (Plugin.Contacts.Abstractions.Email email in contact.Emails) 
						{
							// An email listed twice on a contact gives one entry. Two contacts
							// with the same display name and email also collapse into one entry.
							ContactLite existing = emailLiteList.FirstOrDefault (m => m.DisplayName == contact.DisplayName && m.Email == email.Address);

							if (existing == null) {
								emailLiteList.Add (new ContactLite { FirstName = contact.FirstName, LastName = contact.LastName, DisplayName = contact.DisplayName, Email = email.Address });
							}
						}
					}

					// Contacts are sorted by LastName before grouping, so each group keeps that
					// order; the groups themselves are then sorted by key.
					var orderedContacts = from contact in emailLiteList orderby contact.LastName group contact by contact.SortByCharacter into contactGroup select new Grouping<string, ContactLite> (contactGroup.Key, contactGroup);

					var orderedGroups = from contactGroup in orderedContacts orderby contactGroup.Key select contactGroup;

					foreach (Grouping<string, ContactLite> contactGroup in orderedGroups)
					{
						cachedContacts.Add (contactGroup);
					}
 
					( (App)Application.Current).CachedContacts = cachedContacts;
				}
			}

			foreach (Grouping<string, ContactLite> contactGroup in cachedContacts)
			{
				FilteredContacts.Add (contactGroup);
			}
					
		}
			
		private bool Matches(Plugin.Contacts.Abstractions.Contact contact)
		{
			var result = false; 

			// A contact is kept only if it has a first or last name and at least one email.
			if (contact.FirstName != null || contact.LastName != null)
				result = contact.Emails.Any();

			return result;
		}

		private void FilterContacts(string filter)
		{
			// Reads the cache that LoadContacts filled. While there is none (LoadContacts has not
			// run, or the permission was refused) nothing is listed.
			var cachedContacts = ((App)Application.Current).CachedContacts;
			FilteredContacts.Clear();

			if (cachedContacts == null)
				return;

			if (string.IsNullOrEmpty(filter))
			{
				foreach (Grouping<string, ContactLite> contactGroup in cachedContacts)
				{
					FilteredContacts.Add (contactGroup);
				}
			}
			else 
			{
				filter = filter.ToUpper ();

				foreach(Grouping<string, ContactLite> g in cachedContacts)
				{
					// Both sides are upper-cased, so the filter "an" matches "Daniel". Groups with
					// no match are left out, and matching contacts keep their order.
					var results = g.Where(contact => contact.DisplayName.ToUpper().Contains(filter));
					if (results.Any())
					{
						FilteredContacts.Add(new Grouping<string, ContactLite>(g.Key, results));
					}
				}
			}
		}
	}
}
