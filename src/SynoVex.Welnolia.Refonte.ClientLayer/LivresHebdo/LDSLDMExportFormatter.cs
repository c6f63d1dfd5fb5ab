/*
 * Turns a grouping tree into the sequence of calls an ILDSLDMExport expects. Each Dewey grouping
 * is bracketed by start and end calls around its children. Each record gets, in fixed order, a
 * running number, authors, a title block, notes, an abstract with audiences, prices and an ISBN.
 * The punctuation between ISBD pieces travels through two flags, writeDot and writeDash, passed by
 * reference from one generator call to the next. GenerateNotes is public and static and builds the
 * notes string without any writer.
 */
using SynoVex.Welnolia.Refonte.ClientLayer.Enregistrement;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.Shared.Extensions;
using SynoVex.Welnolia.Refonte.Shared.Extensions.Titre;
using SynoVex.Welnolia.Refonte.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SynoVex.Welnolia.Refonte.DataContracts.Indexation;
using ResumeNotesData = SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement.ResumeNotesData;
using SynoVex.Welnolia.Refonte.Shared.Factories;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using static SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement.DescriptionPhysiqueData;

namespace SynoVex.Welnolia.Refonte.ClientLayer.LivresHebdo
{
	public class LDSLDMExportFormatter : GroupingBaseVisitor
	{
		private readonly ILDSLDMExport m_Writer;
		/// <summary>
		/// Counts records over the whole visit and is never reset, so numbering continues across
		/// Dewey groupings.
		/// </summary>
		private int m_Index;

		public LDSLDMExportFormatter(ILDSLDMExport writer)
		{
			m_Writer = writer;
		}

		public override void Visit(DeweyLHGrouping deweyLHGrouping)
		{
			m_Writer.StartOutputDewey(deweyLHGrouping.DeweyLHCode, deweyLHGrouping.DeweyLHLibelle);
			base.Visit(deweyLHGrouping);
			m_Writer.EndOutputDewey();
		}

		/// <summary>
		/// A record has been encountered, extract datas for the generator and start output.
		/// </summary>
		protected override void Visit(EnregistrementISBDData enregistrement)
		{
			// Incremented before use, so the first record is 00001. The same number goes to the
			// ISBDGenerator and, zero-padded to five digits, into num.
			m_Index++;
			var generator = new ISBDGenerator(enregistrement, m_Index);
			m_Writer.OutputStartRecord(generator, string.Format("{0:00000}", m_Index));

			//physauthors
			var physauthors = new StringBuilder();
			// Only privileged physical-person authors are listed, and a null Privilege counts as
			// not privileged. Names are joined by commas, so two authors give "A, B".
			foreach (var v in enregistrement.Auteurs.Where(v => v.IdCategorie == Constants.Auteur.Categorie.IdPersonnePhysique && v.Privilege != null && v.Privilege.Value))
			{
				if (physauthors.Length > 0)
				{
					physauthors.Append(", ");
				}
				physauthors.Append(v.FormeAutorite);
			}

			if (physauthors.Length > 0)
			{
				m_Writer.OutputPhysAuthors(physauthors.ToString());
			}

			//autres auteurs
			physauthors.Length = 0;
			// The builder, cleared just before, is reused for privileged authors who are not
			// physical persons, followed by the flagged title-form links. Together they form one
			// moralauthors value, written only if non-empty.
			foreach (var v in enregistrement.Auteurs.Where(v => v.IdCategorie != Constants.Auteur.Categorie.IdPersonnePhysique && v.Privilege != null && v.Privilege.Value))
			{
				if (physauthors.Length > 0)
				{
					physauthors.Append(", ");
				}
				physauthors.Append(v.FormeAutorite);
			}

			//moralauthors / collectivites
			foreach (var ltf in enregistrement.LiaisonTitreFormeList.Where(ltf => ltf.Item1))
			{
				if (physauthors.Length > 0)
				{
					physauthors.Append(", ");
				}
				physauthors.Append(ltf.Item2.Libelle);
			}
			if (physauthors.Length > 0)
			{
				m_Writer.OutputMoralAuthors(physauthors.ToString());
			}

			//Title
			m_Writer.OutputStartTitle();

			// The titraille is built knowing whether any privileged physical-person author exists;
			// GetValueOrDefault makes a null Privilege count as false.
			var titraille = LivresHebdoTitrailleFactory.New(enregistrement.TitrailleDetails, enregistrement.Auteurs.Any(item => item.IdCategorie == Constants.Auteur.Categorie.IdPersonnePhysique && item.Privilege.GetValueOrDefault()));

			var titleMain = titraille.TitleMain;
			var titleInfo = titraille.TitleInfo;

			m_Writer.OutputTitleMain(titleMain);
			m_Writer.OutputStartTitleInfo();
			m_Writer.OutputTitleInfo(titleInfo);

			// The punctuation chain starts with a dot only if titleInfo does not already end with
			// a period. Each generator call updates both flags for the next call.
			var writeDot = !ISBDGenerator.HasTerminatingPeriod(titleInfo);
			var writeDash = true;
			m_Writer.OutputMentionsEdition(generator.GenerateMentionsEdition(ref writeDot, ref writeDash));
			// Marques are streamed through callbacks instead of being returned, so italic switches
			// can be interleaved with the text.
			generator.GenerateMarques(ref writeDot, ref writeDash, true, m_Writer.OutputMarque, m_Writer.SwitchMarqueItalic);
			var collation = generator.GenerateCollation(ref writeDot, ref writeDash);
			m_Writer.OutputCollation(collation);
			// After collation, the dot flag is recomputed from the collation text itself, and a
			// dash is forced before zone 6.
			writeDot = collation.EndsWith(".") ? false : true;
			writeDash = true;
			m_Writer.OutputElementsContenusAndZone6(generator.GenerateElementsContenusAndZone6(ref writeDot, ref writeDash));
			m_Writer.OutputEndTitleInfo();
			m_Writer.OutputEndTitle();

			writeDot = false;
			writeDash = false;
			// The notes go into the publisher element only when they are non-empty.
			var sbGenerateNotes = GenerateNotes(enregistrement).ToString();
			if (!string.IsNullOrEmpty(sbGenerateNotes))
			{
				m_Writer.OutputPublisher(sbGenerateNotes);
			}
			m_Writer.OutputStartAbstract();
			// Trimming the end of the abstract lets the period check below see its real last
			// character.
			var resume = enregistrement.Resume == null ? string.Empty : enregistrement.Resume.TrimEnd();
			LHExportUtils.WriteItalicizedString(resume, m_Writer.OutputAbstractPart);
			// Every audience except the one with code PS0400 is appended. A period goes first only
			// if the abstract is non-empty and does not end with one: "Un roman" gets ". " before
			// the label, while an empty abstract gets just a space.
			foreach (var publicId in enregistrement.Public)
			{
				var thePublic = ClientLayer.InstanceData.Instance.Indexation.GetPublic(publicId);
				if (thePublic.Code == "PS0400") continue;
				var prefix = string.Empty;
				if (resume.Length > 0 && resume[resume.Length - 1] != '.')
				{
					prefix = ".";
				}
				prefix += " ";
				m_Writer.OutputPublic(prefix, thePublic.Libelle);
			}
			m_Writer.OutputEndAbstract();

			// The writer only buffers the prices; they are written when the record ends.
			m_Writer.OutputPrix(generator.GenerateReliurePrixDeVente());
			m_Writer.OutputPrixDeLancement(generator.GeneratePrixDeLancement());
			// Only the first ISBN-13 of type n is exported, prefixed with "ISBN ". If there is
			// none, no isbn element is written.
			var isbn = enregistrement.Isbn13s.FirstOrDefault(isbn13 => isbn13.Type == "n");
			if (isbn != null)
				m_Writer.OutputISBN(string.Format("ISBN {0}", isbn.Value));

			m_Writer.OutputEndRecord(generator);
		}

