/*
 * Checks which addresses the app opens. It reads the "Abrir: " lines that the headless device
 * prints instead of opening a browser.
 */
using System;
using System.IO;
using System.Linq;
using Welronia.Apps.Common.Models;
using Xamarin.Forms;
using Xunit;
using MenuItem = Welronia.Apps.Common.Models.MenuItem;

namespace Welronia.Apps.Apq.Tests
{
    public class LinksTests
    {
        static string[] Opened(StringWriter console)
        {
            // The 7 characters removed are the length of the "Abrir: " prefix.
            return console.ToString().Split(Environment.NewLine).Where(l => l.StartsWith("Abrir: ")).Select(l => l.Substring(7)).ToArray();
        }

        [Fact]
        public void TappedResourcesOpenTheirAddressesEachTime()
        {
            var app = Phone.Start();
            Phone.Tap<MenuItem>(Phone.Detail(app).CurrentPage, m => m.Title == "Recursos adicionales");
            var page = Phone.Detail(app).CurrentPage;
            var resources = ((System.Collections.IEnumerable)page.FindByName<ListView>("listView").ItemsSource).OfType<Resource>().ToList();
            var console = new StringWriter();
            // The console is captured only after the page is shown, so only the taps' lines are
            // counted.
            Console.SetOut(console);

            Phone.Tap<Resource>(page, r => r == resources[1]);
            Phone.Tap<Resource>(page, r => r == resources[8]);
            // Row 8 is tapped twice in a row, to show that tapping it again opens its address
            // again.
            Phone.Tap<Resource>(page, r => r == resources[8]);

            Assert.Equal(9, resources.Count);
            Assert.Equal(new[] { resources[1].URL, resources[8].URL, resources[8].URL }, Opened(console));
        }

        /// <summary>
        /// The phone and tablet legal pages are expected to open different addresses.
        /// </summary>
        [Theory]
        [InlineData(TargetIdiom.Phone, "http://www.safety-institute.example")]
        [InlineData(TargetIdiom.Tablet, "http://www.safetyinstitute.example")]
        public void TheLegalNoticeOpensTheInstituteSite(TargetIdiom idiom, string address)
        {
            var app = Phone.Start(idiom);
            Phone.Tap<MenuItem>(Phone.Detail(app).CurrentPage, m => m.Title == "SELNELIX");
            var console = new StringWriter();
            Console.SetOut(console);

            Phone.Click(Phone.Detail(app).CurrentPage, "Visitar la web");

            Assert.Equal(new[] { address }, Opened(console));
        }
    }
}
