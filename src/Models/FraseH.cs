/*
 * Holds a fixed catalogue of H phrases and looks one up by its code, optionally narrowed by
 * pictogram. Each phrase has a code, a text, a pictogram icon name, an applies flag and an
 * optional note number, and none of these change after construction. GetPhrase rebuilds the whole
 * catalogue through GetFrasesH on each call, so every lookup returns a fresh object.
 * APQ.EsCompatible later reads Aplica and Nota from these objects to decide compatibility and to
 * pick notes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Welronia.Apps.Apq.Models;


namespace Welronia.Apps.Apq.Models
{
	/// <summary>
	/// Clase que contiene una frase H.
	/// </summary>
	public class FraseH
	{
		#region Propiedades
		/// <summary>
		/// Código de la frase H.
		/// </summary>
		/// <value>The code.</value>
		public string Codigo  { get; private set; }

		/// <summary>
		/// Texto de la frase H.
		/// </summary>
		/// <value>The texto.</value>
		public string Texto { get; private set; }

		/// <summary>
		/// La frase H aplica al ser consula en APQ.
		/// </summary>
		/// <value>The aplica.</value>
		public bool Aplica { get; private set; }

		/// <summary>
		/// Icono Pictograma de la frase H.
		/// </summary>
		/// <value>The pictograma.</value>
		public string Pictograma { get; private set; }

		/// <summary>
		/// Nota de la frase H.
		/// </summary>
		/// <value>The nota.</value>
		public int? Nota { get; private set; }
		#endregion

		#region Constructor

		/// <summary>
		/// Every value is stored as given, with no checks, and the private setters keep it fixed
		/// afterwards.
		/// </summary>
		public FraseH (string codigo, string texto, bool aplica, string pictograma, int? nota)
		{
			this.Codigo = codigo;
			this.Texto = texto;
			this.Aplica = aplica;
			this.Pictograma = pictograma;
			this.Nota = nota;
		}
		#endregion

		#region Métodos

		/// <summary>
		/// Lista de Frases H.
		/// </summary>
		/// <returns>The frases h.</returns>
		private static List<FraseH> GetFrasesH()
		{
			// A fresh list of fresh objects is built on each call. Two lookups of the same code
			// therefore give different instances, and the reference-based Union in
			// APQ.EsCompatible keeps both of them.
			var frasesH = new List<FraseH> ();

			// Entries built with Aplica false, here and in the final block of codes from "200",
			// make APQ.EsCompatible stop early for any pair that contains them.
			frasesH.Add (new FraseH("240","Peligro de explosión en caso de calentamiento", false, "ic_entry_explodingbomb", 6));
			// Code "241" appears twice, differing only in pictogram. GetPhrase("241") returns this
			// exploding-bomb entry because it comes first, while GetPhrase("241",
			// "ic_entry_flame") reaches the next one.
			frasesH.Add (new FraseH("241","Peligro de incendio o explosión en caso de calentamiento", false, "ic_entry_explodingbomb", 6));
			frasesH.Add (new FraseH("241","Peligro de incendio o explosión en caso de calentamiento", false, "ic_entry_flame", 6));
			frasesH.Add (new FraseH("242","Peligro de incencio en caso de calentamiento", false, "ic_entry_flame", 6));
			frasesH.Add (new FraseH("280","Contiene gas a presión; peligro de explosión en caso de calentamiento", false, "ic_entry_gascylinder", 5));
			frasesH.Add (new FraseH("281","Contiene gas refrigerado; puede provocar quemaduras o lesiones criogénicas", false, "ic_entry_gascylinder", 5));
			frasesH.Add (new FraseH("220","Gas extremadamente inflamable", true, "ic_entry_flame", 1));
			frasesH.Add (new FraseH("221","Gas inflamable", true, null, 1));
			// Several flammable entries ("222", "223", "225", "226", "228", "250" to "252") pass a
			// null Nota, so they contribute no note text.
			frasesH.Add (new FraseH("222", "Aerosol extremadamente inflamable", true, "ic_entry_flame", null));
			frasesH.Add (new FraseH("223", "Aerosol inflamable", true, "ic_entry_flame", null));
			frasesH.Add (new FraseH("224","Líquidos y vapores extremadamente inflamables", true, "ic_entry_flame", 2));
			frasesH.Add (new FraseH("225","Líquido y vapores muy inflamables", true, "ic_entry_flame", null));
			frasesH.Add (new FraseH("226","Líquido y vapores inflamables", true, "ic_entry_flame", null));
			frasesH.Add (new FraseH("228", "Sólido inflamable", true, "ic_entry_flame", null));
			frasesH.Add (new FraseH("250","Se inflama espontáneamente en contacto con el aire", true, "ic_entry_flame", null));
			frasesH.Add (new FraseH("251","Se calienta espontáneamente; puede inflamarse", true, "ic_entry_flame", null));
			frasesH.Add (new FraseH("252","Se calienta espontáneamente en grandes cantidades; puede inflamarse", true, "ic_entry_flame", null));
			frasesH.Add (new FraseH("260","En contacto con el agua desprende gases inflamables que pueden inflamarse expontáneamente.", true, "ic_entry_flame",3));
			frasesH.Add (new FraseH("261","En contacto con el agua desprende gases inflamables.", true, "ic_entry_flame",3));
			frasesH.Add (new FraseH("270","Puede provocar o agravar un incendio; comburente", true, "ic_entry_flameovercircle", 1));
			frasesH.Add (new FraseH("271", "Puede provocar un incendio o una explosión; muy comburente", true, "ic_entry_flameovercircle", null));
			frasesH.Add (new FraseH("272","Puede agravar un incendio; comburente", true, "ic_entry_flameovercircle", null));
			frasesH.Add (new FraseH("290","Puede ser corrosivo para los metales", true, "ic_entry_corrosion", null));
			frasesH.Add (new FraseH("314", "Provoca quemaduras graves en la piel y lesiones oculares graves.", true, "ic_entry_corrosion", 4));
			frasesH.Add (new FraseH("315","Provoca irritación cutánea", true, "ic_entry_exclamationmark", 4));
			frasesH.Add (new FraseH("317","Puede provocar una reacción alérgica en la piel", true, "ic_entry_exclamationmark", 4));
			frasesH.Add (new FraseH("318","Provoca lesiones oculares graves", true, "ic_entry_corrosion", 4));
			frasesH.Add (new FraseH("319",	"Provoca irritación ocular grave.", true, "ic_entry_exclamationmark", 4));
			frasesH.Add (new FraseH("300","Mortal en caso de ingestión", true, "ic_entry_skullandcrossbones", 4));
			frasesH.Add (new FraseH("301","Tóxico en caso de ingestión", true, "ic_entry_skullandcrossbones", 4));
			frasesH.Add (new FraseH("310","Mortal en contacto con la piel", true, "ic_entry_skullandcrossbones", 4));
			frasesH.Add (new FraseH("311","Tóxico en contacto con la piel", true, "ic_entry_skullandcrossbones", 4));
			frasesH.Add (new FraseH("330","Mortal en caso de inhalación", true, "ic_entry_skullandcrossbones", 4));
			frasesH.Add (new FraseH("331","Tóxico en caso de inhalación", true, "ic_entry_skullandcrossbones", 4));
			frasesH.Add (new FraseH("370","Perjudica a determinados órganos", true, "ic_entry_healthhazard", 4));
			frasesH.Add (new FraseH("302","Nocivo en caso de ingestión", true, "ic_entry_exclamationmark", 4));
			frasesH.Add (new FraseH("312","Nocivo en contacto con la piel", true, "ic_entry_exclamationmark", 4));
			frasesH.Add (new FraseH("332","Nocivo en caso de inhalación", true, "ic_entry_exclamationmark", 4));
			frasesH.Add (new FraseH("335","Puede irritar las vías respiratorias", true, "ic_entry_exclamationmark", 4));
			frasesH.Add (new FraseH("336",	"Puede provocar somnolencia o vértigo", true, "ic_entry_exclamationmark", 4));
			frasesH.Add (new FraseH("334","Puede provocar síntomas de alergia o asma o dificultades respiratorias en caso de inhalación", true, "ic_entry_healthhazard", 4));
			frasesH.Add (new FraseH("340","Puede provocar defectos genéticos", true, "ic_entry_healthhazard", 4));
			frasesH.Add (new FraseH("341","Se sospecha que provoca defectos genéticos", true, "ic_entry_healthhazard", 4));
			frasesH.Add (new FraseH("350","Puede provocar cáncer", true, "ic_entry_healthhazard", 4));
			frasesH.Add (new FraseH("351","Se sospecha que provoca cáncer", true, "ic_entry_healthhazard", 4));
			frasesH.Add (new FraseH("360","Puede perjudicar la fertilidad o dañar al feto", true, "ic_entry_healthhazard", 4));
			// Suffixed codes such as "360F", "360Fd" and "360FD" are separate keys. Letters and
			// case must match exactly for GetPhrase to find them.
			frasesH.Add (new FraseH("360F","Puede perjudicar la fertilidad", true, "ic_entry_healthhazard", 4));
			frasesH.Add (new FraseH("361","Se sospecha que puede perjudicar a la fertilidad o dañar al feto", true, "ic_entry_healthhazard", 4));
			frasesH.Add (new FraseH("362","Puede perjudicar a los niños alimentados con leche materna", true, null, 4));
			frasesH.Add (new FraseH("371","Puede perjudicar a determinados órganos", true, "ic_entry_healthhazard", 4));
			frasesH.Add (new FraseH("372","Perjudica a determinados órganos por exposición prolongada o repetida", true, "ic_entry_healthhazard", 4));
			frasesH.Add (new FraseH("373","Puede perjudicar a determinados órganos por exposición prolongada o repetida", true, "ic_entry_healthhazard", 4));
			frasesH.Add (new FraseH("304","Puede ser mortal en caso de ingestión y penetración de las vías respiratorias", true, "ic_entry_healthhazard", 4));
			frasesH.Add (new FraseH("350i","Puede provocar cáncer (por inhalación)", true, "ic_entry_healthhazard", 4));
			// The aquatic-toxicity entries have no Nota, so they never add a note; "412" and "413"
			// also have no pictogram.
			frasesH.Add (new FraseH("400","Muy tóxico para organismos acuáticos", true, "ic_entry_environment", null));
			frasesH.Add (new FraseH("410","Muy tóxico para organismos acuáticos, con efectos nocivos duraderos", true, "ic_entry_environment", null));
			frasesH.Add (new FraseH("411","Tóxico para los organismos acuáticos con efectos nocivos duraderos", true, "ic_entry_environment", null));
			frasesH.Add (new FraseH("412","Nocivo para los organismos acuáticos con efectos nocivos duraderos", true, null, null));
			frasesH.Add (new FraseH("413","Puede ser nocivo para los organismos acuáticos con efectos nocivos duraderos.", true, null, null));
			frasesH.Add (new FraseH("360D","Puede dañar al feto", true, "ic_entry_healthhazard", 4));
			frasesH.Add (new FraseH("360Fd","Puede perjudicar a la fertilidad. Se sospecha que daña al feto.", true, "ic_entry_healthhazard", 4));
			frasesH.Add (new FraseH("360Df","Puede dañar al feto. Se sospecha que perjudica a la fertilidad.", true, "ic_entry_healthhazard", 4));
			frasesH.Add (new FraseH("360FD","Puede perjudicar a la fertilidad. Puede dañar al feto.", true, "ic_entry_healthhazard", 4));
			frasesH.Add (new FraseH("361f","Se sospecha que perjudica a la fertilidad.", true, "ic_entry_healthhazard", 4));
			// Unlike its neighbours, "361D" has a null Nota, so it adds no note.
			frasesH.Add (new FraseH("361D","Se sospecha que daña al feto.", true, "ic_entry_healthhazard", null));
			frasesH.Add (new FraseH("361fd","Se sospecha que perjudica a la fertilidad. Se sospecha que daña al feto.", true, "ic_entry_healthhazard", 4));
			frasesH.Add (new FraseH("200","Explosivo inestable", false, "ic_entry_explodingbomb", 7));
			frasesH.Add (new FraseH("201","Explosivo: peligro de explosión en masa", false, "ic_entry_explodingbomb", 7));
			frasesH.Add (new FraseH("202","Explosivo: grave peligro de proyección", false, "ic_entry_explodingbomb", 7));
			frasesH.Add (new FraseH("203","Explosivo: peligro de incendio, de onda expansiva o de proyección", false, "ic_entry_explodingbomb", 7));
			frasesH.Add (new FraseH("204","Peligro de incendio o de proyección", false, "ic_entry_explodingbomb", 7));
			frasesH.Add (new FraseH("205","Peligro de explosión en masa en caso de incendio", false, "ic_entry_explodingbomb", 7));

			return frasesH;
		}

		/// <summary>
		/// A null or empty icon means any pictogram is accepted. With an icon, both the code and
		/// Pictograma must match exactly. Either path returns null when nothing matches, as with
		/// GetPhrase("999") or GetPhrase("220", "ic_entry_corrosion").
		/// </summary>
		public static FraseH GetPhrase(string code, string icon = null)
		{
			if (String.IsNullOrEmpty (icon)) 
			{
				// FirstOrDefault stops at the first match in list order, so later duplicates of a
				// code can only be reached by naming their icon.
				return GetFrasesH ().Where (a => a.Codigo == code).FirstOrDefault ();
			}
			
			return GetFrasesH ().Where (a => a.Codigo == code && a.Pictograma == icon).FirstOrDefault ();

		}

		#endregion
	}
}
