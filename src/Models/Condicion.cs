/*
 * Checks a container against one condition: it matches when the condition's combustibility flag is
 * set and equals the container's, or when any of the container's phrase codes is in the
 * condition's list. A null flag skips only the first test.
 */
using System;
using System.Linq;

namespace Welronia.Apps.Apq.Models
{
    public class Condicion
    {
        public string[] Frases { get; private set; }
        public bool? Combustible { get; private set; }

        public Condicion(string[] frases, bool? combustible)
        {
            Frases = frases;
            Combustible = combustible;
        }

        public static bool CumpleCondicion(Recipiente r, Condicion c)
        {
            // Comprobar si la condición referencia a si es combustible
            if (c.Combustible != null) {           
                if (r.EsCombustible == c.Combustible) {
                    return true;
                }             
            }

            foreach (FraseH f in r.FrasesH) {           
                // Codes compare by exact, case-sensitive string equality, so "360d" does not match
                // "360D".
                if(c.Frases.Contains(f.Codigo)){
                    return true;
                }
            }
            
            return false;
        }
    }
}
