namespace Welronia.Apps.Common.Enums
{
    /// <summary>
    /// The entries of the home list and the side menu; each one opens its own page.
    /// </summary>
    public enum MenuType
    {
        Home,
        Info,
        Calculator,
        Resources,
        WelroniaLegal
    }
}
