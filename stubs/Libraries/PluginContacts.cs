// Stand-in for Xam.Plugin.Contacts (Plugin.Contacts), which no package registry serves. It stands
// in for the phone's address book: it holds the contacts that the host or a test puts in Book, and
// grants the permission unless a test sets PermissionGranted to false.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Plugin.Contacts.Abstractions;

namespace Plugin.Contacts.Abstractions
{
    public class Contact
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string DisplayName { get; set; }
        public List<Email> Emails { get; set; } = new List<Email>();
    }

    public class Email
    {
        public string Address { get; set; }
    }
}

namespace Plugin.Contacts
{
    /// <summary>
    /// The phone's address book.
    /// </summary>
    public class AddressBook
    {
        public List<Contact> Book { get; } = new List<Contact>();

        public bool PermissionGranted { get; set; } = true;

        public bool PreferContactAggregation { get; set; }

        public IQueryable<Contact> Contacts
        {
            get { return Book.AsQueryable(); }
        }

        /// <summary>
        /// Asks the user for access to the address book.
        /// </summary>
        public Task<bool> RequestPermission()
        {
            return Task.FromResult(PermissionGranted);
        }
    }

    public static class CrossContacts
    {
        public static AddressBook Current { get; } = new AddressBook();
    }
}
