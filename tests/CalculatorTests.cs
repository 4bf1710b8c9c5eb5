/*
 * Drives the calculator as a user would, through the Phone helpers on the headless host. It opens
 * the entry page from the home list, types codes into the A and B entries and clicks the named
 * buttons. It then waits for the results page's texts and checks the verdict, the end of the main
 * text and the notes. Further checks cover the "Nuevo" reset, the error message under each
 * container and the removal of a row.
 */
using System.Linq;
using Welronia.Apps.Apq.Views;
using Xamarin.Forms;
using Xunit;
using MenuItem = Welronia.Apps.Common.Models.MenuItem;

namespace Welronia.Apps.Apq.Tests
{
    public class CalculatorTests
    {
        internal static EntryPage OpenCalculator(App app)
        {
            var home = Phone.Detail(app).CurrentPage;
            Phone.Tap<MenuItem>(home, m => m.Title == "Calculador");
            return (EntryPage)Phone.Detail(app).CurrentPage;
        }

        /// <summary>
        /// The container letter picks the controls by name: "A" gives CodigoAEntry and AddAButton.
        /// Sending Clicked runs the same handler as a tap.
        /// </summary>
        internal static void Add(EntryPage page, string container, string code)
        {
            page.FindByName<Entry>("Codigo" + container + "Entry").Text = code;
            ((IButtonController)page.FindByName<Button>("Add" + container + "Button")).SendClicked();
        }

        /// <summary>
        /// Calculates and waits for the results page to show its texts.
        /// </summary>
        internal static ContentPage Calculate(App app, EntryPage page, string codeA, string codeB)
        {
            Add(page, "A", codeA);
            Add(page, "B", codeB);
            ((IButtonController)page.FindByName<Button>("CalculateButton")).SendClicked();
            // Calculate pushes the results page, so right after the click it is the detail's
            // current page.
            var results = (ContentPage)Phone.Detail(app).CurrentPage;
            // The results texts are filled after the push, so this polls for ButtonsGrid to become
            // visible, giving up after 15 seconds.
            Phone.WaitUntil(() => results.FindByName<Grid>("ButtonsGrid").IsVisible);
            return results;
        }

        /// <summary>
        /// Each row gives the idiom, both codes, the results page type expected for that idiom, the
        /// caption, the ending of the main text and the starts of the notes joined by '|'. For
        /// example, "Los líquidos inflamables|Gases no incluidos" expects exactly two notes, in
        /// that order.
        /// </summary>
        [Theory]
        [InlineData(TargetIdiom.Phone, "225", "270", "ResultsPage", "Almacenamiento conjunto incompatible", "VER RAPQ", "Los líquidos inflamables|Gases no incluidos")]
        [InlineData(TargetIdiom.Tablet, "225", "270", "ResultsTabletPage", "Almacenamiento conjunto incompatible", "VER RAPQ", "Los líquidos inflamables|Gases no incluidos")]
        [InlineData(TargetIdiom.Phone, "290", "290", "ResultsPage", "Almacenamiento conjunto compatible", "información).", "Los productos corrosivos pueden")]
        [InlineData(TargetIdiom.Phone, "200", "226", "ResultsPage", "Almacenamiento conjunto incompatible", "embalaje.", "Los productos con frases H200")]
        public void CalculatorShowsTheVerdictAndNewEmptiesBothContainers(TargetIdiom idiom, string codeA, string codeB,
            string resultsPage, string caption, string textEnd, string notes)
        {
            var app = Phone.Start(idiom);
            var entry = OpenCalculator(app);
            // A switch is turned on here so that the check after "Nuevo" can show that the reset
            // turns it off.
            entry.Descendants().OfType<Switch>().First().IsToggled = true;

            var results = Calculate(app, entry, codeA, codeB);

            Assert.Equal(resultsPage, results.GetType().Name);
            Assert.Equal(caption, results.FindByName<Label>("CaptionLabel").Text);
            Assert.EndsWith(textEnd, results.FindByName<Label>("TextLabel").Text);
            var shown = results.FindByName<Grid>("NotasGrid").Descendants().OfType<Label>().Select(l => l.Text).ToList();
            // Zip stops at the shorter list, so the counts are compared first. Otherwise a missing
            // or extra note would go unnoticed.
            Assert.Equal(notes.Split('|').Length, shown.Count);
            Assert.All(notes.Split('|').Zip(shown, (start, note) => note.StartsWith(start)), Assert.True);

            Phone.Click(results, "Nuevo");
            // "Nuevo" brings back the same EntryPage instance, with no "Eliminar" rows and every
            // switch off.
            Assert.Same(entry, Phone.Detail(app).CurrentPage);
            Assert.DoesNotContain(entry.Descendants().OfType<Button>(), b => b.Text == "Eliminar");
            Assert.All(entry.Descendants().OfType<Switch>(), s => Assert.False(s.IsToggled));
        }

        [Fact]
        public void BadCodesShowTheirMessageUnderTheirContainerAndDeleteRemovesTheRow()
        {
            var entry = OpenCalculator(Phone.Start());
            // The error labels are found once by their colour and read again after each add. The
            // test takes the first to be under A and the second under B.
            var messages = entry.Descendants().OfType<Label>().Where(l => l.TextColor == Color.FromHex("#aa0b0b")).ToList();

            Add(entry, "A", "225");
            Add(entry, "A", "226");
            Assert.Equal("", entry.FindByName<Entry>("CodigoAEntry").Text);

            // An empty code sets A's message. The next add, to B, clears it, so each add resets
            // both messages.
            Add(entry, "A", "");
            Assert.Equal("* Debe introducir un código de frase.", messages[0].Text);
            Add(entry, "B", "999");
            Assert.Equal(new[] { "", "* La frase no es correcta o no aplica." }, messages.Select(m => m.Text));
            // A rejected code stays in its entry, while an accepted one clears it.
            Assert.Equal("999", entry.FindByName<Entry>("CodigoBEntry").Text);
            Add(entry, "A", "225");
            Assert.Equal(new[] { "* Frase ya añadida a la lista.", "" }, messages.Select(m => m.Text));

            var rows = entry.Descendants().OfType<Button>().Where(b => b.Text == "Eliminar").ToList();
            Assert.Equal(new[] { "225", "226" }, rows.Select(b => b.CommandParameter));
            // Phone.Click picks the first "Eliminar" button in the page, so the row of "225" goes
            // and "226" stays.
            Phone.Click(entry, "Eliminar");
            Assert.Equal(new object[] { "226" }, entry.Descendants().OfType<Button>().Where(b => b.Text == "Eliminar").Select(b => b.CommandParameter));
        }
    }
}
