/*
 * Checks the APQ compatibility rules on containers built from H phrase codes. The tests cover the
 * verdict, the aplica flag, the gathered notes and their order, and the groups each container
 * falls into.
 */
using System.Collections.Generic;
using System.Linq;
using Welronia.Apps.Apq.Models;
using Xunit;

namespace Welronia.Apps.Apq.Tests
{
    public class RulesTests
    {
        /// <summary>
        /// Builds a container from its combustible flag and its H phrase codes, each looked up with
        /// FraseH.GetPhrase. SendTests reuses it to build report inputs.
        /// </summary>
        internal static Recipiente Container(bool combustible, params string[] codes)
        {
            return new Recipiente(combustible, codes.Select(c => FraseH.GetPhrase(c)).ToList());
        }

        [Fact]
        public void APhraseThatDoesNotApplyStopsWithItsOneNote()
        {
            List<string> notas;
            bool aplica;

            var compatible = APQ.EsCompatible(Container(false, "225", "240"), Container(false, "270"), out notas, out aplica);

            Assert.False(compatible);
            Assert.False(aplica);
            // With aplica false, exactly one note comes back: phrase note 6.
            Assert.Equal(new[] { Notas.GetNotaFrase(6) }, notas);
        }

        [Fact]
        public void OneIncompatiblePairMakesTheWholeIncompatibleAndEachNoteIsGatheredOnceLetteredFirst()
        {
            List<string> notas;
            bool aplica;

            // A falls in groups 2 and 7, B in 6 and 7: only the pair (2, 6) is incompatible.
            var compatible = APQ.EsCompatible(Container(false, "220", "290"), Container(false, "290", "270"), out notas, out aplica);

            Assert.False(compatible);
            Assert.True(aplica);
            // The lettered cross notes come first, in the order B, C, A, and phrase note 1 comes
            // last. Each note appears once.
            Assert.Equal(new[] { Notas.GetNotaCruze('B'), Notas.GetNotaCruze('C'), Notas.GetNotaCruze('A'), Notas.GetNotaFrase(1) }, notas);
        }

        [Fact]
        public void GroupNineNeedsAFlammableCodeOrACombustibleContainer()
        {
            Assert.Equal(new[] { 8 }, Container(false, "300").Grupos);
            // Code 300 alone gives group 8. Group 9 is added only when the container is
            // combustible or, as in the next case, code 225 is present, which also adds group 2.
            Assert.Equal(new[] { 8, 9 }, Container(true, "300").Grupos);
            Assert.Equal(new[] { 2, 8, 9 }, Container(false, "300", "225").Grupos);
        }
    }
}
