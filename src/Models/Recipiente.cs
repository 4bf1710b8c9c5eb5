/*
 * Represents a container by its combustibility flag and phrase list, and works out the numbers of
 * the groups it belongs to.
 */
using System.Collections.Generic;

namespace Welronia.Apps.Apq.Models
{
    public class Recipiente
    {
        public bool EsCombustible { get; private set; }
        public List<FraseH> FrasesH { get; private set; }

        /// <summary>
        /// Recomputed on each read by testing the groups in list order, so the numbers come out
        /// ascending. For example, a combustible container with code 300 gives 8 and 9.
        /// </summary>
        public List<int> Grupos 
        { 
            get
            {
                var grupoReturn = new List<int>();

                foreach (Grupo g in Grupo.GetGrupos()) {
                    if (Grupo.PerteneceGrupo(this, g)) {
                        grupoReturn.Add(g.Codigo);
                    } 
                }
                return grupoReturn;
                
            }
        }

        public Recipiente(bool esCombustible, List<FraseH> frases)
        {
            EsCombustible = esCombustible;
            FrasesH = frases;
        }
    }
}
