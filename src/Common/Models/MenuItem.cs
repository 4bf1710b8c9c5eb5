using Welronia.Apps.Common.Enums;

namespace Welronia.Apps.Common.Models
{
    /// <summary>
    /// One entry of the home list or the side menu.
    /// </summary>
    public class MenuItem
    {
        public MenuType MenuType { get; set; }
        public string Icon { get; set; }
        public string Title { get; set; }
        public string Details { get; set; }
    }
}
