/*
 * Builds the fixed list of four entries for the home screen, each tying a MenuType to an icon, a
 * title and a detail line; a bound list shows them in the order they are added.
 */
using System.Collections.ObjectModel;
using Welronia.Apps.Common.Enums;
using Welronia.Apps.Common.Models;

namespace Welronia.Apps.Apq.ViewModels
{
    public class HomeViewModel : XLabs.Forms.Mvvm.ViewModel
    {
        public HomeViewModel()
        {
            MenuItems = new ObservableCollection<MenuItem>();

            MenuItems.Add(new MenuItem
            {
                MenuType = MenuType.Info,
                Icon = "ic_home_info.png",
                Title = "Sobre la aplicación",
                Details = "Información y advertencias"
            });

            MenuItems.Add(new MenuItem
            {
                MenuType = MenuType.Calculator,
                Icon = "ic_home_calculator.png",
                Title = "Calculador",
                Details = "Entrada de datos"
            });

            MenuItems.Add(new MenuItem
            {
                MenuType = MenuType.Resources,
                Icon = "ic_home_resources.png",
                Title = "Recursos adicionales",
                Details = "Enlaces y referencias bibliográficas"
            });

            MenuItems.Add(new MenuItem
            {
                MenuType = MenuType.WelroniaLegal,
                Icon = "ic_home_welronia.png",
                Title = "SELNELIX",
                Details = "Aviso legal"
            });
        }

        /// <summary>
        /// Filled in the constructor; the public setter lets a caller replace the whole collection.
        /// </summary>
        public ObservableCollection<MenuItem> MenuItems { get; set; }
    }
}
