/*
 * Holds the input and output of a joint-storage check for two containers, A and B. Each container
 * has a combustible flag and a list of H phrases, edited through the Add/Del methods; these
 * validate codes through FraseH.GetPhrase and report problems in RecipienteAMessage or
 * RecipienteBMessage. Calculate wraps each side in a Recipiente, asks APQ.EsCompatible for the
 * verdict, and fills AlmacenamientoCompatible, Aplica and Consideraciones. SendMail reads those
 * stored results, so it is meant to follow Calculate; it renders them into an embedded HTML
 * template through APQ.GetResultadoHTML and opens an email draft with the logo attached.
 */
using Welronia.Apps.Apq.Helpers;
using Welronia.Apps.Apq.Models;
using Welronia.Apps.Common.Helpers;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using Xamarin.Forms;
using XLabs.Ioc;
using XLabs.Platform.Services.Email;

namespace Welronia.Apps.Apq.ViewModels
{
    public class CalculatorViewModel : XLabs.Forms.Mvvm.ViewModel
    {
        /// <summary>
        /// Backing fields; each public wrapper goes through SetProperty so bound views are notified
        /// when a value changes.
        /// </summary>
        private bool _recipienteAEsCombustible;
        private bool _recipienteBEsCombustible;
        private string _recipienteAMessage;
        private string _recipienteBMessage;
        private bool _almacenamientoCompatible;
        private bool _aplica;

        public CalculatorViewModel()
        {
            FrasesHA = new ObservableCollection<FraseH>();
            FrasesHB = new ObservableCollection<FraseH>();

            Consideraciones = new ObservableCollection<string>();
        }

        public bool RecipienteAEsCombustible
        {
            get { return _recipienteAEsCombustible; }
            set { SetProperty(ref _recipienteAEsCombustible, value); }
        }

        public bool RecipienteBEsCombustible
        {
            get { return _recipienteBEsCombustible; }
            set { SetProperty(ref _recipienteBEsCombustible, value); }
        }

        public string RecipienteAMessage
        {
            get { return _recipienteAMessage; }
            set { SetProperty(ref _recipienteAMessage, value); }
        }

        public string RecipienteBMessage
        {
            get { return _recipienteBMessage; }
            set { SetProperty(ref _recipienteBMessage, value); }
        }

        /// <summary>
        /// Phrases for container A; AddFraseHA keeps codes unique here, and Calculate and SendMail
        /// hand APQ a new list built from it with ToList.
        /// </summary>
        public ObservableCollection<FraseH> FrasesHA { get; private set; }

        public ObservableCollection<FraseH> FrasesHB { get; private set; }

        public bool AlmacenamientoCompatible
        {
            get { return _almacenamientoCompatible; }
            set { SetProperty(ref _almacenamientoCompatible, value); }
        }

        public bool Aplica
        {
            get { return _aplica; }
            set { SetProperty(ref _aplica, value); }
        }

        /// <summary>
        /// Notes from the last Calculate, replaced as a whole on each run; empty until Calculate
        /// has run.
        /// </summary>
        public ObservableCollection<string> Consideraciones { get; private set; }

        /// <summary>
        /// Returns true only when the phrase was appended. Each failure leaves the list unchanged
        /// and puts a message in RecipienteAMessage: a null or empty code, a code for which
        /// GetPhrase returns null, or a code already in the list. The icon goes to GetPhrase as
        /// given.
        /// </summary>
        public bool AddFraseHA(string code, string icon = null)
        {
            // Both messages are cleared first, so a stale error from either side disappears on any
            // edit.
            RecipienteAMessage = string.Empty;
            RecipienteBMessage = string.Empty;

            var fraseH = FraseH.GetPhrase(code, icon);

            if (string.IsNullOrEmpty(code))
            {
                RecipienteAMessage = "* Debe introducir un código de frase.";
                return false;
            }

            if (fraseH == null)
            {
                RecipienteAMessage = "* La frase no es correcta o no aplica.";
                return false;
            }

            // string.Compare is culture-aware and case-sensitive, so codes that differ only in
            // letter case are not treated as duplicates.
            if (FrasesHA.FirstOrDefault(x => string.Compare(x.Codigo, code) == 0) != null)
            {
                RecipienteAMessage = "* Frase ya añadida a la lista.";
                return false;
            }

            FrasesHA.Add(fraseH);

            return true;
        }

        /// <summary>
        /// Removes the first phrase whose code matches; an unknown code changes nothing.
        /// </summary>
        public void DelFraseHA(string code)
        {
            RecipienteAMessage = string.Empty;
            RecipienteBMessage = string.Empty;

            var obj = FrasesHA.FirstOrDefault(x => string.Compare(x.Codigo, code) == 0);
            if (obj != null)
            {
                FrasesHA.Remove(obj);
            }
        }

        /// <summary>
        /// Fully resets container A: the flag goes back to not combustible and the list is emptied.
        /// </summary>
        public void DelAllFraseHA()
        {
            RecipienteAMessage = string.Empty;
            RecipienteBMessage = string.Empty;

            RecipienteAEsCombustible = false;
            FrasesHA.Clear();
        }

