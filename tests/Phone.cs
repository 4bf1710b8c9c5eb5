using System;
using System.Linq;
using System.Threading;
using Welronia.Apps.Apq;
using Welronia.Apps.Apq.Host;
using Welronia.Apps.Apq.Views;
using Xamarin.Forms;
using Xunit;

// Xamarin.Forms keeps the current app and device in static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Welronia.Apps.Apq.Tests
{
    /// <summary>
    /// Starts the real App on the headless host and does what a user's taps do.
    /// </summary>
    static class Phone
    {
        public static App Start(TargetIdiom idiom = TargetIdiom.Phone)
        {
            HeadlessPlatform.Init(idiom);
            return HeadlessPlatform.Start();
        }

        public static NavigationPage Detail(App app)
        {
            return (NavigationPage)((MasterView)app.MainPage).Detail;
        }

        /// <summary>
        /// Taps the row of the page's list view whose item passes the test.
        /// </summary>
        public static void Tap<T>(Page page, Func<T, bool> row, string listName = "listView")
        {
            var list = page.FindByName<ListView>(listName);
            list.SelectedItem = ((System.Collections.IEnumerable)list.ItemsSource).OfType<T>().First(row);
        }

        public static void Click(Page page, string buttonText)
        {
            var button = page.Descendants().OfType<Button>().First(b => b.Text == buttonText);
            ((IButtonController)button).SendClicked();
        }

        /// <summary>
        /// Collects the title and message of each alert that a page shows from now on.
        /// </summary>
        public static System.Collections.Generic.List<string> Alerts()
        {
            var alerts = new System.Collections.Generic.List<string>();
            MessagingCenter.Subscribe<Page, Xamarin.Forms.Internals.AlertArguments>(alerts, Page.AlertSignalName,
                (page, alert) => alerts.Add(alert.Title + ": " + alert.Message));
            return alerts;
        }

        public static void WaitUntil(Func<bool> done)
        {
            var deadline = DateTime.UtcNow.AddSeconds(15);
            while (!done() && DateTime.UtcNow < deadline)
            {
                Thread.Sleep(20);
            }
            Assert.True(done(), "timed out");
        }
    }
}
