/*
 * Provides helpers for the Livres Hebdo export: a text writer for each export encoding, the index
 * letter of a string, date format patterns, a collection check on series, splitting of a titraille
 * into title and mentions, and output of text with italic spans. The helpers share no state. The
 * only call between them is in the ISBD overload of BreakupTitraille, which renders the record's
 * zone 1 to a string and hands it to the string overload.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.Extensions;
using SynoVex.Welnolia.Refonte.Shared.Extensions.Titre;
using SynoVex.Welnolia.Refonte.Shared.Factories;
using SynoVex.Utility;
using SynoVex.Utility.Extensions;

namespace SynoVex.Welnolia.Refonte.ClientLayer.LivresHebdo
{
	static class LHExportUtils
	{
		/// <summary>
		/// Both markers are the same text, so "$$" marks alternate: the first one opens a span and
		/// the next one closes it.
		/// </summary>
		private const string s_StartItalicsTag = "$$";
		private const string s_EndItalicsTag = "$$";

		/// <summary>
		/// UTF8 uses StreamWriter's default encoding, Mac uses the legacy "macintosh" code page
		/// with CR line endings, and ANSI uses code page 1252; any other enum value throws.
		/// </summary>
		public static TextWriter GetTextWriter(Stream stream, ExportMode.Encoding encoding)
		{
			switch (encoding)
			{
				case ExportMode.Encoding.UTF8:
					return new StreamWriter(stream);

				case ExportMode.Encoding.Mac:
					return new StreamWriter(stream, Encoding.GetEncoding("macintosh")) { NewLine = "\r" };

				case ExportMode.Encoding.UTF16:
					return new StreamWriter(stream, Encoding.Unicode);

				case ExportMode.Encoding.ANSI:
					return new StreamWriter(stream, Encoding.GetEncoding(1252));

				default:
					throw new NotImplementedException($"Export encoding {encoding} not implemented");
			}
		}

		/// <summary>
		/// The string is normalized for French comparison before its first character is taken, so
		/// the letter matches how the string sorts.
		/// </summary>
		public static char? GetIndexLetter(string s)
		{
			if (string.IsNullOrEmpty(s))
				return null;
			return GetIndexLetterFromNormalizedString(FrenchCulture.NormalizeCompareString(s));
		}

		public static char? GetIndexLetterFromNormalizedString(string s)
		{
			if (string.IsNullOrEmpty(s))
				return null;
			// FormKD splits an accented character into a base letter and a combining mark, so [0]
			// keeps the base: "élan" gives 'e', then 'E'.
			return char.ToUpper(s.Substring(0, 1).Normalize(NormalizationForm.FormKD)[0], FrenchCulture.CultureInfo);
		}

		/// <summary>
		/// Returns a .NET custom date pattern, where MMMM is the full month name and dd is the
		/// two-digit day.
		/// </summary>
		public static string DateFormatString(ExportMode.Date dateDisplay)
		{
			switch (dateDisplay)
			{
				case ExportMode.Date.DayMonth:
					return "dd MMMM";

				case ExportMode.Date.Month:
					return "MMMM";

				case ExportMode.Date.Day:
					return "dd";

				default:
					throw new NotImplementedException($"Date display mode {dateDisplay} not implemented");
			}
		}

		public static bool IsCollection(this EnregistrementSerieData serie)
		{
			return serie.Serie.IdCategorie == Constants.Serie.Categorie.IdCollection;
		}

		/// <summary>
		/// Cut titraille in (at most) two pieces.
		/// </summary>
		public static void BreakupTitraille(string titrailleNative, out string titre, out string mentions)
		{
			titre = string.Empty;
			mentions = string.Empty;

			if (!string.IsNullOrEmpty(titrailleNative))
			{
				// Only the last " / " is used, and a separator at index 0 is ignored because of
				// the > 0 test. Null or empty input leaves both outputs empty.
				int posMentions = titrailleNative.LastIndexOf(" / ");
				if (posMentions > 0)
				{
					mentions = titrailleNative.Substring(posMentions + " / ".Length);
					titre = titrailleNative.Substring(0, posMentions);

					// if any mention was stripped below, we may still find a " / "
					// but it should be linked to the mention of an independent title grouping
					posMentions = titre.LastIndexOf(" / ");
					if (posMentions > 0)
					{
						var independent = titre.Substring(posMentions + " / ".Length);
						titre = titre.Substring(0, posMentions);
						var posContenu = independent.LastIndexOf(". ");
						if (posContenu > 0)
						{
							titre = titre + independent.Substring(posContenu);
						}
					}
				}
				else
				{
					titre = titrailleNative;
				}
			}
		}

		/// <summary>
		/// Cut the Titraille in two pieces (usually title/author and mentions.)
		/// </summary>
		/// <param name="enregistrement">enregistrement</param>
		/// <param name="titre">First part of the Titraille</param>
		/// <param name="mentions">Second part of the Titraille</param>
		/// <param name="addDependant">If true, will add the dependant title</param>
		public static void BreakupTitraille(EnregistrementISBDData enregistrement, out string titre, out string mentions, bool addDependant)
		{
			TitrailleDetailsZone1 titrailleDetailsZone1 = TitrailleFactory.GenerateTitrailleDetailsZone1(enregistrement.TitrailleDetails);

			BreakupTitraille(StringTitrailleFactory.GenerateTitraille(titrailleDetailsZone1), out titre, out mentions);

			if (addDependant)
			{
				StringBuilder sb = new StringBuilder();
				if (!titrailleDetailsZone1.UseTitreEnsembleAsTitre && enregistrement.Series != null)
				{
					// Only the first series with the multi-volume category is used, for example
					// series "Histoire" with part "2" turns the title "Tome" into "Histoire. 2,
					// Tome".
					EnregistrementSerieData collection = enregistrement.Series.FirstOrDefault(item => item.Serie.IdCategorie == Constants.Serie.Categorie.IdPublicationPlusieursVolumes);
					if (null != collection)
					{
						sb.AppendFormat("{0}. ", collection.Serie.GetSimpleTitle(false));

						var serieNumeroPartie = collection.GetNumeroPartie(0);
						if (serieNumeroPartie != null)
						{
							sb.AppendFormat("{0}, ", serieNumeroPartie);
						}
					}
				}
				sb.Append(titre);
				titre = sb.ToString();
			}
		}

		/// <summary>
		/// Each text piece goes to the callback with true when it is italic. "a $$b$$ c" gives ("a
		/// ", false), ("b", true), (" c", false), and empty pieces are skipped.
		/// </summary>
		public static void WriteItalicizedString(string s, Action<string, bool> write)
		{
			if (string.IsNullOrEmpty(s))
				return;

			int pos = 0;
			while (pos < s.Length)
			{
				int startTagPos = s.IndexOf(s_StartItalicsTag, pos);
				if (startTagPos < 0)
					break;
				int endTagPos = s.IndexOf(s_EndItalicsTag, startTagPos + s_StartItalicsTag.Length);
				// With no closing marker, the loop stops and the rest of the string, opening
				// marker included, is written as plain text.
				if (endTagPos < 0)
					break;

				if (pos < startTagPos)
					write(s.Substring(pos, startTagPos - pos), false);

				int italicStart = startTagPos + s_StartItalicsTag.Length;
				if (italicStart < endTagPos)
					write(s.Substring(italicStart, endTagPos - italicStart), true);

				pos = endTagPos + s_EndItalicsTag.Length;
			}
			if (pos < s.Length)
				write(s.Substring(pos), false);
		}
	}
}