		/// <summary>
		/// "Mini Titrailles"
		/// </summary>
		private static void AppendNoteForType(StringBuilder sb, IList<ResumeNotesData.NoteData> notes, TypeNote typeNote, ref bool writeDot, ref bool writeDash, string generatedContent, string generatedContentPrefix, string manualContentPrefix)
		{
			// Only the first note of the requested type is used.
			var note = notes.Where(note_ => note_.TypeNote == typeNote).Select(note_ => note_.Note).FirstOrDefault();

			// Without generated content, the manual note stands alone. With neither, nothing is
			// appended and both flags keep their values.
			if (string.IsNullOrWhiteSpace(generatedContent))
			{
				if (string.IsNullOrWhiteSpace(note))
				{
					return;
				}

				if (writeDot)
				{
					sb.Append('.');
				}
				if (writeDash)
				{
					sb.Append(" - ");
				}
				sb.Append(manualContentPrefix).Append(note.Trim());
			}
			else
			{
				if (writeDot)
				{
					sb.Append('.');
				}
				if (writeDash)
				{
					sb.Append(" - ");
				}
				sb.Append(generatedContentPrefix).Append(generatedContent.Trim());

				// When both exist, the manual note follows the generated text as a new sentence,
				// with a period added unless the generated text already ends with one.
				if (string.IsNullOrWhiteSpace(note) == false)
				{
					if (sb[sb.Length - 1] != '.')
					{
						sb.Append('.');
					}
					sb.Append(' ').Append(manualContentPrefix).Append(note.Trim());
				}
			}

			// After any append, the next note needs a dot unless this one ended with a period, and
			// it always needs a dash. For example, appending "Comprend : x" leaves writeDot true,
			// so the next note begins ". - ".
			writeDot = sb[sb.Length - 1] != '.';
			writeDash = true;
		}

