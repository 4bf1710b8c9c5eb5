namespace Welronia.Apps.Common.Models
{
    /// <summary>
    /// A reference link of the resources page.
    /// </summary>
    public class Resource
    {
        public string Icon { get; set; }
        public string Title { get; set; }
        public string Details { get; set; }
        public string URL { get; set; }
    }
}