        /// <summary>
        /// Same checks as AddFraseHA, applied to FrasesHB and reported through RecipienteBMessage.
        /// </summary>
        public bool AddFraseHB(string code, string icon = null)
        {
            RecipienteAMessage = string.Empty;
            RecipienteBMessage = string.Empty;

            var fraseH = FraseH.GetPhrase(code, icon);

            if (string.IsNullOrEmpty(code))
            {
                RecipienteBMessage = "* Debe introducir un código de frase.";
                return false;
            }

            if (fraseH == null)
            {
                RecipienteBMessage = "* La frase no es correcta o no aplica.";
                return false;
            }

            if (FrasesHB.FirstOrDefault(x => string.Compare(x.Codigo, code) == 0) != null)
            {
                RecipienteBMessage = "* Frase ya añadida a la lista.";
                return false;
            }

            FrasesHB.Add(fraseH);

            return true;
        }

        public void DelFraseHB(string code)
        {
            RecipienteAMessage = string.Empty;
            RecipienteBMessage = string.Empty;

            var obj = FrasesHB.FirstOrDefault(x => string.Compare(x.Codigo, code) == 0);
            if (obj != null)
            {
                FrasesHB.Remove(obj);
            }
        }

        public void DelAllFraseHB()
        {
            RecipienteAMessage = string.Empty;
            RecipienteBMessage = string.Empty;

            RecipienteBEsCombustible = false;
            FrasesHB.Clear();
        }

        /// <summary>
        /// Recomputes the verdict from the current flags and phrase lists.
        /// </summary>
        public void Calculate()
        {
            RecipienteAMessage = string.Empty;
            RecipienteBMessage = string.Empty;

            List<string> considerations;

            // EsCompatible returns the compatibility flag and, through out parameters, the notes
            // and whether the rules apply; the second out value is written directly into the
            // _aplica field.
            AlmacenamientoCompatible = APQ.EsCompatible(new Recipiente(RecipienteAEsCombustible, FrasesHA.ToList()),
                new Recipiente(RecipienteBEsCombustible, FrasesHB.ToList()), out considerations, out _aplica);

            // The old notes are cleared before copying, so the collection holds only this run's
            // notes.
            Consideraciones.Clear();

            foreach (var consideration in considerations)
            {
                Consideraciones.Add(consideration);
            }
        }

        /// <summary>
        /// Checks the recipient and the device, then builds and opens a draft. Each failure shows
        /// an alert on the given page and returns without opening a draft. The address is stored in
        /// Settings.SavedEmail only after ShowDraft has been called.
        /// </summary>
        public void SendMail(string to, string description, Xamarin.Forms.ContentPage page)
        {
            if (string.IsNullOrEmpty(to))
            {
                page.DisplayAlert("Atención", "El correo electrónico es obligatorio, por favor introduzca una dirección válida.", "Aceptar");
                return;
            }

            // The email service comes from the XLabs resolver; a missing registration or a device
            // that cannot send stops here.
            var emailService = Resolver.Resolve<IEmailService>();
            if (emailService == null || !emailService.CanSend)
            {
                page.DisplayAlert("Atención", "Este dispositivo no puede enviar correos electrónicos. Por favor revise su configuración.", "Aceptar");
                return;
            }

            var templateAssembly = typeof(CalculatorViewModel).GetTypeInfo().Assembly;
            // The name must match the embedded resource path exactly; otherwise the stream is null
            // and the alert below is shown.
            var resourceStream = templateAssembly.GetManifestResourceStream("Welronia.Apps.Apq.Resources.MailTemplate.html");

            if (resourceStream == null)
            {
                page.DisplayAlert("Atención", "No se puede enviar el correo por un problema interno de la aplicación (plantilla inexistente).", "Aceptar");
                return;
            }

            var template = string.Empty;
            using (var reader = new StreamReader(resourceStream))
            {
                template = reader.ReadToEnd();
            }

            resourceStream = templateAssembly.GetManifestResourceStream("Welronia.Apps.Apq.Resources.logo.png");

            // The logo is written out through the platform IFileService so it can be attached by
            // file name, and the stream is disposed once it has been saved.
            var filename = DependencyService.Get<IFileService>().SaveStream(resourceStream, "logo.png");
            resourceStream.Dispose();

            // New Recipiente objects are built from the current lists, alongside the stored
            // verdict and notes. The mail therefore matches the last Calculate only if the lists
            // have not changed since that call.
            var content = APQ.GetResultadoHTML(new Recipiente(RecipienteAEsCombustible, FrasesHA.ToList()),
                new Recipiente(RecipienteBEsCombustible, FrasesHB.ToList()), AlmacenamientoCompatible, Consideraciones.ToList(),
                description, template);

            // CC and BCC are empty, the saved logo is the only attachment, and the true flag sends
            // the body as HTML.
            emailService.ShowDraft("Resultado del cálculo de almacenamiento conjunto", content, true, new[] { to }, new string[] { }, new string[] { }, new[] { filename });

            Settings.SavedEmail = to;
        }
    }
}
