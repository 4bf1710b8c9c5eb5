/*
 * Holds the compatibility table for the ten group numbers and looks up the entry for a pair. Each
 * entry says whether the two groups may be stored together and may carry a note letter, which
 * Notas.GetNotaCruze turns into text. The table is rebuilt as a new list on every lookup, and a
 * pair can be given in either order.
 */
using System.Collections.Generic;
using System.Linq;

namespace Welronia.Apps.Apq.Models
{
    public class Cruce
    {
        /// <summary>
        /// Group numbers; in the table both run from 1 to 10, matching the Codigo values in
        /// Grupo.GetGrupos.
        /// </summary>
        public int Grupo1 { get; private set; }
        public int Grupo2 { get; private set; }
        public bool Compatible { get; private set; }
        /// <summary>
        /// Null when the pair has no note; the table uses only the letters A, B and C.
        /// </summary>
        public char? Nota { get; private set; }

        public Cruce(int grupo1, int grupo2, bool compatible, char? nota)
        {
            Grupo1 = grupo1;
            Grupo2 = grupo2;
            Compatible = compatible;
            Nota = nota;
        }

        /// <summary>
        /// Lists all 100 ordered pairs, row by row. The entries for (a, b) and (b, a) carry the
        /// same Compatible value and the same note, so the table is symmetric. Notes appear only on
        /// 2–6, 2–7, 2–8 and their mirrors (B, C, B) and on 7–7 (A).
        /// </summary>
        private static List<Cruce> GetMatrizAPQ()
        {
			return new List<Cruce>(){
				new Cruce(1, 1, true , null),
				new Cruce(1, 2, true , null),
				new Cruce(1, 3, true , null),
				new Cruce(1, 4, false, null),
				new Cruce(1, 5, false, null),
				new Cruce(1, 6, false, null),
				new Cruce(1, 7, true , null),
				new Cruce(1, 8, false, null),
				new Cruce(1, 9, true , null),
				new Cruce(1, 10, true, null),
				new Cruce(2, 1, true , null),
				new Cruce(2, 2, true , null),
				new Cruce(2, 3, true , null),
				new Cruce(2, 4, false, null),
				new Cruce(2, 5, false, null),
				new Cruce(2, 6, false, 'B'),
				new Cruce(2, 7, true , 'C'),
				new Cruce(2, 8, false, 'B'),
				new Cruce(2, 9, true , null),
				new Cruce(2, 10, true, null),
				new Cruce(3, 1, true , null),
				new Cruce(3, 2, true , null),
				new Cruce(3, 3, true , null),
				new Cruce(3, 4, false, null),
				new Cruce(3, 5, false, null),
				new Cruce(3, 6, false, null),
				new Cruce(3, 7, true , null),
				new Cruce(3, 8, false, null),
				new Cruce(3, 9, true , null),
				new Cruce(3, 10, true, null),
				new Cruce(4, 1, false, null),
				new Cruce(4, 2, false, null),
				new Cruce(4, 3, false, null),
				new Cruce(4, 4, true , null),
				new Cruce(4, 5, false, null),
				new Cruce(4, 6, false, null),
				new Cruce(4, 7, false, null),
				new Cruce(4, 8, false, null),
				new Cruce(4, 9, false, null),
				new Cruce(4, 10, false, null),
				new Cruce(5, 1, false, null),
				new Cruce(5, 2, false, null),
				new Cruce(5, 3, false, null),
				new Cruce(5, 4, false, null),
				new Cruce(5, 5, true , null),
				new Cruce(5, 6, false, null),
				new Cruce(5, 7, false, null),
				new Cruce(5, 8, false, null),
				new Cruce(5, 9, false, null),
				new Cruce(5, 10, false, null),
				new Cruce(6, 1, false, null),
				new Cruce(6, 2, false, 'B'),
				new Cruce(6, 3, false, null),
				new Cruce(6, 4, false, null),
				new Cruce(6, 5, false, null),
				new Cruce(6, 6, true , null),
				new Cruce(6, 7, true , null),
				new Cruce(6, 8, false, null),
				new Cruce(6, 9, false, null),
				new Cruce(6, 10, true , null),
				new Cruce(7, 1, true , null),
				new Cruce(7, 2, true , 'C'),
				new Cruce(7, 3, true , null),
				new Cruce(7, 4, false, null),
				new Cruce(7, 5, false, null),
				new Cruce(7, 6, true , null),
				new Cruce(7, 7, true , 'A'),
				new Cruce(7, 8, true , null),
				new Cruce(7, 9, true , null),
				new Cruce(7, 10, true, null),
				new Cruce(8, 1, false, null),
				new Cruce(8, 2, false, 'B'),
				new Cruce(8, 3, false, null),
				new Cruce(8, 4, false, null),
				new Cruce(8, 5, false, null),
				new Cruce(8, 6, false, null),
				new Cruce(8, 7, true , null),
				new Cruce(8, 8, true , null),
				new Cruce(8, 9, false, null),
				new Cruce(8, 10, true , null),
				new Cruce(9, 1, true , null),
				new Cruce(9, 2, true , null),
				new Cruce(9, 3, true , null),
				new Cruce(9, 4, false, null),
				new Cruce(9, 5, false, null),
				new Cruce(9, 6, false, null),
				new Cruce(9, 7, true , null),
				new Cruce(9, 8, false, null),
				new Cruce(9, 9, true , null),
				new Cruce(9, 10, true, null),
				new Cruce(10, 1, true , null),
				new Cruce(10, 2, true , null),
				new Cruce(10, 3, true , null),
				new Cruce(10, 4, false, null),
				new Cruce(10, 5, false, null),
				new Cruce(10, 6, true , null),
				new Cruce(10, 7, true , null),
				new Cruce(10, 8, true , null),
				new Cruce(10, 9, true , null),
				new Cruce(10, 10, true, null)
			};
        }

        /// <summary>
        /// Matching either order returns whichever of the two mirrored entries comes first in the
        /// list. For example, (6, 2) and (2, 6) both return the (2, 6) entry, which is incompatible
        /// with note B. A number outside 1–10 matches nothing, so the result is null.
        /// </summary>
        public static Cruce GetCruce(int grupoA, int grupoB)
        {
            return GetMatrizAPQ().Where(a => ((a.Grupo1 == grupoA && a.Grupo2 == grupoB) ||
                                               (a.Grupo1 == grupoB && a.Grupo2 == grupoA))).FirstOrDefault();
        }
    }
}
