/*
 * Builds the fixed list of nine reference links shown on the additional-resources screen. Each
 * Resource pairs an icon, a title, a short description and the URL to open. The icon marks the
 * kind of target: ic_resources_pdf.png for PDF documents and ic_resources_web.png for web pages.
 * The entries are added in the order a bound list shows them.
 */
using System.Collections.ObjectModel;
using Welronia.Apps.Common.Models;

namespace Welronia.Apps.Apq.ViewModels
{
    public class ResourcesViewModel : XLabs.Forms.Mvvm.ViewModel
    {
        public ResourcesViewModel()
        {
            // The collection is created and filled in the constructor, so it holds all entries as
            // soon as the view model exists.
            Resources = new ObservableCollection<Resource>();

            // First entry, a web page on identifying safety requirements for storing hazardous
            // chemicals.
            Resources.Add(new Resource()
            {
                Icon = "ic_resources_web.png",
                Title = "Almacenamiento de productos químicos",
                Details = "Orientaciones para la identificación de los requisitos de seguridad en el almacenamiento de productos químicos peligrosos.",
                URL = "http://www.safety-institute.example/portal/site/menuitem.1f1a3bc79ab34c578c2e8884060961ca/?vgnextoid=4dd288fb63dea410VgnVCM1000008130110aRCRD&vgnextchannel=25d44a7f8a651110VgnVCM100000dc0ca8c0RCRD"
            });

            // The PDF icon is chosen because this URL points to a PDF file rather than a web page.
            Resources.Add(new Resource()
            {
                Icon = "ic_resources_pdf.png",
                Title = "NTP 725 Seguridad en laboratorio",
                Details = "Almacenamiento de productos químicos.",
                URL = "http://www.safety-institute.example/Web/Contenidos/Documentacion/FichasTecnicas/NTP/Ficheros/701a750/ntp_725.pdf"
            });

            // The legal texts that follow use the web icon because their URLs open the official
            // gazette's web pages.
            Resources.Add(new Resource()
            {
                Icon = "ic_resources_web.png",
                Title = "Real Decreto 379/2001",
                Details = "Reglamento de Almacenamiento de productos químicos y sus instrucciones técnicas complementarias.",
                URL = "https://www.boe.es/buscar/doc.php?id=BOE-A-2001-8971"
            });

            Resources.Add(new Resource()
            {
                Icon = "ic_resources_web.png",
                Title = "Real Decreto 105/2010",
                Details = "Por el que se modifican determinados aspectos de la regulación de los almacenamientos de productos químicos y se aprueba la instrucción técnica complementaria MIE APQ-9.",
                URL = "https://www.boe.es/buscar/doc.php?id=BOE-A-2010-4510"
            });

            Resources.Add(new Resource()
            {
                Icon = "ic_resources_web.png",
                Title = "Real Decreto 840/2015, de 21 de septiembre",
                Details = "Por el que se aprueban medidas de control de los riesgos inherentes a los accidentes graves en los que intervengan sustancias peligrosas.",
                URL = "http://www.boe.es/diario_boe/txt.php?id=BOE-A-2015-11268"
            });

            Resources.Add(new Resource()
            {
                Icon = "ic_resources_web.png",
                Title = "Real Decreto 374/2001, de 6 de abril",
                Details = "Sobre la protección de la salud y seguridad de los trabajadores contra los riesgos relacionados con los agentes químicos durante el trabajo.",
                URL = "http://www.boe.es/diario_boe/txt.php?id=BOE-A-2001-8436"
            });

            // A technical guide delivered as a PDF, so it takes the PDF icon like the earlier
            // technical note.
            Resources.Add(new Resource()
            {
                Icon = "ic_resources_pdf.png",
                Title = "Guía Técnica",
                Details = "Para la evaluación y prevención de los riesgos relacionados con los agentes químicos presentes en el lugar de trabajo.",
                URL = "http://www.safety-institute.example/Web/Contenidos/Normativa/GuiasTecnicas/Ficheros/g_AQ.pdf"
            });

            // The description here differs from the title: the document lists hazard statements
            // within an annex on occupational exposure limits.
            Resources.Add(new Resource()
            {
                Icon = "ic_resources_pdf.png",
                Title = "Indicaciones de peligro H",
                Details = "Límites de exposición profesional para agentes químicos en España.",
                URL = "http://bdlep.safety-institute.example/LEP/recursos/Textos/Anexo%20B%20-%20Frases%20H.pdf"
            });

            Resources.Add(new Resource()
            {
                Icon = "ic_resources_web.png",
                Title = "Real Decreto 230/1998, de 16 de febrero",
                Details = "Por el que se aprueba el Reglamento de explosivos.",
                URL = "https://www.boe.es/buscar/act.php?id=BOE-A-1998-5934"
            });
        }

        /// <summary>
        /// Public setter: a caller can replace the whole collection; this class never does.
        /// </summary>
        public ObservableCollection<Resource> Resources { get; set; }
    }
}
