/*
 * Starts the app by loading its XAML, then shows a MasterView as the main page; the lifecycle
 * hooks are empty.
 */
using System.Collections.ObjectModel;
using Welronia.Apps.Apq.Views;
using Welronia.Apps.Common.Models;
using Xamarin.Forms;

namespace Welronia.Apps.Apq
{
    public partial class App : Application
    {
        /// <summary>
        /// Grouped contacts kept on the app instance; nothing here sets it, so it starts as null.
        /// </summary>
        public ObservableCollection<Grouping<string, ContactLite>> CachedContacts;

        public App()
        {
            InitializeComponent();

            MainPage = new MasterView();
        }

        protected override void OnStart() {}

        protected override void OnSleep() {}

        protected override void OnResume() {}
    }
}
