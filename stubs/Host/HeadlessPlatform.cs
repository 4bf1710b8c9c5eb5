// Headless stand-in for the phone's platform: what Forms.Init, the renderers and a platform
// project do for the app on a device, done with no screen so that the app runs in a console.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Welronia.Apps.Common.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using XLabs.Ioc;
using XLabs.Platform.Device;
using XLabs.Platform.Services.Email;

namespace Welronia.Apps.Apq.Host
{
    public static class HeadlessPlatform
    {
        private static readonly object AlertSubscriber = new object();

        /// <summary>
        /// The app's own folder.
        /// </summary>
        public static string AppFolder => Path.Combine(AppContext.BaseDirectory, "AppData");

        /// <summary>
        /// Initialises Xamarin.Forms as a phone or a tablet and registers the platform's services.
        /// </summary>
        public static void Init(TargetIdiom idiom)
        {
            Device.PlatformServices = new PlatformServices();
            Device.Info = new HeadlessDeviceInfo();
            Device.SetIdiom(idiom);
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
            DependencyService.Register<IFileService, FileService>();
            Resolver.Register<IEmailService>(new EmailService());
            Resolver.Register<IDevice>(new HeadlessDevice());

            MessagingCenter.Unsubscribe<Page, AlertArguments>(AlertSubscriber, Page.AlertSignalName);
            MessagingCenter.Subscribe<Page, AlertArguments>(AlertSubscriber, Page.AlertSignalName, (page, alert) =>
            {
                Console.WriteLine("Alerta: " + alert.Title + ": " + alert.Message);
                alert.SetResult(alert.Accept != null);
            });
        }

        /// <summary>
        /// Creates the app, makes it the current one, starts it and lets its first page appear.
        /// </summary>
        public static App Start()
        {
            var app = new App();
            Application.Current = app;

            app.DescendantAdded += (sender, e) => Attach(e.Element);
            foreach (var element in app.Descendants())
            {
                Attach(element);
            }

            app.SendStart();
            app.MainPage.SendAppearing();
            return app;
        }

        /// <summary>
        /// Does a renderer's part for an element that joins the app.
        /// </summary>
        private static void Attach(Element element)
        {
            // A page that joins again, as one that is pushed once more, is attached already.
            var controller = element as IVisualElementController;
            if (controller == null || controller.IsPlatformEnabled)
                return;
            controller.IsPlatformEnabled = true;

            // A phone shows the detail page beside the menu, and the detail appears with it.
            var flyoutPage = element as FlyoutPage;
            if (flyoutPage != null)
            {
                flyoutPage.Appearing += (sender, e) => flyoutPage.Detail.SendAppearing();
                flyoutPage.Disappearing += (sender, e) => flyoutPage.Detail.SendDisappearing();
            }

            // Picking a tab of a page that is shown makes the tab that was shown disappear and the new one appear.
            var tabbedPage = element as TabbedPage;
            if (tabbedPage != null)
            {
                Page shownTab = null;
                tabbedPage.Appearing += (sender, e) => shownTab = tabbedPage.CurrentPage;
                tabbedPage.Disappearing += (sender, e) => shownTab = null;
                tabbedPage.CurrentPageChanged += (sender, e) =>
                {
                    if (shownTab == null)
                        return;
                    shownTab.SendDisappearing();
                    shownTab = tabbedPage.CurrentPage;
                    shownTab.SendAppearing();
                };
            }

            var navigationPage = element as NavigationPage;
            if (navigationPage != null)
            {
                navigationPage.Pushed += (sender, e) =>
                {
                    var stack = navigationPage.Navigation.NavigationStack;
                    stack[stack.Count - 2].SendDisappearing();
                    e.Page.SendAppearing();
                };
                navigationPage.Popped += (sender, e) =>
                {
                    e.Page.SendDisappearing();
                    navigationPage.CurrentPage.SendAppearing();
                };
                navigationPage.PoppedToRoot += (sender, e) =>
                {
                    foreach (var page in ((PoppedToRootEventArgs)e).PoppedPages)
                    {
                        page.SendDisappearing();
                    }
                    navigationPage.CurrentPage.SendAppearing();
                };
            }
        }

        private class PlatformServices : IPlatformServices
        {
            /// <summary>
            /// Every thread counts as the UI thread, and actions run at once on the caller's
            /// thread. A device platform, by contrast, checks the thread and posts the action to
            /// the UI thread.
            /// </summary>
            public bool IsInvokeRequired => false;

            /// <summary>
            /// The light theme and Android are fixed whatever the host runs on, where a device
            /// reports its own.
            /// </summary>
            public OSAppTheme RequestedTheme => OSAppTheme.Light;

            public string RuntimePlatform => Device.Android;

            public void BeginInvokeOnMainThread(Action action) => action();

            public Ticker CreateTicker() => new TimerTicker();

            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

            public string GetHash(string input) => GetMD5Hash(input);

            public string GetMD5Hash(string input)
            {
                using (var md5 = System.Security.Cryptography.MD5.Create())
                {
                    return string.Concat(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));
                }
            }

            /// <summary>
            /// These are fixed sizes that ignore the element type and the old-sizes flag, where a
            /// device takes them from its font metrics.
            /// </summary>
            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
            {
                switch (size)
                {
                    case NamedSize.Micro: return 10;
                    case NamedSize.Small: return 12;
                    case NamedSize.Large: return 20;
                    default: return 14;
                }
            }

            public Color GetNamedColor(string name) => Color.Default;

            /// <summary>
            /// This throws where a device platform downloads the stream, so nothing from the web
            /// loads here.
            /// </summary>
            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) =>
                throw new NotSupportedException("The headless host loads nothing from the network.");

            public IIsolatedStorageFile GetUserStoreForApplication() =>
                throw new NotSupportedException("The headless host has no isolated storage.");

            public void OpenUriAction(Uri uri) => new HeadlessDevice().LaunchUriAsync(uri);

            public void StartTimer(TimeSpan interval, Func<bool> callback)
            {
                Timer timer = null;
                timer = new Timer(_ =>
                {
                    if (!callback())
                        timer.Dispose();
                }, null, interval, interval);
            }

            public void QuitApplication() { }

            /// <summary>
            /// Every view measures zero by zero, unlike a device, which measures the native
            /// control.
            /// </summary>
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) =>
                new SizeRequest(new Size(0, 0));
        }

        /// <summary>
        /// Drives the animations at about 60 frames a second.
        /// </summary>
        private class TimerTicker : Ticker
        {
            private readonly object _signalLock = new object();
            private Timer _timer;

            protected override void EnableTimer()
            {
                _timer = new Timer(_ =>
                {
                    lock (_signalLock)
                        SendSignals();
                }, null, 16, 16);
            }

            protected override void DisableTimer()
            {
                _timer?.Dispose();
                _timer = null;
            }
        }

        private class HeadlessDeviceInfo : DeviceInfo
        {
            /// <summary>
            /// The same phone-sized screen is reported even when Init was given the tablet idiom.
            /// </summary>
            public override Size PixelScreenSize => new Size(1080, 1920);

            public override Size ScaledScreenSize => new Size(360, 640);

            public override double ScalingFactor => 3;
        }

        private class SystemResourcesProvider : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }
    }
}
