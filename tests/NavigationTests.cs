/*
 * Opens each entry of the home list and then of the side menu, as a phone and as a tablet. It
 * checks the page type shown in the detail NavigationPage, that the stack stays at home plus one
 * page, and the analytics line printed for the page that appears. On a phone it also checks that
 * each tab is tracked once when picked.
 */
using System;
using System.IO;
using System.Linq;
using Welronia.Apps.Apq.Views;
using MenuItem = Welronia.Apps.Common.Models.MenuItem;
using Xamarin.Forms;
using Xunit;

namespace Welronia.Apps.Apq.Tests
{
    public class NavigationTests
    {
        [Theory]
        [InlineData(TargetIdiom.Phone, "AboutTabbedView", "DisclaimerPage")]
        [InlineData(TargetIdiom.Tablet, "AboutTabletPage", "DisclaimerTabletPage")]
        public void HomeAndMenuEntriesOpenTheirPagesAndReuseThem(TargetIdiom idiom, string aboutPage, string legalPage)
        {
            var console = new StringWriter();
            // The console is captured before start so that the home page's tracking line is
            // caught.
            Console.SetOut(console);
            var app = Phone.Start(idiom);
            var detail = Phone.Detail(app);
            var home = detail.CurrentPage;
            var menu = ((MasterView)app.MainPage).Master;
            Assert.Contains("GAService: HomePage", console.ToString());

            var expected = new[]
            {
                Tuple.Create("Sobre la aplicación", aboutPage),
                Tuple.Create("Calculador", "EntryPage"),
                Tuple.Create("Recursos adicionales", "ResourcesPage"),
                Tuple.Create("SELNELIX", legalPage)
            };
            foreach (var entry in expected)
            {
                Phone.Tap<MenuItem>(home, m => m.Title == entry.Item1);
                Assert.Equal(entry.Item2, detail.CurrentPage.GetType().Name);
                // Home plus the opened page: opening an entry from home never leaves an older page
                // in the stack.
                Assert.Equal(2, detail.Navigation.NavigationStack.Count);
                // For a tabbed page, the page tracked is its shown tab, not the tabbed page
                // itself.
                var shown = (detail.CurrentPage as TabbedPage)?.CurrentPage ?? detail.CurrentPage;
                Assert.EndsWith("GAService: " + shown.GetType().Name + Environment.NewLine, console.ToString());
            }

            var opened = detail.CurrentPage;
            Phone.Tap<MenuItem>(menu, m => m.Title == "Inicio");
            Assert.Same(home, detail.CurrentPage);

            foreach (var entry in expected)
            {
                // The menu names the legal entry "SELNELIX - Aviso legal", while the home list
                // names it "SELNELIX".
                var title = entry.Item1 == "SELNELIX" ? "SELNELIX - Aviso legal" : entry.Item1;
                Phone.Tap<MenuItem>(menu, m => m.Title == title);
                Assert.Equal(entry.Item2, detail.CurrentPage.GetType().Name);
            }
            // The last menu entry gives back the very page that was opened before "Inicio", so
            // pages are reused rather than rebuilt.
            Assert.Same(opened, detail.CurrentPage);

            if (idiom == TargetIdiom.Phone)
            {
                Phone.Tap<MenuItem>(menu, m => m.Title == "Sobre la aplicación");
                var tabs = ((TabbedPage)detail.CurrentPage).Children;
                Assert.Equal(new[] { typeof(InformationPage), typeof(WarningsPage), typeof(LegalPage) }, tabs.Select(t => t.GetType()));

                // The first tab is already shown, so only the later ones are picked.
                foreach (var tab in tabs.Skip(1))
                {
                    ((TabbedPage)detail.CurrentPage).CurrentPage = tab;
                    var line = "GAService: " + tab.GetType().Name + Environment.NewLine;
                    Assert.EndsWith(line, console.ToString());
                    // Splitting on the line gives two parts only when the line occurs exactly
                    // once. This shows the tab was tracked once, on being picked.
                    Assert.Equal(2, console.ToString().Split(line).Length);
                }
            }
        }
    }
}
