namespace Welronia.Apps.Common.Models
{
    /// <summary>
    /// One e-mail address of a phone contact.
    /// </summary>
    public class ContactLite
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string DisplayName { get; set; }
        public string Email { get; set; }

        /// <summary>
        /// The key the contacts are grouped by: the upper-cased first letter of DisplayName.
        /// </summary>
        public string SortByCharacter
        {
            get { return DisplayName.Substring(0, 1).ToUpper(); }
        }
    }
}