		/// <summary>
		/// Returns the normalised cover title only for a book physical-description profile that has
		/// one. Otherwise it returns null, and AppendNoteForType then falls back to the manual
		/// note.
		/// </summary>
		private static string GetZone7_2GeneratedContent(EnregistrementISBDData enregistrementISBDData)
		{
			string generatedContent = null;

			if (enregistrementISBDData.DescriptionPhysiqueData != null)
			{
				var physiqueLivres = enregistrementISBDData.DescriptionPhysiqueData.Profil as PDD_PhysiqueLivres;

				if (physiqueLivres != null)
				{
					if (physiqueLivres.TitreCouverture != null)
					{
						generatedContent = physiqueLivres.TitreCouverture.TitreNorme();
					}
				}
			}

			return generatedContent;
		}

		/// <summary>
		/// Builds the zone 7.4 contents text, preferring title contents over element contents. A
		/// list of five items is cut to three and ", etc." is appended; with neither list it
		/// returns null.
		/// </summary>
		private static string GetZone7_4MiniGeneratedContent(TitrailleDetails titrailleDetails)
		{
			var titrailleDetailsConcat = TitrailleFactory.GenerateTitrailleDetailsZone7_4(titrailleDetails);

			// If there are more than 3 titles, we keep only the first 3 and an "etc." is added later in this procedure
			var etc = false;
			string generatedContent = null;

			if (titrailleDetailsConcat.TitreContenuList != null)
			{
				etc = titrailleDetailsConcat.TitreContenuList.Count > 3;
				if (etc)
				{
					titrailleDetailsConcat.TitreContenuList = titrailleDetailsConcat.TitreContenuList.Take(3).ToList();
				}
			}
			else if (titrailleDetailsConcat.ElementContenuList != null)
			{
				etc = titrailleDetailsConcat.ElementContenuList.Count > 3;
				if (etc)
				{
					titrailleDetailsConcat.ElementContenuList = titrailleDetailsConcat.ElementContenuList.Take(3).ToList();
				}
			}
			else if (titrailleDetailsConcat.TitreContenuList == null && titrailleDetailsConcat.ElementContenuList == null)
			{
				titrailleDetailsConcat = null;
			}

			if (titrailleDetailsConcat != null)
			{
				generatedContent = StringTitrailleFactory.GenerateZone7_4(titrailleDetailsConcat);
				if (etc)
				{
					generatedContent += ", etc.";
				}
			}

			return generatedContent;
		}

		/// <summary>
		/// Walks the note types in the order of the instance's TypeNote list, so output order
		/// follows that list, not the record's notes. With typeNoteSet given, only those types are
		/// considered; without it, COM is skipped.
		/// </summary>
		public static string GenerateNotes(EnregistrementISBDData enregistrementISBDData, ISet<TypeNote> typeNoteSet = null)
		{
			IList<ResumeNotesData.NoteData> notes = enregistrementISBDData.Notes;

			// Helpers for handling the preferable "," and "-" leading characters
			// Not important; this is a way to map the sequence of notes with a format such as this:
			//
			//		Comprend : (...) - Le titre de la couverture : (...). Le titre intérieur : (...). Le titre du dos : (...)
			//
			// Specifically: ", ", " - " and "."
			var writeDot = false;
			var writeDash = false;

			var sb = new StringBuilder(128);

			foreach (var typeNote in ClientLayer.InstanceData.Instance.Enregistrement.TypeNote.List)
			{
				// Custom rules
				if (typeNoteSet != null && !typeNoteSet.Contains(typeNote.Id))
					continue;

				if (typeNoteSet == null && typeNote.Id == TypeNote.COM)
					continue;

				string generatedContent = null;
				string generatedContentPrefix = null;
				string manualContentPrefix = null;

				switch (typeNote.Id)
				{
					case TypeNote.CON:
						generatedContentPrefix = "Comprend : ";
						break;

					case TypeNote.TIT:
						generatedContent = GetZone7_2GeneratedContent(enregistrementISBDData);
						manualContentPrefix = "Titre de couv. : ";
						break;
						
					case TypeNote.DEP:
						generatedContent = GetZone7_4MiniGeneratedContent(enregistrementISBDData.TitrailleDetails);
						break;
										
					case TypeNote.ADR: // Note externe Z7
						generatedContent = enregistrementISBDData.ISBDZone7_10;
						break;
						
					case TypeNote.CAR:

						// CAR is dropped when the record has CF1 or CF2 notes; continue skips the
						// append for this type entirely.
						if (notes.Any((nd) => nd.TypeNote == TypeNote.CF1 || nd.TypeNote == TypeNote.CF2))
							// Now that we have split, we don't need the "header" note
							continue;

						break;

					case TypeNote.CF1:
						generatedContentPrefix = "Configuration requise : ";
						break;

					case TypeNote.CF2:
						generatedContentPrefix = "Autre configuration requise : ";
						break;
				}

				// Every type goes through the shared flags, so each note's leading punctuation
				// depends on what earlier types produced.
				AppendNoteForType(sb, notes, typeNote.Id, ref writeDot, ref writeDash, generatedContent, manualContentPrefix, generatedContentPrefix);
			}

			// Returns an empty string when no note type produced output.
			return sb.ToString();
		}
	} //LDSLDMExportFormatter
}
