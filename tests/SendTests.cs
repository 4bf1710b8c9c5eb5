/*
 * Drives the app through the Phone helpers to check the send flow. A calculation of A: 225 against
 * B: 270 opens the send page. Sending must write one draft into EmailService.Outbox with the
 * report contents, or raise only alerts when the address or mail service is missing.
 * APQ.GetResultadoHTML is checked on its own against a placeholder template. The contact picker is
 * checked for grouping, filtering, picking and a refused permission, using the book on
 * CrossContacts.Current, which is seeded or cleared at the start of each contact test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Plugin.Contacts;
using Plugin.Contacts.Abstractions;
using Welronia.Apps.Apq.Host;
using Welronia.Apps.Apq.Models;
using Welronia.Apps.Apq.Views;
using Welronia.Apps.Common.Models;
using Xamarin.Forms;
using XLabs.Ioc;
using XLabs.Platform.Services.Email;
using Xunit;

namespace Welronia.Apps.Apq.Tests
{
    public class SendTests
    {
        /// <summary>
        /// Calculates A: 225 and B: 270 and opens the send page from the result.
        /// </summary>
        static SendResultsPage OpenSendPage(App app)
        {
            // Relies on the CalculatorTests helpers to reach the results page. Clicking its Enviar
            // button makes the send page the detail's current page.
            var results = CalculatorTests.Calculate(app, CalculatorTests.OpenCalculator(app), "225", "270");
            Phone.Click(results, "Enviar");
            return (SendResultsPage)Phone.Detail(app).CurrentPage;
        }

        /// <summary>
        /// A missing outbox folder counts as no drafts, so before-and-after comparisons still work.
        /// </summary>
        static string[] Drafts()
        {
            return Directory.Exists(EmailService.Outbox) ? Directory.GetFiles(EmailService.Outbox) : new string[0];
        }

        [Fact]
        public void SendWritesTheReportDraftAndTheNextSendPageOpensWithTheAddress()
        {
            var app = Phone.Start();
            var send = OpenSendPage(app);
            // Snapshot of the outbox before sending, so the new draft can be picked out by set
            // difference.
            var before = Drafts();

            send.FindByName<Entry>("EmailEntry").Text = "ana@example.com";
            send.FindByName<Editor>("DescriptionEditor").Text = "Almacén 3";
            Phone.Click(send, "Enviar");

            // Single fails unless exactly one new draft appeared.
            var draft = File.ReadAllText(Drafts().Except(before).Single());
            Assert.Contains("Para: ana@example.com", draft);
            // The date is expected in the current culture's short date format, the same format the
            // report's {FECHA} uses.
            Assert.Contains(DateTime.Today.ToString("d"), draft);
            Assert.Contains("Almacén 3", draft);
            Assert.Contains("Resultado incompatible", draft);
            Assert.Contains(Notas.GetNotaCruze('B'), draft);
            Assert.Contains(Notas.GetNotaFrase(1), draft);
            Assert.Contains("Líquido y vapores muy inflamables", draft);
            Assert.Contains("Puede provocar o agravar un incendio; comburente", draft);
            // The attachment path follows the "Adjuntos: " prefix on its own line, and that file
            // must exist.
            var logo = draft.Split('\n').Single(l => l.StartsWith("Adjuntos: ")).Substring("Adjuntos: ".Length).Trim();
            Assert.True(File.Exists(logo));

            // After cancelling, opening the send page again from the results page must prefill the
            // address used last time.
            Phone.Click(send, "Cancelar");
            Phone.Click(Phone.Detail(app).CurrentPage, "Enviar");
            Assert.Equal("ana@example.com", ((SendResultsPage)Phone.Detail(app).CurrentPage).FindByName<Entry>("EmailEntry").Text);
        }

        [Fact]
        public void SendWithoutAnAddressOrAMailServiceOnlyAlerts()
        {
            var app = Phone.Start();
            var send = OpenSendPage(app);
            var before = Drafts();
            // Only alerts raised from here on are compared, exactly and in order.
            var alerts = Phone.Alerts();

            // The first click, with an empty address, must give the first alert.
            send.FindByName<Entry>("EmailEntry").Text = "";
            Phone.Click(send, "Enviar");
            send.FindByName<Entry>("EmailEntry").Text = "ana@example.com";
            // With null registered for IEmailService, the second click, which now has a valid
            // address, must give the second alert.
            Resolver.Register<IEmailService>(null);
            Phone.Click(send, "Enviar");

            Assert.Equal(new[]
            {
                "Atención: El correo electrónico es obligatorio, por favor introduzca una dirección válida.",
                "Atención: Este dispositivo no puede enviar correos electrónicos. Por favor revise su configuración."
            }, alerts);
            // Neither attempt may write a draft.
            Assert.Equal(before, Drafts());
        }

        [Fact]
        public void TheReportFillsInTheHeadingNotesAndPhrases()
        {
            var a = RulesTests.Container(false, "290");
            var b = RulesTests.Container(false, "314");
            // The placeholders are joined by '|' so that, after the split, index 0 is the date, 1
            // the description, 2 the heading, 3 the result text, 4 the notes, and 5 and 6 the two
            // containers.
            const string template = "{FECHA}|{DESCRIPCION}|{RESULTADO}|{TEXTORESULTADO}|{TEXTONOTAS}|{RECIPIENTEA}|{RECIPIENTEB}";

            // The same two containers are rendered twice, once compatible with two notes and once
            // incompatible with none, to compare the headings, result texts and notes.
            var compatible = APQ.GetResultadoHTML(a, b, true, new List<string> { "nota 1", "nota 2" }, "desc", template).Split('|');
            var incompatible = APQ.GetResultadoHTML(a, b, false, new List<string>(), "desc", template).Split('|');

            Assert.Equal(DateTime.Today.ToString("d"), compatible[0]);
            Assert.Equal("desc", compatible[1]);
            Assert.Equal("<h2><font color=\"#04841c\">Resultado compatible</font></h2>", compatible[2]);
            Assert.StartsWith("Evalúe", compatible[3]);
            // Each note is wrapped in its own paragraph, and an empty note list renders as an
            // empty string.
            Assert.Equal("<p>nota 1</p><p>nota 2</p>", compatible[4]);
            // A container renders each phrase as a bold "Frase H: code" label followed by its
            // text.
            Assert.Equal("<p><strong>Frase H: 290&nbsp;</strong>Puede ser corrosivo para los metales</p>", compatible[5]);
            Assert.StartsWith("<p><strong>Frase H: 314&nbsp;</strong>", compatible[6]);
            Assert.Equal("<h2><font color=\"#aa0b0b\">Resultado incompatible</font></h2>", incompatible[2]);
            Assert.EndsWith("VER RAPQ.", incompatible[3]);
            Assert.Equal("", incompatible[4]);
        }

        /// <summary>
        /// DisplayName is first and last name joined and trimmed. One Email is added per address,
        /// so passing none gives a contact without email.
        /// </summary>
        static Contact Person(string first, string last, params string[] emails)
        {
            return new Contact
            {
                FirstName = first, LastName = last, DisplayName = (first + " " + last).Trim(),
                Emails = emails.Select(e => new Email { Address = e }).ToList()
            };
        }

        [Fact]
        public void ContactsAreGroupedByInitialAndFilteredAndAPickFillsTheAddress()
        {
            var book = CrossContacts.Current.Book;
            // The book lives on CrossContacts.Current, so it is cleared before seeding to keep
            // this test's contacts the only ones.
            book.Clear();
            book.Add(Person("Beatriz", "Ruiz", "beatriz@example.com"));
            book.Add(Person("Alberto", "López", "alberto@example.com"));
            book.Add(Person("Ana", "García", "ana@example.com"));
            book.Add(Person("Carlos", "Sanz"));
            // Neither Carlos, who has no email, nor Centralita, who has no first name, is expected
            // to appear in the list below.
            book.Add(new Contact { DisplayName = "Centralita", Emails = { new Email { Address = "info@example.com" } } });
            var app = Phone.Start();
            var send = OpenSendPage(app);

            Phone.Click(send, "Seleccionar contacto");
            Phone.WaitUntil(() => Phone.Detail(app).CurrentPage is SearchContactsPage);
            var picker = (SearchContactsPage)Phone.Detail(app).CurrentPage;
            var list = picker.FindByName<ListView>("listView");
            // Renders the grouped ItemsSource as "Key:first,first" per group, so the grouping and
            // order can be compared as one string.
            Func<string> shown = () => string.Join(" ", ((IEnumerable<Grouping<string, ContactLite>>)list.ItemsSource)
                .Select(g => g.Key + ":" + string.Join(",", g.Select(c => c.FirstName))));

            // Groups are keyed by initial, and Ana is listed before Alberto within group A.
            Assert.Equal("A:Ana,Alberto B:Beatriz", shown());
            picker.FindByName<SearchBar>("searchBar").Text = "an";
            // The search text "an" leaves only group A, holding Ana.
            Assert.Equal("A:Ana", shown());

            // Selecting the first contact must return to the same send page instance and fill in
            // that contact's address.
            list.SelectedItem = ((IEnumerable<Grouping<string, ContactLite>>)list.ItemsSource).First().First();
            Assert.Same(send, Phone.Detail(app).CurrentPage);
            Assert.Equal("ana@example.com", send.FindByName<Entry>("EmailEntry").Text);
        }

        [Fact]
        public void WithTheContactsPermissionRefusedThePickerListsNoneAndASearchFindsNone()
        {
            CrossContacts.Current.Book.Clear();
            CrossContacts.Current.Book.Add(Person("Ana", "García", "ana@example.com"));
            // The permission is refused only for this test and restored in finally, so later tests
            // see it granted.
            CrossContacts.Current.PermissionGranted = false;
            try
            {
                var app = Phone.Start();
                Phone.Click(OpenSendPage(app), "Seleccionar contacto");
                Phone.WaitUntil(() => Phone.Detail(app).CurrentPage is SearchContactsPage);
                var picker = (SearchContactsPage)Phone.Detail(app).CurrentPage;

                picker.FindByName<SearchBar>("searchBar").Text = "an";

                // Even with a matching contact in the book and search text entered, the list must
                // be empty.
                Assert.Empty((IEnumerable<Grouping<string, ContactLite>>)picker.FindByName<ListView>("listView").ItemsSource);
            }
            finally
            {
                CrossContacts.Current.PermissionGranted = true;
            }
        }
    }
}
