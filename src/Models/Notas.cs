/*
 * Maps numeric codes to warning texts about phrases and product types, and maps Cruce's note
 * letters to texts about storing groups together. Both tables are static and are read through
 * GetNotaFrase and GetNotaCruze, which return null for an unknown key.
 */
using System.Collections.Generic;

namespace Welronia.Apps.Apq.Models
{
    public class Notas
    {
        /// <summary>
        /// Keyed 1 to 7; the Spanish texts are returned as they stand.
        /// </summary>
        private static Dictionary<int, string> NotasFrases = new Dictionary<int, string>{
            {1, "Gases no incluidos en ITC MIE APQ-5"},
            {2, "No se permite almacenar estos productos inflamables en sótanos"},
			{3, "Estos productos no se deben almacenar próximos a fuentes de agua y los agentes de extinción previstos deben ser compatibles. Ver lo indicado en el RAQP"},
            {4, "Los productos químicos seleccionados poseen sustancias peligrosas para la salud, debe tener en cuenta que pueden agravar el riesgo en caso de accidente"},
            {5, "Los productos con frases H280 y H281 (botellas de gas a presión) no se contemplan en esta app. Ver reglamentación específica (ITC APQ-5)"},
            {6, "Los productos con frases H240, H241, H242 (peróxidos y sustancias autorreactivas) no se contemplan en esta app. Ver reglamentación específica (ITC APQ-9)."},
            {7, "Los productos con frases H200, H201, H202, H203, H204, H205 (explosivos) no se contemplan en esta app. Ver reglamentación específica (RD 230/1998)."}
        };

        /// <summary>
        /// Keys are the letters A, B and C that appear in Cruce's Nota field.
        /// </summary>
        private static Dictionary<char, string> NotasCruces = new Dictionary<char, string>{
            {'A', "Los productos corrosivos pueden almacenarse conjuntamente siempre que no produzcan reacciones entre sí, en caso de incompatibilidad al menos en cubetos separados"},
            {'B', "Los líquidos inflamables o combustibles no se almacenarán en la misma área con productos químicos comburentes ni con tóxicos o muy tóxicos que no sean combustibles a no ser que se sectoricen mediante armarios protegidos"},
            {'C', "Los productos corrosivos contenidos en recipientes frágiles y los bifenilos policlorados, no prodrán almacenarse en un área que contenga líquidos inflamables o combustibles que no tengan además estas propiedades, a menos que se adopten las medidas necesarias (por ejemplo: separación mediante obra, grandes distancias, cubetos colectores separados, uso armarios protegidos, etc) para que en caso de siniestro no provoquen reacciones peligrosas"}
        };

        public static string GetNotaFrase(int code)
        {
            // TryGetValue overwrites this empty string and sets nota to null when the code is
            // absent. For example, GetNotaFrase(8) returns null, not an empty string.
            string nota = string.Empty;
            NotasFrases.TryGetValue(code, out nota);
            return nota;
        }

        public static string GetNotaCruze(char code)
        {
            // Same behaviour: an unknown letter such as 'D', or a lowercase 'a', gives null.
            string nota = string.Empty;
            NotasCruces.TryGetValue(code, out nota);
            return nota;
        }
    }
}
