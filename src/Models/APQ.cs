/*
 * Decides whether the contents of two containers may be stored together, and renders that verdict
 * as HTML. EsCompatible rejects a pair at once when either container holds an H phrase whose
 * Aplica is false. Otherwise it crosses every group of A with every group of B through
 * Cruce.GetCruce and gathers deduplicated notes. GetResultadoHTML takes that verdict and note list
 * and fills the placeholders of a caller-supplied template.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Welronia.Apps.Apq.Models;

namespace Welronia.Apps.Apq.Models
{


	public class APQ
	{
		/// <summary>
		/// aplica reports whether the pair can be evaluated at all. When it is false, the result is
		/// also false and notas holds only the note of the first non-applying phrase that carries
		/// one.
		/// </summary>
		public static bool EsCompatible(Recipiente recipA, Recipiente recipB, out List<string>  notas, out bool aplica)
		{
			notas = new List<string> ();
			aplica = true;
			bool resultado = true;

			//Controlar si existen alguna frase H que no aplique
			if (recipA.FrasesH.Any (f => f.Aplica == false) || recipB.FrasesH.Any (f => f.Aplica == false)) {

				resultado = false;
				aplica = false;

				// Takes the first non-applying phrase that has a note, looking at A's phrases
				// before B's. Union compares FraseH by reference, because FraseH does not override
				// Equals.
				FraseH frase = recipA.FrasesH.Union (recipB.FrasesH).Where (f => f.Aplica == false && f.Nota != null).FirstOrDefault ();
				notas.Add (Notas.GetNotaFrase (frase.Nota.Value));

				return resultado;
			}

			//Revisar los grupos del recipiente A con los del recipiente B
			foreach (var rA in recipA.Grupos) {
				foreach (var rB in recipB.Grupos) {
					// Every pair of groups is crossed, so a single incompatible cross makes the
					// whole result false. The loops still run to the end so notes are collected
					// from all pairs.
					var res = Cruce.GetCruce (rA, rB);
					if (res.Compatible == false) {
						resultado = false;
					}

					if (res.Nota != null) {
						string nota = Notas.GetNotaCruze (res.Nota.Value);
						// Empty note texts are skipped and repeats are dropped. The list keeps
						// first-seen order: notes from the group crosses come first, then notes
						// from the phrases.
						if (nota != string.Empty && notas.Contains (nota) == false) {
							notas.Add (nota);
						}
					}
				}
			}

			//Agregar las notas de las fraces H
			foreach (var frase in recipA.FrasesH.Union(recipB.FrasesH)) {

				if (frase.Nota != null) {
					string nota = Notas.GetNotaFrase (frase.Nota.Value);
					if (nota != string.Empty && notas.Contains (nota) == false) {
						notas.Add (nota);
					}
				}
			}

			return resultado;
		}

		/// <summary>
		/// Devuelve el resultado.
		/// </summary>
		/// <returns>The resultado.</returns>
		/// <param name="recipA">Recipiente A.</param>
		/// <param name="recipB">Recipiente B.</param>
		/// <param name="esCompatible">Compatibles.</param>
		/// <param name="notas">Lista de Notas.</param>
		/// <param name="descripcion">Descripción.</param>
		/// <param name="htmlTemplate">Template HTML.</param>
		public static string GetResultadoHTML(Recipiente recipA, Recipiente recipB, bool esCompatible, List<string> notas, string descripcion, string htmlTemplate)
		{
			var sb = new StringBuilder (htmlTemplate);

			string templateTextoResultado;

			if (esCompatible) {
				templateTextoResultado = "<h2><font color=\"#04841c\">Resultado compatible</font></h2>";
			} else {
				templateTextoResultado = "<h2><font color=\"#aa0b0b\">Resultado incompatible</font></h2>";
			}

			var textoResultado = (esCompatible) ? "Evalúe el almacenamiento conjunto para ver cómo disponer correctamente los  productos químicos. (ver FDS y otras fuentes información" 
				: "Existe riesgo si se almacenan conjuntamente y hay una rotura del envase o embalaje. Separe los productos químicos en almacenes independientes, armarios protegidos, etc. VER RAPQ.";

			var textoNotas = string.Empty;

			foreach (var n in notas) 
			{
				textoNotas += string.Format ("<p>{0}</p>", n);
			}


			var textoA = string.Empty;

			foreach (var f in recipA.FrasesH) 
			{
				textoA += string.Format("<p><strong>Frase H: {0}&nbsp;</strong>{1}</p>", f.Codigo, f.Texto);
			}

			var textoB = string.Empty;

			foreach (var f in recipB.FrasesH) 
			{
				textoB += string.Format("<p><strong>Frase H: {0}&nbsp;</strong>{1}</p>", f.Codigo, f.Texto);
			}

			sb.Replace ("{FECHA}", DateTime.Today.ToString ("d"));
			sb.Replace ("{DESCRIPCION}", descripcion);
			sb.Replace ("{RESULTADO}", templateTextoResultado);
			sb.Replace ("{TEXTORESULTADO}", textoResultado);
			sb.Replace ("{TEXTONOTAS}", textoNotas);
			sb.Replace ("{RECIPIENTEA}", textoA);
			sb.Replace ("{RECIPIENTEB}", textoB);

			return sb.ToString();
		}



	}
}
