/*
 * Defines the ten storage groups by the phrase codes that admit a container, and decides whether a
 * container belongs to a group. A container belongs when it meets the first condition and, if one
 * is set, the second. The list is rebuilt on every GetGrupos call, and its codes are the numbers
 * that Cruce's table is indexed by.
 */
using System.Collections.Generic;

namespace Welronia.Apps.Apq.Models
{
    public class Grupo
    {
        public int Codigo { get; private set; }
        public Condicion Condicion1 { get; private set; }
        /// <summary>
        /// Optional; when null, only Condicion1 decides membership.
        /// </summary>
        public Condicion Condicion2 { get; private set; }

        public Grupo(int codigo, Condicion condicion1, Condicion condicion2)
        {
            Codigo     = codigo;
            Condicion1 = condicion1;
            Condicion2 = condicion2;
        }

        public static List<Grupo> GetGrupos()
        {
			// Group 9 repeats group 8's codes but also requires a code from groups 1 or 2, or a
			// combustible container, because its second condition sets the flag to true. Codes can
			// appear in several groups, so a container may belong to more than one group or to
			// none.
			return new List<Grupo>{
				new Grupo(1, new Condicion(new string[] { "222", "223"} , null), null),
				new Grupo(2, new Condicion(new string[] { "220", "221", "224", "225", "226"}, null), null),
				new Grupo(3, new Condicion(new string[] { "228" }, null), null),
				new Grupo(4, new Condicion(new string[] { "250", "251", "252"}, null), null),
				new Grupo(5, new Condicion(new string[] { "260", "261"}, null), null),
				new Grupo(6, new Condicion(new string[] { "270", "271", "272"}, null), null),
				new Grupo(7, new Condicion(new string[] { "290", "314" }, null), null),
				new Grupo(8, new Condicion(new string[] { "300", "301", "310", "311", "330", "331", "370" }, null), null),
				new Grupo(9, new Condicion(new string[] { "300", "301", "310", "311", "330", "331", "370"}, null), 
						     new Condicion(new string[] { "222", "223", "220", "221", "224", "225", "226" }, true)),
				new Grupo(10, new Condicion(new string[] { "302", "304", "312", "315", "317", "318", "319",
				                            "332", "334", "335", "336", "340", "341", "350", "350i", "351", 
											"360", "360D", "360Fd", "360Df", "360FD", "361", "361f", "361d", "361fd", "362",
											"371", "372", "373", "400", "410", "411", "412", "413" }, null), null)
			};
        }

        /// <summary>
        /// Condicion1 must not be null, since CumpleCondicion reads its fields directly.
        /// </summary>
        public static bool PerteneceGrupo(Recipiente r, Grupo g)
        {
            // Comprobar que cumple Condición 1
            if (Condicion.CumpleCondicion(r, g.Condicion1) == false) {
                return false;
            }

            // Comprobar que cumple Condición 2
            if (g.Condicion2 != null && Condicion.CumpleCondicion(r, g.Condicion2) == false) {
                return false;
            }

            return true;
        }
    }
}
