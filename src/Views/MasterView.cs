/*
 * Drives the side menu: the menu page reports each selection, and the detail area is a green
 * navigation stack rooted at the home page, onto which the chosen page is pushed. SetPage pops
 * back to that root before each push, so at most one menu page sits above home. Pages are created
 * once per menu type, cached and reused on later visits.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Welronia.Apps.Apq.ViewModels;
using Welronia.Apps.Common.Enums;

namespace Welronia.Apps.Apq.Views
{
	public class MasterView : MasterDetailPage
	{

		Dictionary<MenuType, Page> _pages;
		MenuType _currentMenuType;

		public MasterView()
		{
			BindingContext = new MenuViewModel();

			_pages = new Dictionary<MenuType, Page>();

			Master = new MenuPage(ViewModel);

			Detail = new NavigationPage(new HomePage())
			{
				BarBackgroundColor = Color.FromHex("#1bb02c"),
				BarTextColor = Color.FromHex("#ffffff")
			};

			((MenuPage)Master).MenuSelectionChanged = async menuType =>
				await SetPage(menuType);
		}

		MenuViewModel ViewModel
		{
			get { return BindingContext as MenuViewModel; }
		}

		public async Task SetPage(MenuType menuType)
		{
			// Reselecting the menu type already on screen only closes the menu. If the stack has
			// been popped back to home, the same type is pushed again.
			if (menuType == _currentMenuType && !((Detail as NavigationPage).CurrentPage is HomePage))
			{
				IsPresented = false;
				return;
			}

			_currentMenuType = menuType;
			await Detail.Navigation.PopToRootAsync();

			if (menuType == MenuType.Home)
			{
				IsPresented = false;
				return;
			}				

			Page newPage;

			// A cached page is the same instance, so it keeps whatever state it had on its last
			// visit.
			if (_pages.ContainsKey(menuType))
			{
				newPage = _pages[menuType];
			}
			else
			{
				newPage = GetPageFromMenuType(menuType);
				_pages.Add(menuType, newPage);
			}

			await Detail.Navigation.PushAsync(newPage);
			IsPresented = false;
		}

		private Page GetPageFromMenuType(MenuType menuType)
		{
			switch (menuType)
			{
				case MenuType.Home:
					return new HomePage();
				case MenuType.Info:
					if (Device.Idiom == TargetIdiom.Tablet)
						return new AboutTabletPage();
					else
						return new AboutTabbedView();
				case MenuType.Calculator:
					return new EntryPage();
				case MenuType.Resources:
					return new ResourcesPage();
				case MenuType.WelroniaLegal:
					if (Device.Idiom == TargetIdiom.Tablet)
						return new DisclaimerTabletPage();
					else
						return new DisclaimerPage();
				default:
					return default(Page);
			}
		}

		async void MenuOptionSelected(MenuType menuType)
		{
			await SetPage(menuType);
		}
	}
}
