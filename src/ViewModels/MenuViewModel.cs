/*
 * Builds the fixed five-entry navigation menu, headed by the Home entry. Unlike the home screen
 * entries, these carry only an icon and a title, with no detail text.
 */
using System.Collections.ObjectModel;
using Welronia.Apps.Common.Enums;
using Welronia.Apps.Common.Models;

namespace Welronia.Apps.Apq.ViewModels
{
    public class MenuViewModel : XLabs.Forms.Mvvm.ViewModel
    {
        public MenuViewModel()
        {
            MenuItems = new ObservableCollection<MenuItem>();

            // Home is added first so it heads the menu; the home screen list has no such entry.
            MenuItems.Add(new MenuItem
            {
                MenuType = MenuType.Home,
                Icon = "ic_menu_home.png",
                Title = "Inicio"
            });

            MenuItems.Add(new MenuItem
            {
                MenuType = MenuType.Info,
                Icon = "ic_menu_info.png",
                Title = "Sobre la aplicación"
            });

            MenuItems.Add(new MenuItem
            {
                MenuType = MenuType.Calculator,
                Icon = "ic_menu_calculator.png",
                Title = "Calculador"
            });

            MenuItems.Add(new MenuItem
            {
                MenuType = MenuType.Resources,
                Icon = "ic_menu_resources.png",
                Title = "Recursos adicionales"
            });

            MenuItems.Add(new MenuItem
            {
                MenuType = MenuType.WelroniaLegal,
                Icon = "ic_menu_welronia.png",
                Title = "SELNELIX - Aviso legal"
            });
        }

        /// <summary>
        /// Filled once in the constructor; nothing in this class changes it afterwards.
        /// </summary>
        public ObservableCollection<MenuItem> MenuItems { get; set; }
    }
}
