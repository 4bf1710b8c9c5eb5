/*
 * Builds an about screen with three tabs: information, warnings and legal pages.
 */
using Xamarin.Forms;

namespace Welronia.Apps.Apq.Views
{
	class AboutTabbedView : TabbedPage
	{
		public AboutTabbedView()
		{
			Title = "Sobre la aplicación";
			Children.Add(new InformationPage());
			Children.Add(new WarningsPage());
			Children.Add(new LegalPage());
		}
	}
}
