/*
 * Renders one catalogue record as flow-document markup through FlowDocumentXmlBuilder. The output
 * has a preamble of identifier, authors, title, edition mentions and marques, then a collation
 * chosen by the physical description profile, then notes and ISBN/EAN numbers, and finally a
 * postamble of prices, formats, accessibility, indexing and management fields. ISBD punctuation
 * passes from section to section in two ref flags, writeDot and writeDash: a section that writes
 * text first flushes the pending "." and " - ", then raises the flags for the next section.
 * Generate runs GenerateBeginDocument, GenerateBodyDocument and GenerateEndDocument in that order,
 * and the body dispatches on the profile type to one Generate overload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Matiere;
using static SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement.DescriptionPhysiqueData;
using SynoVex.Welnolia.Refonte.DataContracts.Utilisateur;
using SynoVex.Welnolia.Refonte.Shared.Extensions.Titre;
using SynoVex.Welnolia.Refonte.Shared.Factories;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using FrenchCulture = SynoVex.Welnolia.Refonte.Shared.FrenchCulture;
using PackageTuple = System.ValueTuple<string, string>;

namespace SynoVex.Welnolia.Refonte.ClientLayer.Enregistrement
{
    /// <summary>
    /// One instance renders one record. m_LastNonemptyNoteString is set by the first note of a body
    /// and is cleared only inside GenerateAllNotes for multi-format files, so it carries over if
    /// the same instance renders its body a second time.
    /// </summary>
    public class ISBDGenerator
    {
        /// <summary>
        /// The record every section reads from; nothing in the class replaces it after
        /// construction.
        /// </summary>
        private readonly EnregistrementISBDData m_ISBDData;
        /// <summary>
        /// Only GenerateRelectureDonneesDeGestion reads it, both for the anchor name and for the
        /// printed, zero-padded index.
        /// </summary>
        private readonly int m_SequenceNumber;
        /// <summary>
        /// Starts null. WriteNoteString fills it with the first note it writes, and
        /// GenerateAllNotes sets it back to null at one point.
        /// </summary>
        private string m_LastNonemptyNoteString;

        /// <summary>
        /// A number wider than five digits is printed in full, because a custom "00000" pattern
        /// only pads: 7 gives 00007 and 123456 stays 123456.
        /// </summary>
        public const string       LH_IndexStringFormat = @"{0:00000}";

        /// <summary>
        /// Shared by GetIndexAnchorUri and by the anchor written in
        /// GenerateRelectureDonneesDeGestion, so link targets and anchor names stay in step;
        /// changing it changes both.
        /// </summary>
        private   const String     IndexAnchorName   = @"N{0}";

        /// <summary>
        /// XML namespace prefix handed to IncludeAssemblyReference when GenerateBeginDocument is
        /// asked to inject the command namespace.
        /// </summary>
        private const string m_CommandPrefix = "s";

        /// <summary>
        /// Static, so a single command object is shared by every instance through the OpenFiche
        /// property, with ISBDGenerator as its owner type.
        /// </summary>
        private static readonly RoutedUICommand m_OpenFiche = new RoutedUICommand("Ouvrir la fiche de l'enregistrement", "OpenFiche", typeof(ISBDGenerator));

        /// <summary>
        /// Both values are stored as given; nothing is rendered until one of the Generate methods
        /// runs.
        /// </summary>
        public ISBDGenerator(EnregistrementISBDData isbdData, int sequenceNumber)
        {
            m_ISBDData = isbdData;
            m_SequenceNumber = sequenceNumber;
        }

        /// <summary>
        /// Defaults the sequence number to 1, so an index anchor N1 is written.
        /// </summary>
        public ISBDGenerator(EnregistrementISBDData isbdData) : this(isbdData, 1)
        {
        }

        public EnregistrementISBDData ISBDData
        {
            get { return m_ISBDData; }
        }

        /// <summary>
        /// This overwrites each author's authority form in place with the LH normalised form. Every
        /// generator later built on the same data sees the change.
        /// </summary>
        public static void UseFormeLH(IEnumerable<EnregistrementISBDData> list)
        {
            foreach (var isbdData in list)
            {
                foreach (var la in isbdData.Auteurs)
                {
                    // The assignment is unconditional, so an author whose LH form is null or empty
                    // ends up with that value as its authority form.
                    la.FormeAutorite = la.FormeNormeeLH;
                }
            }
        }

        /// <summary>
        /// Writes the marque zone and the first edition year through writer. A null or empty
        /// Marques list writes nothing and leaves both flags untouched. Otherwise, with
        /// includeLieuPublication true, both flags pending, marques A and B at place P, and year Y,
        /// the output is ". - P : A : B, Y", and both flags stay raised for the next zone.
        /// </summary>
        public void GenerateMarques(ref bool writeDot, ref bool writeDash, bool includeLieuPublication, Action<string> writer, Action<bool> marqueDelimiter = null)
        {
            if ((m_ISBDData.Marques != null) && (m_ISBDData.Marques.Count > 0))
            {
                var marqueDelimiterWritten = GenerateMarquesBeforeAnneeEdition(ref writeDot, ref writeDash, includeLieuPublication, writer, marqueDelimiter);
                var annéeÉditionWritten = false;
                // Only the first edition year found across all EANs and markets is written. When
                // an EAN has no year, the dot and dash flags are raised so the next section is
                // still separated.
                foreach (var isbd in m_ISBDData.Eans)
                {
                    foreach (var edition in isbd.Marches)
                    {
                        if (edition.AnneeEdition.HasValue)
                        {
                            // The year is appended with ", " straight after the last marque and
                            // does not consume the flags. GenerateMarquesBeforeAnneeEdition has
                            // already raised them, since Marques is non-empty here.
                            writer($", {edition.AnneeEdition}");
                            annéeÉditionWritten = true;
                            break;
                        }
                    }

                    if (annéeÉditionWritten)
                    {
                        break;
                    }

                    writeDot = writeDash = true;
                }

                if ((marqueDelimiterWritten) && (marqueDelimiter != null))
                {
                    // If the last item written was a marque, the delimiter callback is told to
                    // close it. Callers use it to wrap each marque.
                    marqueDelimiter(marqueDelimiterWritten = false);
                }
            }
        }

        /// <summary>
        /// Flushes the pending separators, then writes places and marques. It returns true when the
        /// delimiter callback was last given true and still needs its closing false. Both flags end
        /// raised whenever at least one place or marque was written.
        /// </summary>
        private bool GenerateMarquesBeforeAnneeEdition(
            ref bool writeDot, 
            ref bool writeDash, 
            bool includeLieuPublication, 
            Action<string> writer, 
            Action<bool> marqueDelimiter)
        {
            if (writeDot)
            {
                writer(".");
            }
            if (writeDash)
            {
                writer(" - ");
            }
            // The pending separators are used up here, before the first place or marque. An empty
            // Marques list is still consumed by these separators.
            writeDash = writeDot = false;
            // Tracks an open bracket from marqueDelimiter. Each place, " ; " and " : " below is
            // preceded by a close whenever one is open.
            var marqueDelimiterWritten = false;
            if (includeLieuPublication)
            {
                // Places are kept in first-seen order. Each distinct place is written once,
                // followed by all of its marques joined with " : ".
                var lieuxDePublications = m_ISBDData.Marques.Select(marque => marque.LieuDePublication).Distinct();
                // False until the first place is written. Later places are preceded by " ; ", so
                // places X and Y with marques A and B give "X : A ; Y : B".
                var lieuxÉcrits = false;
                foreach (var lieuDePublication in lieuxDePublications)
                {
                    if ((marqueDelimiterWritten) && (marqueDelimiter != null))
                    {
                        marqueDelimiter(marqueDelimiterWritten = false);
                    }
                    if (lieuxÉcrits)
                    {
                        writer(" ; ");
                    }
                    else
                    {
                        lieuxÉcrits = true;
                    }
                    // Each distinct place is written even when null or empty. In the string
                    // overload, StringBuilder.Append of a null string appends nothing, which
                    // leaves just the marques.
                    writer(lieuDePublication);
                    // When a place is null or empty, its first marque follows directly with no
                    // leading " : ".
                    var afterFirstMarque = !string.IsNullOrEmpty(lieuDePublication);
                    // Grouping uses ordinal string equality, the same rule Distinct applied above.
                    // Places that differ only in case or spacing therefore form separate groups,
                    // and a null place collects every marque whose place is null.
                    foreach (var marque in m_ISBDData.Marques.Where(marque => marque.LieuDePublication == lieuDePublication))
                    {
                        if ((marqueDelimiterWritten) && (marqueDelimiter != null))
                        {
                            marqueDelimiter(marqueDelimiterWritten = false);
                        }
                        if (afterFirstMarque)
                        {
                            writer(" : ");
                        }
                        else
                        {
                            afterFirstMarque = true;
                        }
                        // The callback receives true just before each marque is written and false
                        // before the next separator, so it can bracket the marque text alone.
                        if (marqueDelimiter != null)
                        {
                            marqueDelimiter(marqueDelimiterWritten = true);
                        }
                        writer(marque.FormeNormee);
                    }
                    writeDash = writeDot = true;
                }
            }
            else
            {
                // Here places are ignored, and marques are joined with " ; " in list order with
                // duplicates kept, so A and B give "A ; B". firstMarque becomes true once a marque
                // has been written.
                var firstMarque = false;
                foreach (var marque in m_ISBDData.Marques)
                {
                    if ((marqueDelimiterWritten) && (marqueDelimiter != null))
                    {
                        marqueDelimiter(marqueDelimiterWritten = false);
                    }
                    if (firstMarque)
                    {
                        writer(" ; ");
                    }
                    else
                    {
                        firstMarque = true;
                    }
                    if (marqueDelimiter != null)
                        {
                            marqueDelimiter(marqueDelimiterWritten = true);
                        }
                    writer(marque.FormeNormee);
                    writeDash = writeDot = true;
                }
            }

            // True only when the callback was given true for the last marque; with no callback
            // this is always false.
            return marqueDelimiterWritten;
        }

        /// <summary>
        /// Collects the output in a string. No delimiter callback is passed, so the marques come
        /// out as plain text.
        /// </summary>
        public string GenerateMarques(ref bool writeDot, ref bool writeDash, bool includeLieuPublication = true)
        {
            var sb = new StringBuilder();
            GenerateMarques(ref writeDot, ref writeDash, includeLieuPublication, s => sb.Append(s));
            return sb.ToString();
        }

        /// <summary>
        /// Used throughout to decide whether a zone still needs its own "." before " - ", so text
        /// that already ends with an abbreviation period does not get a second one.
        /// </summary>
        public static bool HasTerminatingPeriod(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return false;
            }
            var ix = s.Length;
            // The scan runs backward over trailing whitespace. "Éd. rev. " gives true, "Tome 2"
            // gives false, and an all-whitespace string gives false.
            while (ix-- > 0)
            {
                if (s[ix] == '.')
                {
                    return true;
                }
                if (!char.IsWhiteSpace(s[ix]))
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the edition mentions joined with ", " after flushing the pending separators, or
        /// an empty string with the flags untouched when there are none. writeDot afterwards
        /// follows the last mention only: mentions "A" and "B." give "A, B." with writeDot false
        /// and writeDash true.
        /// </summary>
        public string GenerateMentionsEdition(ref bool writeDot, ref bool writeDash)
        {
            var sb = new StringBuilder();
            if ((m_ISBDData.MentionsEditions != null) && (m_ISBDData.MentionsEditions.Count > 0))
            {
                if (writeDot)
                {
                    sb.Append(".");
                }
                if (writeDash)
                {
                    sb.Append(" - ");
                }
                writeDash = writeDot = false;
                var afterFirstMention = false;
                foreach (var mention in m_ISBDData.MentionsEditions)
                {
                    if (afterFirstMention)
                    {
                        sb.Append(", ");
                    }
                    else
                    {
                        afterFirstMention = true;
                    }
                    sb.Append(mention);
                    writeDot = !HasTerminatingPeriod(mention);
                    writeDash = true;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Read only by GenerateCommonPreamblePart1. When true, the identifier paragraph gets a
        /// thickness of "0 1 0 0", which in WPF's left-top-right-bottom order is a one-unit black
        /// line on top.
        /// </summary>
        public bool WriteTopSeparatorLine { private get; set; }

        /// <summary>
        /// Full preamble for profiles that write marques the standard way. It finishes with the
        /// flags flushed, so whatever follows, units or pagination, starts right after the "." and
        /// " - ".
        /// </summary>
        private void GenerateCommonPreamble(FlowDocumentXmlBuilder writer)
        {
            bool writeDot;
            bool writeDash;
            GenerateCommonPreamblePart1(writer, out writeDot, out writeDash);
            
            //Marques
            writer.WriteString(GenerateMarques(ref writeDot, ref writeDash));


            WriteDotDashIf(writer, ref writeDot, ref writeDash);
        }

        //Different than GenerateCommonPreamble, it doesn't write marque.
        //Needed when the marques are written differently (example: <lieuPublication> <marqueEditorialNormee> )
        //The dot and dash variables are out because needed for the rest of the generation (not calculated here anymore)
        private void GenerateCommonPreamblePart1(FlowDocumentXmlBuilder writer, out bool writeDot, out bool writeDash)
        {
            // This first paragraph holds only the identifier line and is closed before the title
            // paragraph opens, so the optional top border covers just that line.
            writer.WriteStartElement(FlowElement.Paragraph);
            if (WriteTopSeparatorLine)
            {
                writer.WriteAttributeString(FlowAttribute.BorderThickness, "0 1 0 0");
                writer.WriteAttributeString(FlowAttribute.BorderBrush, "Black");
            }

            writer.WriteString(m_ISBDData.NoCalipse);
            // The icon is a StaticResource reference by key, resolved from the resources available
            // where the markup is loaded.
            if (m_ISBDData.ContenuCoffret)
            {
                writer.WriteString(" ");
                writer.WriteStartElement(FlowElement.StaticResource);
                writer.WriteAttributeString(FlowAttribute.ResourceKey, "Icons.ContenuCoffret");
                writer.WriteEndElement();
            }
            if (m_ISBDData.PNB)
            {
                writer.WriteString(" (PNB)");
            }
            writer.WriteLineBreak();
            writer.WriteEndElement();

            // The first conventional title is shown here. The rest are listed with the ISBNs.
            if (m_ISBDData.LiaisonTitreFormeList.Count > 0)
            {
                //Titre Conventionnel (ZE004#1)
                writer.WriteStartElement(FlowElement.Paragraph);
                writer.WriteString("Titre conventionnel :");
                writer.WriteString(" ");
                writer.WriteString(m_ISBDData.LiaisonTitreFormeList[0].Item2.Libelle);
                writer.WriteLineBreak();
                writer.WriteEndElement();
            }

            // This paragraph stays open on return. Authors, title, mentions, marques, collation,
            // notes, ISBNs and the first postamble sections are all written into it.
            writer.WriteStartElement(FlowElement.Paragraph);

            //Auteurs
            var found = false;
            // Authors are written in list order and separated by two spaces. An empty list still
            // gets the line break below, which leaves a blank line.
            foreach (var auteur in m_ISBDData.Auteurs)
            {
                if (found)
                {
                    writer.WriteString("  ");
                }
                else
                {
                    found = true;
                }
                // Privileged authors get an asterisk and no contribution role. Code 1 prints the
                // name alone.
                if (auteur.Privilege.HasValue)
                {
                    if (auteur.Privilege.Value)
                    {
                        writer.WriteString("{0}* ", auteur.FormeAutorite);
                        continue;
                    }
                }
                //(RG6)
                if (auteur.IdCodeContribution == Constants.Auteur.CodeContribution.IdAuteur)
                {
                    writer.WriteString(auteur.FormeAutorite);
                }
                else
                {
                    writer.WriteString("{0}. {1}", auteur.FormeAutorite, ClientLayer.InstanceData.Instance.Auteur.CodeContribution.GetAbbrev(auteur.IdCodeContribution));
                }
            }

            writer.WriteLineBreak();

            //Titraille + Mentions
            string contenuCrochets = null;
            if (m_ISBDData.DescriptionPhysiqueData != null) {
                // The category's ISBD label is passed in brackets into the title block.
                contenuCrochets = "[" + ClientLayer.InstanceData.Instance.DescriptionPhysique.AllCategorie[m_ISBDData.DescriptionPhysiqueData.IdCategorie].LibelleISBD + "]";
            }
            string titraille = StringTitrailleFactory.GenerateTitraille(m_ISBDData.TitrailleDetails, contenuCrochets);
            // The title sets the flags for the edition mentions. A title ending in "." leaves
            // writeDot false, so the next zone gets only " - ".
            writer.WriteString(titraille); writeDot = !HasTerminatingPeriod(titraille); writeDash = true;

            // Mentions go into the same paragraph. The flags leave this method through the out
            // parameters, so the caller decides how marques follow.
            writer.WriteString(GenerateMentionsEdition(ref writeDot, ref writeDash));
        }

        /// <summary>
        /// Public flush helper. It writes whatever separators are pending and clears both flags, so
        /// a second call in a row writes nothing.
        /// </summary>
        public void WriteDotDashIf(FlowDocumentXmlBuilder writer, ref bool writeDot, ref bool writeDash) {
            if (writeDot)
            {
                writer.WriteString(".");
            }
            if (writeDash)
            {
                writer.WriteString(" - ");
            }
            writeDash = writeDot = false;
        }

        /// <summary>
        /// Builds the accompanying-material list and the zone 6 text. The elements are not preceded
        /// by the pending "." or " - ": elements "CD" and "livret" give " + CD, livret". Zone 6
        /// then flushes the flags, so with both raised, "S" gives ". - (S)". Both flags end raised
        /// whenever anything was written.
        /// </summary>
        public string GenerateElementsContenusAndZone6(ref bool writeDot, ref bool writeDash)
        {
            var sb = new StringBuilder();
            var firstElementContenu = true;
            var üuntElementÉcrit = false;
            foreach (var elementContenu in m_ISBDData.ElementsContenus)
            {
                if (firstElementContenu)
                {
                    sb.Append(" + ");
                }
                firstElementContenu = false;
                if (üuntElementÉcrit)
                {
                    sb.Append(", ");
                }
                else
                {
                    üuntElementÉcrit = true;
                }
                sb.Append(elementContenu);
                writeDot = writeDash = true;
            }
            if (!string.IsNullOrEmpty(m_ISBDData.ISBDZone6))
            {
                if (writeDot)
                {
                    sb.Append(".");
                }
                if (writeDash)
                {
                    sb.Append(" - ");
                }
                writeDash = writeDot = false;
                sb.AppendFormat("({0})", m_ISBDData.ISBDZone6);
                writeDot = writeDash = true;
            }
            return sb.ToString();
        }

        /// <summary>
        /// Always ends with a line break, even when nothing was written, so the notes start on
        /// their own line.
        /// </summary>
        private void GenerateElementsContenusAndZone6(FlowDocumentXmlBuilder writer, ref bool writeDot, ref bool writeDash)
        {
            writer.WriteString(GenerateElementsContenusAndZone6(ref writeDot, ref writeDash));
            writer.WriteLineBreak();
        }

        /// <summary>
        /// Blank or whitespace-only strings are dropped before the reference is set, so they
        /// neither print nor count as the first note.
        /// </summary>
        private void WriteNoteString(FlowDocumentXmlBuilder writer, string s)
        {
            if (string.IsNullOrWhiteSpace(s))
                return;
            // The first non-empty note sets the reference string and gets no separator. Later
            // notes get " - " or ". - " depending on whether that first note ends with a period.
            // The reference is not updated by later notes.
            if (m_LastNonemptyNoteString == null)
                m_LastNonemptyNoteString = s;
            else if (HasTerminatingPeriod(m_LastNonemptyNoteString))
                writer.WriteString(" - ");
            else
                writer.WriteString(". - ");
            writer.WriteString(s);
        }

        /// <summary>
        /// Produces at most one note per type, combining generated text with the first manual note.
        /// Each prefix applies only to its own part. With generatedContentPrefix "Titre de couv. :
        /// ", generated "T" and manual "M", the result is "Titre de couv. : T. M". With no
        /// generated text, only manualContentPrefix plus "M" is written. Both parts are trimmed
        /// first.
        /// </summary>
        private void GenerateNoteForType(FlowDocumentXmlBuilder writer, TypeNote typeNote, string generatedContent = null, string generatedContentPrefix = "", string manualContentPrefix = "")
        {
            // Only the first manual note of this type is used. Any further notes of the same
            // TypeNote are ignored.
            string manualContent = m_ISBDData.Notes.Where(note => (note.TypeNote == typeNote)).Select(note => note.Note).FirstOrDefault();
            string nonEmptyString;
            if (string.IsNullOrWhiteSpace(generatedContent))
            {
                if (string.IsNullOrWhiteSpace(manualContent)) return;
                nonEmptyString = manualContentPrefix + manualContent.Trim();
            }
            else
            {
                nonEmptyString = generatedContentPrefix + generatedContent.Trim();
                if (!string.IsNullOrWhiteSpace(manualContent))
                {
                    // By this point nonEmptyString is a trimmed, non-whitespace string, so it has
                    // at least one character. "Voir p. 3." gets a space before the manual text,
                    // and "Voir p. 3" gets ". ".
                    if (nonEmptyString[nonEmptyString.Length - 1] == '.')
                    {
                        nonEmptyString += " ";
                    }
                    else
                    {
                        nonEmptyString += ". ";
                    }
                    nonEmptyString += manualContentPrefix + manualContent.Trim();
                }
            }
            WriteNoteString(writer, nonEmptyString);
        }

        /// <summary>
        /// Writes the notes zone in a fixed type order as one sequence joined by WriteNoteString,
        /// and always ends with a line break. The optional arguments stay null unless a profile
        /// supplies them: the book profile passes titreCouverture, the digital profiles pass access
        /// mode and URL, and only the online profile passes liseuse.
        /// </summary>
        private void GenerateAllNotes(FlowDocumentXmlBuilder writer, string titreCouverture = null, string modeAcces = null, string adresseUrl = null, string liseuse = null)
        {
            GenerateNoteForType(writer, TypeNote.CON, null, "", "Comprend : ");

            // A null liseuse skips this note. An empty or blank one still writes "Configuration
            // requise : Navigateur Internet", just without the " ; " suffix.
            if (liseuse != null)
            {
                WriteNoteString(writer, "Configuration requise : Navigateur Internet" + (!string.IsNullOrWhiteSpace(liseuse) ? " ; " + liseuse : ""));
            }

            if ((m_ISBDData.DescriptionPhysiqueData != null) && (m_ISBDData.DescriptionPhysiqueData.IdCategorie == Constants.DescriptionPhysique.Categorie.IdFichierNumeriqueMultiformat))
            {
                GenerateNoteForType(writer, TypeNote.CF1, null, "", "Configuration requise : ");
                // Resetting the reference makes the next note start without a leading separator,
                // since the line break below begins a fresh line for category 60.
                m_LastNonemptyNoteString = null;
                writer.WriteLineBreak();
            }
            // An access mode takes precedence over a URL; the URL note appears only when the mode
            // is blank.
            if (!string.IsNullOrWhiteSpace(modeAcces))
            {
                WriteNoteString(writer, "Accès: " + modeAcces.Trim());
            }
            else if (!string.IsNullOrWhiteSpace(adresseUrl))
            {
                WriteNoteString(writer, "Accès: URL : " + adresseUrl.Trim());
            }
            // TIT combines the cover title, prefixed "Titre de couv. : ", with any manual TIT
            // note. A manual TIT note alone gets no prefix.
            GenerateNoteForType(writer, TypeNote.TIT, titreCouverture, "Titre de couv. : ");
            GenerateNoteForType(writer, TypeNote.ANN, null, "", "");
            // DEP takes its generated text from the title details via GenerateZone7_4, so a manual
            // DEP note is appended after that text rather than replacing it.
            GenerateNoteForType(writer, TypeNote.DEP, StringTitrailleFactory.GenerateZone7_4(m_ISBDData.TitrailleDetails), "");
            // LAN through EDI have no generated content and no prefixes, so each prints its first
            // manual note verbatim after trimming.
            GenerateNoteForType(writer, TypeNote.LAN);
            GenerateNoteForType(writer, TypeNote.COL);
            GenerateNoteForType(writer, TypeNote.COA);
            GenerateNoteForType(writer, TypeNote.THE);
            GenerateNoteForType(writer, TypeNote.EDI);
            // ADR uses the record's ISBDZone7_10 text as its generated content, with no prefix on
            // either part.
            GenerateNoteForType(writer, TypeNote.ADR, m_ISBDData.ISBDZone7_10);

            // CAR is suppressed as soon as any CF1 or CF2 note exists in the data, whatever the
            // category.
            if (m_ISBDData.Notes.All(nd => (nd.TypeNote != TypeNote.CF1) && (nd.TypeNote != TypeNote.CF2)))
            {
                GenerateNoteForType(writer, TypeNote.CAR, null, "", "");
            }

            // This test is the complement of the earlier category test, so CF1 is written exactly
            // once: early for multi-format files and here for everything else. CF2 appears only
            // here.
            if ((m_ISBDData.DescriptionPhysiqueData == null) || (m_ISBDData.DescriptionPhysiqueData.IdCategorie != Constants.DescriptionPhysique.Categorie.IdFichierNumeriqueMultiformat))
            {
                GenerateNoteForType(writer, TypeNote.CF1, null, "", "Configuration requise : ");
                GenerateNoteForType(writer, TypeNote.CF2, null, "", "Autre configuration requise : ");
            }

            writer.WriteLineBreak();
        }

        /// <summary>
        /// Writes the remaining conventional titles on their own line, then ISBN10s, ISBN13s and
        /// normal EAN13s on one line with no closing break; callers follow with two spaces and the
        /// postamble. Given limitation "L", ISBN10s A and B, and ISBN13 C, the output is "ISBN10 A
        /// (L) ISBN10 B ISBN13 C (L)".
        /// </summary>
        private void GenerateISBNs(FlowDocumentXmlBuilder writer, string limitation = null)
        {
            // Titres conventionnels after the first occurrence of ZE004
            if (m_ISBDData.LiaisonTitreFormeList.Count > 1)
            {
                writer.WriteString("Autre(s) titre(s) conventionnel(s) :");
                writer.WriteString(" ");
                // Titles after the first are separated by a single space, so titles A, B and C
                // give "Autre(s) titre(s) conventionnel(s) : B C", with A already shown in the
                // preamble.
                for (int i = 1; i < m_ISBDData.LiaisonTitreFormeList.Count; i++)
                {
                    if (i > 1) writer.WriteString(" ");
                    writer.WriteString(m_ISBDData.LiaisonTitreFormeList[i].Item2.Libelle);
                }
                writer.WriteLineBreak();   
            }

            // isFirst turns true after the first number of any list and is not reset in this
            // method, so the space separator carries across the ISBN10, ISBN13 and EAN13 lists.
            bool isFirst = false;
            bool addLimitation = true;
            foreach (var isbn in m_ISBDData.Isbn10s)
            {
                if (isFirst)
                    writer.WriteString(" ");
                else isFirst = true;
                writer.WriteString("ISBN10");
                writer.WriteString(" {0}", isbn.Value);
                // Type "e" adds " (erroné)" right after the number, before any limitation.
                if (isbn.Type == "e") writer.WriteString(" (erroné)");
                // The limitation text follows only the first number of each list. The
                // non-short-circuit '&' evaluates both sides, with no effect on the result.
                if (!String.IsNullOrEmpty(limitation) & addLimitation)
                {
                    writer.WriteString(" ({0})", limitation);
                    addLimitation = false;
                }
            }

            addLimitation = true;
            foreach (var isbn in m_ISBDData.Isbn13s)
            {
                if (isFirst)
                    writer.WriteString(" ");
                else isFirst = true;
                writer.WriteString("ISBN13");
                writer.WriteString(" {0}", isbn.Value);
                if (isbn.Type == "e") writer.WriteString(" (erroné)");
                if (!String.IsNullOrEmpty(limitation) & addLimitation)
                {
                    writer.WriteString(" ({0})", limitation);
                    addLimitation = false;
                }
            }

            //On va chercher les EAN13 de type Normal ("n")
            addLimitation = true;
            // The extra space is written even when ISBNs came before, so that case gives two
            // spaces before the first EAN13.
            if (m_ISBDData.Eans.Count(ean => ean.Type == "n") > 0)
            {
                writer.WriteString(" ");
                foreach (var ean in m_ISBDData.Eans.Where(ean => ean.Type == "n"))
                {
                    if (isFirst)
                        writer.WriteString(" ");
                    else isFirst = true;
                    writer.WriteString("EAN13");
                    writer.WriteString(" ");
                    writer.WriteString(ean.Value);
                    if (!String.IsNullOrEmpty(limitation) & addLimitation)
                    {
                        writer.WriteString(" ({0})", limitation);
                        addLimitation = false;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the computed reliure abbreviation for the book profile, followed by every sale
        /// price across all EANs, markets and distributions. Each price appears as " {price} " plus
        /// the market's currency symbol. Other profiles give only prices, and a record with neither
        /// yields an empty string.
        /// </summary>
        public string GenerateReliurePrixDeVente()
        {
            var sb = new StringBuilder();
            if (m_ISBDData.DescriptionPhysiqueData != null)
            {
                var unite = m_ISBDData.DescriptionPhysiqueData.Profil as PDD_PhysiqueLivres;
                if (unite != null)
                {
                    // The abbreviation id is computed from cover type, material, assembly,
                    // reliure, packaging type and category together; a missing Packaging passes 0
                    // as its type.
                    byte reliureCalculeeId = Constants.DescriptionPhysique.ReliureCalculee.GetReliureCalculee(unite.IdTypeCouverture, unite.IdMateriel, unite.IdAssemblage, unite.IdReliure, unite.Packaging == null ? (byte)0 : unite.Packaging.IdTypePackaging, m_ISBDData.DescriptionPhysiqueData.IdCategorie);

                    sb.AppendFormat("{0}", ClientLayer.InstanceData.Instance.DescriptionPhysique.ReliureCalculee[reliureCalculeeId].Abbrev);
                }
            }
            // Prices are visited EAN by EAN, then market, then distribution, so their order
            // follows the record's own lists.
            foreach (EnregistrementISBDData.EanData ean in m_ISBDData.Eans)
            {
                foreach (EnregistrementISBDData.EanData.MarcheData marche in ean.Marches)
                {
                    foreach (EnregistrementISBDData.EanData.MarcheData.DistributionData distribution in marche.Distributions)
                    {
                        foreach (EnregistrementISBDData.EanData.MarcheData.DistributionData.PrixData prix in distribution.Prix)
                        {
                            // Price type 2 is listed here, and type 1 with an end date is handled
                            // in GeneratePrixDeLancement.
                            if (prix.IdTypePrix == TypePrix.IdPrixVente)
                            {
                                sb.AppendFormat(" {0} ", GlobalTableData.ToDisplayPrix(prix.PrixTtc));
                                sb.AppendFormat(GlobalTableData.DeviseSymbol(ClientLayer.InstanceData.Instance.Global.GetDeviseCode(marche.IdDevise)));

                            }
                        }
                    }

                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// True when any of the record's genres has the code GRPO000. Each id is looked up in the
        /// genre table, and both GenerateReliurePrixDeVente and GenerateRelectureDonneesDeGestion
        /// append a Poche marker based on this result.
        /// </summary>
        public bool IsPoche()
        {
            foreach (int genreId in m_ISBDData.Genre)
            {
                if (ClientLayer.InstanceData.Instance.Indexation.Genre[genreId].Code == "GRPO000")
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Writes reliure and sale prices, then " Poche" on the same line, and ends the line only
        /// if either produced text. The return value feeds the blank-line decision in
        /// GeneratePostamble.
        /// </summary>
        public bool GenerateReliurePrixDeVente(FlowDocumentXmlBuilder writer)
        {
            var any = false;
            string str = GenerateReliurePrixDeVente();
            writer.WriteString(str);
            if (IsPoche())
            {
                writer.WriteString(" Poche");
                any = true;
            }
            if (!string.IsNullOrEmpty(str))
            {
                any = true;
            }

            if (any)
            {
                writer.WriteLineBreak();
            }

            return any;
        }

        /// <summary>
        /// Collects launch prices that have an end date, at most one per distribution, as "Jusqu'au
        /// dd/MM/yyyy {price} {symbol}" with the date in French format; several are joined by a
        /// single space. Launch prices without an end date, and all other price types, are skipped.
        /// </summary>
        public string GeneratePrixDeLancement()
        {
            StringBuilder sb = null;
            foreach (EnregistrementISBDData.EanData ean in m_ISBDData.Eans)
            {
                foreach (EnregistrementISBDData.EanData.MarcheData marche in ean.Marches)
                {
                    foreach (EnregistrementISBDData.EanData.MarcheData.DistributionData distribution in marche.Distributions)
                    {
                        foreach (EnregistrementISBDData.EanData.MarcheData.DistributionData.PrixData prix in distribution.Prix)
                        {
                            if (prix.IdTypePrix == TypePrix.IdPrixLancement)
                            {
                                if (prix.DateFin != null)
                                {
                                    if (sb == null)
                                    {
                                        sb = new StringBuilder(64);
                                    }
                                    else
                                    {
                                        sb.Append(' ');
                                    }
                                    sb.AppendFormat("Jusqu'au {0} {1} ", prix.DateFin.Value.ToString("dd/MM/yyyy", FrenchCulture.CultureInfo), GlobalTableData.ToDisplayPrix(prix.PrixTtc));
                                    sb.Append(GlobalTableData.DeviseSymbol(ClientLayer.InstanceData.Instance.Global.GetDeviseCode(marche.IdDevise)));
                                    // Only the first dated launch price of each distribution is
                                    // written. Returns null rather than empty when there are none.
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return sb == null ? null : sb.ToString();
        }

        /// <summary>
        /// Writes the launch prices on their own line and reports whether anything was written; a
        /// null or empty result writes nothing.
        /// </summary>
        private bool GeneratePrixDeLancement(FlowDocumentXmlBuilder writer)
        {
            string str = GeneratePrixDeLancement();
            if (!string.IsNullOrEmpty(str))
            {
                writer.WriteString(str);
                writer.WriteLineBreak();
                return true;
            }
            return false;
        }

        public bool GenerateSousProduct(FlowDocumentXmlBuilder writer)
        {
            // The per-unit detail applies only to category 60 with at least one unit. Any other
            // case returns false so the caller can add a blank line.
            if ((m_ISBDData.DescriptionPhysiqueData == null) || (m_ISBDData.DescriptionPhysiqueData.IdCategorie != Constants.DescriptionPhysique.Categorie.IdFichierNumeriqueMultiformat) || (m_ISBDData.DescriptionPhysiqueData.Unites.Count == 0))
            {
                return false;
            }

            writer.WriteString("Format :");
            writer.WriteLineBreak();
            // Each unit gets its own line: an optional "EAN13 {ean} ", a parenthesised format and
            // protection group, then one parenthesised group per required condition.
            foreach (NombreUnitePack numu in m_ISBDData.DescriptionPhysiqueData.Unites)
            {
                var sb = new StringBuilder();
                // With an empty EAN the "EAN13 " prefix is dropped and the line starts directly
                // with "(".
                if (!string.IsNullOrEmpty(numu.EAN))
                {
                    sb.Append("EAN13 ").Append(numu.EAN).Append(" ");
                }
                sb.Append("(");
                
                // Format id 38 is shown as streaming access instead of a description or file
                // format.
                if (numu.IdFormatFichier != Constants.DescriptionPhysique.FormatFichier.IdStreaming)
                {
                    if (!String.IsNullOrEmpty(numu.Description))
                    {
                        // Tags are stripped from the description. For example "<b>EPUB</b>" gives
                        // "EPUB".
                        var regex = new Regex("<[^>]*>");
                        var description = regex.Replace(numu.Description, "");
                        sb.Append(description).Append(" ; ");
                    }
                    else if (numu.IdFormatFichier != 0)
                    {
                        sb.Append(ClientLayer.InstanceData.Instance.DescriptionPhysique.FormatFichier.GetLibelle(numu.IdFormatFichier)).Append(" ; ");
                    }
                }
                else
                {
                    sb.Append("Accès streaming ; ");
                }
                

                // A missing protection id prints fixed text instead, so every format group ends
                // with a protection entry before its closing parenthesis.
                if (!numu.IdProtection.HasValue)
                {
                    sb.Append("protection non renseignée");
                }
                else
                {   
                    sb.Append(ClientLayer.InstanceData.Instance.DescriptionPhysique.Protection.GetLibelle(numu.IdProtection.Value));
                }


                sb.Append(")");
                // Conditions are written in list order. A condition with utilisation U, limitation
                // L and quantity 3 of a regular unit gives " (U ; L ; 3 {plural label})", where U
                // and L stand for their table labels.
                foreach (ConditionRequise cr in numu.ConditionsRequises)
                {
                    sb.Append(" (");
                    if (cr.IdUtilisation != 0)
                    {
                        sb.Append(ClientLayer.InstanceData.Instance.DescriptionPhysique.Utilisation.GetLibelle(cr.IdUtilisation)).Append(" ; ");
                    }
                    if (cr.IdLimitation != 0)
                    {
                        sb.Append(ClientLayer.InstanceData.Instance.DescriptionPhysique.Limitation.GetLibelle(cr.IdLimitation)).Append(" ; ");
                    }
                    if (cr.Quantité.HasValue || cr.IdUnitéLimitation != 0)
                    {
                        // Units 11 and 12 put the label before the quantity. All other units put
                        // the quantity first, with the label in singular for a quantity of 1 or
                        // less.
                        if ((cr.IdUnitéLimitation == Constants.DescriptionPhysique.UniteLimitation.IdUtilisationDepuisPage) || (cr.IdUnitéLimitation == Constants.DescriptionPhysique.UniteLimitation.IdUtilisationJusquePage))
                        {
                            sb.Append(ClientLayer.InstanceData.Instance.DescriptionPhysique.UnitéLimitation[cr.IdUnitéLimitation].GetLibelle(false));
                            if (cr.Quantité.HasValue)
                                sb.Append(" ").Append(cr.Quantité);
                        }
                        else
                        {
                            if (cr.Quantité.HasValue) sb.Append(cr.Quantité).Append(" ");
                            sb.Append(ClientLayer.InstanceData.Instance.DescriptionPhysique.UnitéLimitation[cr.IdUnitéLimitation].GetLibelle((cr.Quantité.GetValueOrDefault() <= 1)));
                        }
                        sb.Append(" ; ");
                    }
                    // Every branch above appends " ; ", so dropping the last three characters
                    // removes the trailing separator. When no branch ran, it removes the " (" just
                    // written plus one more character, the ")" closing the format group.
                    sb.Remove((sb.Length - 3), 3);
                    sb.Append(")");
                }

                writer.WriteString(sb.ToString());
                writer.WriteLineBreak();
            }
            return true;
        }

        /// <summary>
        /// Writes the format block for online and downloadable files only. It uses the same
        /// "(description or format ; protection)" plus conditions layout as GenerateSousProduct,
        /// but from the single profile and without an EAN.
        /// </summary>
        private void GenerateFormat(FlowDocumentXmlBuilder writer)
        {
            if ((m_ISBDData.DescriptionPhysiqueData == null) || ((m_ISBDData.DescriptionPhysiqueData.IdCategorie != Constants.DescriptionPhysique.Categorie.IdFichierNumeriqueEnLigne) && (m_ISBDData.DescriptionPhysiqueData.IdCategorie != Constants.DescriptionPhysique.Categorie.IdFichierNumeriqueATelecharger)))
            {
                return;
            }

            // Categories 59 and 57 are expected to carry a PDD_OuvrageNumerique profile. Any other
            // profile type makes this cast throw.
            PDD_OuvrageNumerique pdd = ((PDD_OuvrageNumerique)m_ISBDData.DescriptionPhysiqueData.Profil);
            // The leading break separates this block from the prices, or from the blank line,
            // written just before it.
            writer.WriteLineBreak();
            writer.WriteString("Format :");
            writer.WriteLineBreak();
            var sb = new StringBuilder();
            sb.Append("(");

            if (pdd.IdFormatFichier != Constants.DescriptionPhysique.FormatFichier.IdStreaming)
            {
                if (!String.IsNullOrEmpty(pdd.Description))
                {
                    var regex = new Regex("<[^>]*>");
                    var description = regex.Replace(pdd.Description, "");
                    sb.Append(description).Append(" ; ");
                }
                else if (pdd.IdFormatFichier != 0)
                {
                    sb.Append(ClientLayer.InstanceData.Instance.DescriptionPhysique.FormatFichier.GetLibelle(pdd.IdFormatFichier)).Append(" ; ");
                }
            }
            else
            {
                sb.Append("Accès streaming ; ");
            }


            if (!pdd.IdProtection.HasValue)
            {
                sb.Append("protection non renseignée");
            }
            else
            {
                sb.Append(ClientLayer.InstanceData.Instance.DescriptionPhysique.Protection.GetLibelle(pdd.IdProtection.Value));
            }


            sb.Append(")");
            foreach (ConditionRequise cr in pdd.ConditionsRequises)
            {
                sb.Append(" (");
                if (cr.IdUtilisation != 0)
                {
                    sb.Append(ClientLayer.InstanceData.Instance.DescriptionPhysique.Utilisation.GetLibelle(cr.IdUtilisation)).Append(" ; ");
                }
                if (cr.IdLimitation != 0)
                {
                    sb.Append(ClientLayer.InstanceData.Instance.DescriptionPhysique.Limitation.GetLibelle(cr.IdLimitation)).Append(" ; ");
                }
                if (cr.Quantité.HasValue || cr.IdUnitéLimitation != 0)
                {
                    if ((cr.IdUnitéLimitation == Constants.DescriptionPhysique.UniteLimitation.IdUtilisationDepuisPage) || (cr.IdUnitéLimitation == Constants.DescriptionPhysique.UniteLimitation.IdUtilisationJusquePage))
                    {
                        sb.Append(ClientLayer.InstanceData.Instance.DescriptionPhysique.UnitéLimitation[cr.IdUnitéLimitation].GetLibelle(false));
                        if (cr.Quantité.HasValue)
                            sb.Append(" ").Append(cr.Quantité);
                    }
                    else
                    {
                        if (cr.Quantité.HasValue) sb.Append(cr.Quantité).Append(" ");
                        sb.Append(ClientLayer.InstanceData.Instance.DescriptionPhysique.UnitéLimitation[cr.IdUnitéLimitation].GetLibelle((cr.Quantité.GetValueOrDefault() <= 1)));
                    }
                    sb.Append(" ; ");
                }
                // Same trailing-separator trim as in GenerateSousProduct. It assumes at least
                // three characters were appended since " (" was written.
                sb.Remove((sb.Length - 3), 3);
                sb.Append(")");
            }
            
            writer.WriteString(sb.ToString());
            writer.WriteLineBreak();
        }

        private void GenerateAccessibilites(FlowDocumentXmlBuilder writer)
        {
            if (m_ISBDData.DescriptionPhysiqueData == null) //Temporary fix, shouldn't be needed after data is cleaned
                return;
            
            // The exact type is matched, so PDD_OuvrageNumeriqueEnLigne and other subclasses get
            // no accessibility block.
            if (m_ISBDData.DescriptionPhysiqueData?.Profil.GetType() == typeof(PDD_OuvrageNumerique))
            {
                if ((((PDD_OuvrageNumerique)m_ISBDData.DescriptionPhysiqueData.Profil) == null) || (((PDD_OuvrageNumerique)m_ISBDData.DescriptionPhysiqueData.Profil).Accessibilites == null) || (((PDD_OuvrageNumerique)m_ISBDData.DescriptionPhysiqueData.Profil).Accessibilites.Count == 0))
                {
                    return;
                }

                PDD_OuvrageNumerique pdd = ((PDD_OuvrageNumerique)m_ISBDData.DescriptionPhysiqueData.Profil);

                // Groups are keyed by IdGroupe, each holding its (Libelle, ComplementLibelle)
                // pairs in RangLibelle order.
                Dictionary<int, List<PackageTuple>> accessibilites = new Dictionary<int, List<PackageTuple>>();

                // Groups are visited in RangGroupe order, and duplicate group ids are dropped.
                // Dictionary insertion order then drives the output, which is why Add cannot see a
                // duplicate key.
                foreach (int grpId in pdd.Accessibilites.OrderBy(x => x.RangGroupe).Select(x => x.IdGroupe).Distinct())
                {
                    // Exact duplicate (label, complement) pairs within a group are removed before
                    // the group is stored.
                    List<PackageTuple> accessibilite = pdd.Accessibilites.Where(x => x.IdGroupe == grpId).OrderBy(x => x.RangLibelle).Select(x => (x.Libelle, x.ComplementLibelle)).Distinct().ToList();

                    accessibilites.Add(grpId, accessibilite);
                }


                writer.WriteLineBreak();
                if (accessibilites.Keys.Contains(0))
                {
                    // Group 0 stands for a single free statement. Only the first entry of the
                    // first group in dictionary order is printed, and the method returns without
                    // the "Accessibilité :" heading.
                    var accessibilite = accessibilites.Values.FirstOrDefault();
                    var str = accessibilite?.FirstOrDefault().Item1;
                    writer.WriteString(str);
                    writer.WriteLineBreak();
                    writer.WriteLineBreak();

                    return;
                }

                writer.WriteString("Accessibilité :");
                // The heading closes the caller's open paragraph, and the groups go in a paragraph
                // of their own. A new paragraph is reopened at the end so the caller's later
                // WriteEndElement stays balanced.
                writer.WriteEndElement();
                writer.WriteStartElement(FlowElement.Paragraph);
                foreach (var item in accessibilites)
                {
                    // Each group prints as "(label : complement ; label) " with a trailing space;
                    // a blank complement drops its " : " part.
                    writer.WriteString("(");

                    (string dernierteType, string dernierCompType) = item.Value.Last();

                    foreach (var type in item.Value)
                    {
                        (string typeAccess, string compType) = type;

                        writer.WriteString(typeAccess);

                        if (!String.IsNullOrEmpty(compType))
                        {
                            writer.WriteString(" : " + compType);
                        }

                        // Items are compared by value, not by position. An item equal to the
                        // group's last (label, complement) pair gets no " ; ", and Distinct above
                        // keeps such duplicates rare.
                        if (!(dernierteType == typeAccess && dernierCompType == compType))
                        {
                            writer.WriteString(" ; ");
                        }
                    }

                    writer.WriteString(") ");
                }

                writer.WriteEndElement();

                writer.WriteStartElement(FlowElement.Paragraph);
                writer.WriteLineBreak();
            }
        }

        /// <summary>
        /// Writes prices, physical-format details, accessibility and the summary into the
        /// still-open preamble paragraph, then the indexing and management fields in a new
        /// paragraph, which it closes. Exactly one paragraph must be open on entry, and none is
        /// left open on exit.
        /// </summary>
        private void GeneratePostamble(FlowDocumentXmlBuilder writer)
        {
            // The non-short-circuit '|' is required so that all three sections are written. With
            // '||', a true result from the first call would skip the launch price and sub-product
            // blocks.
            if (!(GenerateReliurePrixDeVente(writer) |
                    GeneratePrixDeLancement(writer) |
                    GenerateSousProduct(writer)))
            {
                // An extra blank line is written only when none of the three sections wrote
                // anything, each of which already ends with its own line break.
                writer.WriteLineBreak();
            }

            GenerateFormat(writer);

            GenerateAccessibilites(writer);

            // The summary is written as-is on its own line whenever it has any non-whitespace
            // text.
            if (!string.IsNullOrWhiteSpace(m_ISBDData.Resume))
            {
                writer.WriteString(m_ISBDData.Resume);
                writer.WriteLineBreak();
            }

            // This closes the paragraph opened in the preamble. The indexing fields then go in a
            // new paragraph that stays open until the final WriteEndElement of this method.
            writer.WriteEndElement(); // Paragraph plus tard
            writer.WriteStartElement(FlowElement.Paragraph);

            // Theme is a nullable id, looked up in the theme table and printed as "code -
            // libellé".
            if (m_ISBDData.Theme != null)
            {
                writer.WriteString("Thème :");
                var theme = ClientLayer.InstanceData.Instance.Indexation.Theme[m_ISBDData.Theme.Value];
                writer.WriteString(" {0} - {1}", theme.Code, theme.Libelle);
                writer.WriteLineBreak();
            }

            // Genres, Public, Lexique and the Dewey lists share one pattern: a label, then " code
            // - libellé" items separated by " /", then a line break. Two genres give "Genre : C1 -
            // L1 / C2 - L2".
            if (m_ISBDData.Genre.Count > 0)
            {
                writer.WriteString("Genre :");
                var first = false;
                foreach (var genreId in m_ISBDData.Genre)
                {
                    if (first)
                    {
                        writer.WriteString(" /");
                    }
                    else
                    {
                        first = true;
                    }
                    var genre = ClientLayer.InstanceData.Instance.Indexation.Genre[genreId];
                    writer.WriteString(" {0} - {1}", genre.Code, genre.Libelle);
                }
                writer.WriteLineBreak();
            }

            if (m_ISBDData.Dewey.Count > 0)
            {
                // The superscript "e" is a separate Run with TypographyVariants set to
                // Superscript, so the label reads "Dewey 22" with a raised "e", followed by " :".
                writer.WriteString("Dewey 22");
                writer.WriteStartElement(FlowElement.Run);
                writer.WriteAttributeString(FlowAttribute.TypographyVariants, "Superscript");
                writer.WriteString("e");
                writer.WriteEndElement();
                writer.WriteString(" :");
                var first = false;
                foreach (var d in m_ISBDData.Dewey)
                {
                    if (first)
                    {
                        writer.WriteString(" /");
                    }
                    else
                    {
                        first = true;
                    }
                    // A non-empty literature country code gets a trailing space before the indice,
                    // so code "X" and indice "I" give " X I - {libellé}". An empty or null code
                    // adds nothing.
                    var codeLitt = d.CodePaysLitterature;
                    if (!String.IsNullOrEmpty(codeLitt))
                    {
                        codeLitt = codeLitt + " ";
                    }
                    // The indice code combines the Dewey id, the geographic notation and the
                    // OeuvreOuCritique flag; the libellé uses only the first two.
                    var indiceNgOcCode = ClientLayer.InstanceData.Instance.Indexation.GetDeweyIndiceNgOcCode(d.IdDewey, d.IdNotationGeographique, d.OeuvreOuCritique);
                    var libNg = ClientLayer.InstanceData.Instance.Indexation.GetDeweyIndiceNgLibelle(d.IdDewey, d.IdNotationGeographique);       
                    writer.WriteString(" {0}{1} - {2}", codeLitt, indiceNgOcCode, libNg);
                }
                writer.WriteLineBreak();
            }

            if (m_ISBDData.Public.Count > 0)
            {
                writer.WriteString("Public :");
                var first = false;
                foreach (var publicId in m_ISBDData.Public)
                {
                    if (first)
                    {
                        writer.WriteString(" /");
                    }
                    else
                    {
                        first = true;
                    }
                    var publicc = ClientLayer.InstanceData.Instance.Indexation.Public[publicId];
                    writer.WriteString(" {0}", string.Format("{0} - {1}", publicc.Code, publicc.Libelle));
                }
                writer.WriteLineBreak();
            }

            #region IdsDeweyLH 
            // The Dewey LH line writes no line break of its own. The Matière table that follows
            // closes the paragraph, or, with no vedettes, the else branch writes the break.
            if (m_ISBDData.IdsDeweyLH.Count > 0)
            {
                writer.WriteString("Dewey LH :");
                var first = false;
                foreach (var id in m_ISBDData.IdsDeweyLH)
                {
                    if (first)
                    {
                        writer.WriteString(" /");
                    }
                    else
                    {
                        first = true;
                    }
                    writer.WriteString(" {0}", ClientLayer.InstanceData.Instance.Indexation.GetDeweyLHCodeLibelle(id));
                }
            }
            #endregion

            #region Matière
            // Vedettes go in a two-column table, with the label column 50 wide and the content
            // column Auto. Each vedette gets one line with its matières joined by " -- ", so
            // matières A and B give "A -- B".
            if ((m_ISBDData.Vedettes != null) && (m_ISBDData.Vedettes.Count > 0))
            {
                // A table cannot sit inside a paragraph, so the current paragraph is closed before
                // the table and reopened after it.
                writer.WriteEndElement();

                writer.WriteStartElement(FlowElement.Table);
                writer.WriteAttributeString(FlowAttribute.Margin, "0 0 0 0");

                writer.WriteStartElement(FlowElement.TableColumns);
                writer.WriteStartElement(FlowElement.TableColumn);
                writer.WriteAttributeString(FlowAttribute.Width, "50");
                writer.WriteEndElement();
                writer.WriteStartElement(FlowElement.TableColumn);
                writer.WriteAttributeString(FlowAttribute.Width, "Auto");
                writer.WriteEndElement();
                writer.WriteEndElement();

                writer.WriteStartElement(FlowElement.TableRowGroup);
                writer.WriteStartElement(FlowElement.TableRow);

                writer.WriteStartElement(FlowElement.TableCell);
                writer.WriteStartElement(FlowElement.Paragraph);
                writer.WriteString("Matière :");
                writer.WriteEndElement();
                writer.WriteEndElement();

                writer.WriteStartElement(FlowElement.TableCell);
                writer.WriteStartElement(FlowElement.Paragraph);
                bool first = false;
                foreach (VedetteData vedette in m_ISBDData.Vedettes)
                {
                    if (first)
                    {
                        writer.WriteLineBreak();
                    }
                    else
                    {
                        first = true;
                    }
                    var sb = new StringBuilder();
                    foreach (MatiereListData matData in vedette.Matieres)
                    {
                        if (sb.Length != 0)
                        {
                            sb.Append(" -- ");
                        }
                        sb.Append(matData.Libelle);
                    }
                    writer.WriteString(sb.ToString());

                }
                // Closes, in order, the content paragraph, the cell, the row, the row group and
                // the table; these five calls must match the five elements still open above.
                writer.WriteEndElement();
                writer.WriteEndElement();

                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();

                // The reopened paragraph receives the remaining fields and is closed by the final
                // WriteEndElement of this method.
                writer.WriteStartElement(FlowElement.Paragraph);
            }
            else { writer.WriteLineBreak(); }
            #endregion


            if (m_ISBDData.Lexiques.Count > 0)
            {
                writer.WriteString("Lexique :");
                var first = false;
                foreach (var lexiqueId in m_ISBDData.Lexiques)
                {
                    if (first)
                    {
                        writer.WriteString(" /");
                    }
                    else
                    {
                        first = true;
                    }
                    writer.WriteString(" {0}", ClientLayer.InstanceData.Instance.Indexation.GetLexiqueMotCle(lexiqueId));
                }
                writer.WriteLineBreak();
            }

            // The nullable CLIL FEL id is cast to int for the lookup, which runs only when it has
            // a value.
            if (m_ISBDData.IdCLIL_FEL != null)
            {
                writer.WriteString("CLIL FEL :");
                writer.WriteString(" {0}", ClientLayer.InstanceData.Instance.Indexation.GetCLILCodeLibelle((int)m_ISBDData.IdCLIL_FEL));
                writer.WriteLineBreak();
            }

            // Computed CLIL entries and Thema entries use " |" between items instead of " /".
            if (m_ISBDData.IdsCLIL.Count > 0)
            {
                writer.WriteString("CLIL calculée :");
                var first = false;
                foreach (var id in m_ISBDData.IdsCLIL)
                {
                    if (first)
                    {
                        writer.WriteString(" |");
                    }
                    else
                    {
                        first = true;
                    }
                    writer.WriteString(" {0}", ClientLayer.InstanceData.Instance.Indexation.GetCLILCodeLibelle(id));
                }
                writer.WriteLineBreak();
            }

            // Qualifiers are printed only inside this block, on a second line that is written even
            // when the qualifier list is empty. With no Thema ids, neither line appears.
            if (m_ISBDData.Thema.IdsThema.Count > 0)
            {
                writer.WriteString("Thema et qualificatifs :");
                var first = false;
                foreach (var id in m_ISBDData.Thema.IdsThema)
                {
                    if (first)
                    {
                        writer.WriteString(" |");
                    }
                    else
                    {
                        first = true;
                    }
                    writer.WriteString(" {0}", ClientLayer.InstanceData.Instance.Indexation.GetThemaCodeLibelle(id));
                }

                writer.WriteLineBreak();
                {
                    var first2 = false;
                    foreach (var id in m_ISBDData.Thema.IdsQualificatif)
                    {
                        if (first2)
                        {
                            writer.WriteString(" |");
                        }
                        else
                        {
                            first2 = true;
                        }
                        writer.WriteString(" {0}", ClientLayer.InstanceData.Instance.Indexation.GetQualificatifCodeLibelle(id));
                    }
                    writer.WriteLineBreak();
                }
            }

            //Pour la génération des date de parution -> Si aucun EAN avec des marchés avec une date de parution on affiche pas le "Date de parution" 
            if(m_ISBDData.Eans.Any(ean => ean.Marches.Any(marche => marche.DateParution.HasValue)))
            {
                // Every market with a publication date contributes one date, across all EANs, in
                // the current culture's short-date form, separated by " /".
                writer.WriteString("Date de parution :");
                var isFirst = false;
                foreach (var ean in m_ISBDData.Eans)
                {
                    foreach (var marche in ean.Marches)
                    {
                        if (marche.DateParution.HasValue)
                        {
                            if (isFirst)
                            {
                                writer.WriteString(" /");
                            }
                            else
                            {
                                isFirst = true;
                            }
                            writer.WriteString(" {0}", marche.DateParution.Value.ToShortDateString());
                        }
                    }
                }
                writer.WriteLineBreak();
            }

            //Pour la génération de la date de disponibilité -> Si aucun EAN avec des marches avec des distribution, on affiche pas le "Disponibilité"
            if(m_ISBDData.Eans.Any(ean => ean.Marches.Any(marche => marche.Distributions.Any())))
            {
                // One entry per distribution of every market of every EAN, written as "libellé
                // (code)" from the availability table.
                writer.WriteString("Disponibilité :");
                var isFirst = false;
                foreach (var ean in m_ISBDData.Eans)
                {
                    foreach (var marche in ean.Marches)
                    {
                        foreach (var distrib in marche.Distributions)
                        {
                            if (isFirst)
                            {
                                writer.WriteString(" /");
                            }
                            else
                            {
                                isFirst = true;
                            }
                            var dispo = ClientLayer.InstanceData.Instance.Enregistrement.GetDisponibilite(distrib.IdDisponibilite);
                            writer.WriteString(" {0} ({1})", dispo.Libelle, dispo.Code);
                        }
                    }
                }
                writer.WriteLineBreak();
            }

            if ((m_ISBDData.NumeroLH_AP != null) || (m_ISBDData.NumeroLH_LDS != null))
            {
                if (m_ISBDData.NumeroLH_AP != null)
                {
                    // Each LH number prints only when set; when both are set, they share one line
                    // joined by " - ".
                    writer.WriteString("Numéro LH - AP:");
                    writer.WriteString(" n° {0}", m_ISBDData.NumeroLH_AP);
                }

                if (m_ISBDData.NumeroLH_LDS != null)
                {
                    if (m_ISBDData.NumeroLH_AP != null)
                    {
                        writer.WriteString(" - ");
                    }
                    writer.WriteString("Numéro LH - LDS: ");
                    writer.WriteString(" n° {0}", m_ISBDData.NumeroLH_LDS);
                }

                writer.WriteLineBreak();
            }

            // The creation line always appears. The update part follows on the same line only when
            // MiseAJour is set. User ids are resolved to labels through the user table.
            writer.WriteString("Création :");
            writer.WriteString(" {0} ", m_ISBDData.Creation.Quand.ToShortDateString());
            writer.WriteString("par");
            writer.WriteString(" {0}", ClientLayer.InstanceData.Instance.Systeme.UtilisateurData.GetLibelle(m_ISBDData.Creation.IdUtilisateur));

            if (m_ISBDData.MiseAJour != null)
            {
                writer.WriteString(" - ");
                writer.WriteString("Dernière mise à jour :");
                writer.WriteString(" {0} ", m_ISBDData.MiseAJour.Quand.ToShortDateString());
                writer.WriteString("par");
                writer.WriteString(" {0}", ClientLayer.InstanceData.Instance.Systeme.UtilisateurData.GetLibelle(m_ISBDData.MiseAJour.IdUtilisateur));
            }

            writer.WriteLineBreak();

            // The status line is a fixed sequence of labelled values joined by " - ", with
            // booleans shown as Oui or Non. The embargo lift date is appended only when present.
            writer.WriteString("Niveau de complétude :");
            writer.WriteString(" {0}", ClientLayer.InstanceData.Instance.Enregistrement.NiveauCompletudeData.GetLibelle(m_ISBDData.IdNiveauCompletude));
            writer.WriteString(" - ");

            writer.WriteString("Etat :");
            writer.WriteString(" {0}", ClientLayer.InstanceData.Instance.Global.GetEtat(m_ISBDData.Etat));
            writer.WriteString(" - ");

            writer.WriteString("Livre en main :");
            writer.WriteString(" {0}", m_ISBDData.LivreEnMain ? "Oui" : "Non");
            writer.WriteString(" - ");

            writer.WriteString("Contrôles/Action :");
            writer.WriteString(" {0}", m_ISBDData.HasControleAction ? "Oui" : "Non");
            writer.WriteString(" - ");

            writer.WriteString("Accessibilité :");
            writer.WriteString(" {0}", m_ISBDData.Accessible ? "Oui" : "Non");
            writer.WriteString(" - ");

            writer.WriteString("Embargo - résumé :");
            writer.WriteString(" {0}", m_ISBDData.EmbargoResume ? "Oui" : "Non");
            writer.WriteString(" - ");

            writer.WriteString("CNL :");
            writer.WriteString(" {0}", m_ISBDData.CNL ? "Oui" : "Non");

            if (m_ISBDData.DateLeveeEmbargoDiffusion != null)
            {
                writer.WriteString(" - ");
                writer.WriteString("Date levée embargo diffusion :");
                writer.WriteString(" {0}",
                    m_ISBDData.DateLeveeEmbargoDiffusion.Value.ToShortDateString());
            }

            // Closes the paragraph opened after the summary, or the one reopened after the Matière
            // table.
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes "H x L cm" only when height or width is non-zero; otherwise it returns an empty
        /// string and leaves the flags alone. writeSeparator chooses between continuing the
        /// collation with " ; " and starting a new zone by flushing the flags. Either way, both
        /// flags end raised.
        /// </summary>
        private static string GenerateDimensions(PDD_PhysiqueLivres physiqueLivres, ref bool writeDot, ref bool writeDash, bool writeSeparator)
        {
            var sb = new StringBuilder();
            if ((physiqueLivres.HauteurMm != 0) || (physiqueLivres.LargeurMm != 0))
            {
                if (writeSeparator)
                {
                    sb.Append(" ; ");
                }
                else
                {
                    if (writeDot)
                    {
                        sb.Append(".");
                    }
                    if (writeDash)
                    {
                        sb.Append(" - ");
                    }
                }
                // Millimetres are rounded up to whole centimetres: 201 mm gives (201+9)/10 = 21
                // cm, 200 mm gives 20 cm, and 1 mm gives 1 cm. A zero side prints as 0.
                sb.AppendFormat("{0} x {1} cm", (physiqueLivres.HauteurMm + 9) / 10, (physiqueLivres.LargeurMm + 9) / 10);
                writeDot = writeDash = true;
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns an empty string for a unit id missing from the unit table instead of failing.
        /// The singular label is used only for a count of exactly 1, so 0 and 2 both take the
        /// plural.
        /// </summary>
        private static string GetLibelle(NombreUnite unite)
        {
            if (!(ClientLayer.InstanceData.Instance.DescriptionPhysique.Unite.ContainsId(unite.Unite)))
                return string.Empty;
            return ClientLayer.InstanceData.Instance.DescriptionPhysique.Unite[unite.Unite].GetLibelle(
                unite.Nombre == 1);
        }

        /// <summary>
        /// Writes each unit as "{count} {label}" joined by ", ", or uses alternateLibelle as the
        /// label for every unit. It does not flush pending separators first. It returns true and
        /// raises both flags when at least one unit exists.
        /// </summary>
        private bool GenerateUnites(FlowDocumentXmlBuilder writer, ref bool writeDot, ref bool writeDash, string alternateLibelle = null)
        {
            var physiqueLivres = m_ISBDData.DescriptionPhysiqueData;
            if ((physiqueLivres != null) && (physiqueLivres.Unites.Count > 0))
            {
                var first = false;
                foreach (NombreUnite nu in physiqueLivres.Unites)
                {
                    if (first)
                    {
                        writer.WriteString(", ");
                    }
                    else
                    {
                        first = true;
                    }
                    // The count is written even when it is zero.
                    writer.WriteString("{0} ", nu.Nombre);
                    if (string.IsNullOrEmpty(alternateLibelle))
                    {
                        writer.WriteString(GetLibelle(nu));
                    }
                    else
                    {
                        writer.WriteString(alternateLibelle);
                    }
                }
                writeDot = writeDash = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Works like GenerateUnites but appends the file format label to each unit, as "{count}
        /// {label} {format}". Every unit must be a NombreUnitePack, because the typed loop variable
        /// forces a cast that throws for any other type.
        /// </summary>
        private bool GenerateUnitesPack(FlowDocumentXmlBuilder writer, ref bool writeDot, ref bool writeDash, string alternateLibelle = null)
        {
            var physiqueLivres = m_ISBDData.DescriptionPhysiqueData;
            if ((physiqueLivres != null) && (physiqueLivres.Unites.Count > 0))
            {
                var first = false;
                foreach (NombreUnitePack nu in physiqueLivres.Unites)
                {
                    if (first)
                    {
                        writer.WriteString(", ");
                    }
                    else
                    {
                        first = true;
                    }
                    writer.WriteString("{0} ", nu.Nombre);
                    writer.WriteString(GetLibelle(nu));
                    writer.WriteString(" ");
                    writer.WriteString(ClientLayer.InstanceData.Instance.DescriptionPhysique.FormatFichier.GetLibelle(nu.IdFormatFichier));                    
                }
                writeDot = writeDash = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Used when there is no physical description, and for profiles with no zone of their own.
        /// It writes the preamble, plain units, then the shared tail of contents, notes, ISBNs and
        /// postamble.
        /// </summary>
        private void GenerateDefault(FlowDocumentXmlBuilder writer)
        {
            // POS(0)
            GenerateCommonPreamble(writer);

            //POS(1)
            bool writeDot = false, writeDash = false;
            // The flags start false here because the preamble already flushed them, so the units
            // directly follow the ". - ".
            GenerateUnites(writer, ref writeDot, ref writeDash);

            // POS(6)
            GenerateElementsContenusAndZone6(writer, ref writeDot, ref writeDash);

            // POS(7) Notes
            GenerateAllNotes(writer);

            // POS(8) ISBN
            GenerateISBNs(writer);

            // Two spaces separate the last ISBN or EAN from the reliure and prices that
            // GeneratePostamble writes on the same line.
            writer.WriteString("  ");
            GeneratePostamble(writer);
        }


        /// <summary>
        /// Book collation. For units U, pages "200", an illustration code and 240 x 150 mm, the
        /// trace gives "U (200 p.) : {code} ; 24 x 15 cm". Each part is optional, and the
        /// dimensions choose their separator from whether anything came before them.
        /// </summary>
        private void Generate(FlowDocumentXmlBuilder writer, PDD_PhysiqueLivres physiqueLivres)
        {
            GenerateCommonPreamble(writer);
            var writeDot = false;
            var writeDash = false;
            var wroteElement = GenerateUnites(writer, ref writeDot, ref writeDash);

            var wroteSomething = GeneratePagination(writer, physiqueLivres, ref writeDot, ref writeDash);

            // Illustrations are written only when at least one of these fields is set. A count of
            // 0 prints just the label, for example "cartes" with no number.
            if (!(physiqueLivres.IdIllustrations == 0 && physiqueLivres.NbCartes == null && physiqueLivres.NbPhotographies == null && physiqueLivres.NbDessins == null && physiqueLivres.NbGraphiques == null))
            {
                // The illustration code is capitalised only when it opens the collation, with no
                // unit or pagination before it and no count of its own. For example "ill." becomes
                // "Ill.".
                var writeLowerCase = !(wroteSomething || wroteElement);
                if (wroteSomething || wroteElement)
                {
                    writer.WriteString(" : ");
                }
                else
                {
                    wroteSomething = true;
                }
                var writeComma = false;
                if (physiqueLivres.IdIllustrations != 0)
                {
                    if (writeComma) writer.WriteString(", ");
                    else writeComma = true;
                    if (physiqueLivres.NbIllustrations != null)
                    {
                        if (physiqueLivres.NbIllustrations != 0)
                        {
                            writer.WriteString("{0} ", physiqueLivres.NbIllustrations.Value);
                            writeLowerCase = false;
                        }
                    }
                    var s = ClientLayer.InstanceData.Instance.DescriptionPhysique.Illustration.Dictionary[physiqueLivres.IdIllustrations].Code;
                    if (writeLowerCase)
                    {
                        writer.WriteString(char.ToUpper(s[0]) + s.Substring(1));
                    }
                    else
                    {
                        writer.WriteString(s);
                    }
                }
                // Cartes, photographies, dessins and graphiques follow in that fixed order,
                // comma-separated, each with its count when non-zero. None of them is capitalised.
                if (physiqueLivres.NbCartes != null)
                {
                    if (writeComma) writer.WriteString(", ");
                    else writeComma = true;
                    if (physiqueLivres.NbCartes != 0)
                        writer.WriteString("{0} ", physiqueLivres.NbCartes.Value);
                    writer.WriteString("cartes");
                }
                if (physiqueLivres.NbPhotographies != null)
                {
                    if (writeComma) writer.WriteString(", ");
                    else writeComma = true;
                    if (physiqueLivres.NbPhotographies != 0)
                        writer.WriteString("{0} ", physiqueLivres.NbPhotographies.Value);
                    writer.WriteString("photogr.");
                }
                if (physiqueLivres.NbDessins != null)
                {
                    if (writeComma) writer.WriteString(", ");
                    else writeComma = true;
                    if (physiqueLivres.NbDessins != 0)
                        writer.WriteString("{0} ", physiqueLivres.NbDessins.Value);
                    writer.WriteString("dessins");
                }
                if (physiqueLivres.NbGraphiques != null)
                {
                    if (writeComma) writer.WriteString(", ");
                    else writeComma = true;
                    if (physiqueLivres.NbGraphiques != 0)
                        writer.WriteString("{0} ", physiqueLivres.NbGraphiques.Value);
                    writer.WriteString("graphiques");
                }
                writeDot = writeDash = true;
            }

            // When units, pagination or illustrations came first, the dimensions follow after " ;
            // ". Otherwise they start a new zone with dot and dash.
            writer.WriteString(GenerateDimensions(physiqueLivres, ref writeDot, ref writeDash, wroteSomething || wroteElement));
            GenerateElementsContenusAndZone6(writer, ref writeDot, ref writeDash);
            // The cover title, when present, is normalised through TitreNorme and becomes the
            // generated part of the TIT note.
            GenerateAllNotes(writer, physiqueLivres.TitreCouverture == null ? null : physiqueLivres.TitreCouverture.TitreNorme());
            GenerateISBNs(writer);

            writer.WriteString("  ");
            GeneratePostamble(writer);
        }

        /// <summary>
        /// Wraps the pagination string in " (" and ")" and reports whether anything was written.
        /// Unlike the other sections, it leaves the flags unchanged.
        /// </summary>
        private static bool GeneratePagination(FlowDocumentXmlBuilder writer, PDD_PhysiqueLivres physiqueLivres, ref bool writeDot, ref bool writeDash)
        {
            var pag = GeneratePaginationString(physiqueLivres.NbPages, physiqueLivres.PaginationMultiple,
                physiqueLivres.PaginationSegmentee, physiqueLivres.NbPlanches, physiqueLivres.NbDepliants);
            if (pag.Length != 0)
            {
                writer.WriteString(" (");
                writer.WriteString(pag);
                writer.WriteString(")");
                return true;
            }
            return false;
        }

        /// <summary>
        /// The parts are concatenated with no separator between pages, multiple pagination and
        /// segmented pagination. isChained is never true, so no space is added before plates or
        /// folds.
        /// </summary>
        public static string GeneratePaginationString(string nbPages, bool paginationMultiple, string paginationSegmentée, int? nbPlanches, int? nbDépliants)
        {
            var sb = new StringBuilder(64);
            bool isChained = false;
            if (!string.IsNullOrWhiteSpace(nbPages))
            {
                sb.Append(nbPages).Append(" p.");
            }
            if (paginationMultiple)
            {
                sb.Append("pagination multiple");
            }
            if (!string.IsNullOrWhiteSpace(paginationSegmentée))
            {
                sb.Append(paginationSegmentée);
            }
            if (nbPlanches.HasValue)
            {
                if (isChained)
                {
                    sb.Append(' ');
                }
                // A count of 0 means an unknown number. For example "200 p." with 0 plates gives
                // "200 p.- pl.", and with 4 plates it gives "200 p.-4 pl.".
                if (nbPlanches.Value == 0)
                {
                    if (sb.Length != 0)
                    {
                        sb.Append("- ");
                    }
                }
                else
                {
                    if (sb.Length != 0)
                    {
                        sb.Append('-');
                    }
                    sb.Append(nbPlanches.Value);
                    sb.Append(' ');
                }
                sb.Append("pl.");
                isChained = false;
            }
            // Folds follow the same rule as plates. Pages "120" with 2 folds give "120 p.-2
            // dépl.", 0 folds alone give "dépl.", and plates plus folds chain as "120 p.-4 pl.-2
            // dépl.".
            if (nbDépliants.HasValue)
            {
                if (isChained)
                {
                    sb.Append(' ');
                }
                if (nbDépliants.Value == 0)
                {
                    if (sb.Length != 0)
                    {
                        sb.Append("- ");
                    }
                }
                else
                {
                    if (sb.Length != 0)
                    {
                        sb.Append('-');
                    }
                    sb.Append(nbDépliants.Value);
                    sb.Append(' ');
                }
                sb.Append("dépl.");
                isChained = false;
            }
            return sb.ToString();
        }

        /// <summary>
        /// Digital-file layout: the preamble without marques, then places and marques, an optional
        /// distributor, the first edition year, and a collation of "{characteristic} ({units}
        /// {format} : {size})". Marques are written through GenerateMarquesBeforeAnneeEdition
        /// directly, so the distributor can sit between the marques and the year.
        /// </summary>
        private void Generate(FlowDocumentXmlBuilder writer, PDD_OuvrageNumerique ouvrageNumerique)
        {
            bool writeDot, writeDash;
            GenerateCommonPreamblePart1(writer, out writeDot, out writeDash);            
            // GenerateCommonPreamblePart1 leaves the flags pending after the title and mentions,
            // so this flush writes them before the marques, and GenerateMarquesBeforeAnneeEdition
            // then finds them cleared.
            WriteDotDashIf(writer, ref writeDot, ref writeDash);
            string wPlace = string.Empty;
            if ((m_ISBDData.Marques != null) && (m_ISBDData.Marques.Count > 0))
            {

                var sb = new StringBuilder();
                this.GenerateMarquesBeforeAnneeEdition(ref writeDot, ref writeDash, true, s => sb.Append(s), null);
                writer.WriteString(sb.ToString());

                // Only the last marque's place is compared with the distributor's place, so a
                // place that matches an earlier marque is still repeated.
                wPlace = m_ISBDData.Marques.Last().LieuDePublication;
            }

            if (!string.IsNullOrWhiteSpace(m_ISBDData.Fournisseur)) 
            {
                if (writeDash)
                {
                    writer.WriteString(" ");
                }

                // The supplier place is written only when it differs from the place of the last
                // marque. With no marques, any non-empty supplier place differs from the empty
                // string.
                if(m_ISBDData.LieuPublicationFournisseur != wPlace)
                {
                    // With marque A at place X and distributor D at place Y, the output is "X : A
                    // ; Y : [diffusion] D". With D also at X, it is "X : A : [diffusion] D". Two
                    // null places compare equal, so they also skip this part.
                    writer.WriteString("; ");
                    writer.WriteString(m_ISBDData.LieuPublicationFournisseur);
                    writer.WriteString(" ");
                }                

                writer.WriteString(": [diffusion] ");
                writer.WriteString(m_ISBDData.Fournisseur);
                writeDot = !HasTerminatingPeriod(m_ISBDData.Fournisseur);
                writeDash = true;
            }

            var yearFound = false;
            foreach (var isbd in m_ISBDData.Eans)
            {
                foreach (var edition in isbd.Marches)
                {
                    if (edition.AnneeEdition.HasValue)
                    {
                        // The year is written bare only when nothing before it raised writeDash,
                        // for example with no marques, no distributor, and a year on the first
                        // EAN.
                        if (writeDash)
                        {
                            writer.WriteString(", ");
                        }
                        writer.WriteString(edition.AnneeEdition.Value.ToString());
                        yearFound = true;
                        break;
                    }
                }

                if (yearFound)
                {
                    break;
                }

                writeDot = writeDash = true;
            }

            WriteDotDashIf(writer, ref writeDot, ref writeDash);

            // The characteristic label opens the collation right after the flushed separators.
            writer.WriteString(ClientLayer.InstanceData.Instance.DescriptionPhysique.Caracteristique.GetLibelle(ouvrageNumerique.IdCaracteristique));
            writer.WriteString(" (");
            // Category 60 is a pack. Its units are listed each with its file format instead of
            // using the size or duration form.
            if (m_ISBDData.DescriptionPhysiqueData.IdCategorie != Constants.DescriptionPhysique.Categorie.IdFichierNumeriqueMultiformat)
            {
                GenerateUnites(writer, ref writeDot, ref writeDash);
                // Format id 1 prints no format label.
                if (ouvrageNumerique.IdFormatFichier != Constants.DescriptionPhysique.FormatFichier.IdAutre)
                {
                    writer.WriteString(" ");
                    writer.WriteString(ClientLayer.InstanceData.Instance.DescriptionPhysique.FormatFichier.GetLibelle(ouvrageNumerique.IdFormatFichier));
                }
                // A non-zero size takes precedence over the duration text; with neither, nothing
                // follows the format label.
                if (ouvrageNumerique.PoidsMoDecimal != decimal.Zero)
                {
                    writer.WriteString(" : ");
                    // The size uses up to three decimals in French format. For example 2.5 gives
                    // "2,5 Mo".
                    writer.WriteString(ouvrageNumerique.PoidsMoDecimal.ToString("0.###", FrenchCulture.CultureInfo));
                    writer.WriteString(" Mo");
                }
                else if (!string.IsNullOrEmpty(ouvrageNumerique.Duree))
                {
                    writer.WriteString(" : ");
                    writer.WriteString(ouvrageNumerique.Duree);
                }
            }
            else
            {
                GenerateUnitesPack(writer, ref writeDot, ref writeDash);
            }            
            writer.WriteString(")");
            // Raised unconditionally after the closing parenthesis, so zone 6 text, when present,
            // is preceded by ". - ".
            writeDot = writeDash = true;
            GenerateElementsContenusAndZone6(writer, ref writeDot, ref writeDash);            
            GenerateAllNotes(writer, null, ouvrageNumerique.ModeAcces, ouvrageNumerique.AdresseUrl);
            GenerateISBNs(writer);
            writer.WriteString("  ");
            GeneratePostamble(writer);
        }

        /// <summary>
        /// Same layout as the downloadable variant, except that every unit is labelled "accès
        /// streaming" with no format or size, and the liseuse label is passed on for the
        /// requirements note.
        /// </summary>
        private void Generate(FlowDocumentXmlBuilder writer, PDD_OuvrageNumeriqueEnLigne ouvrageNumerique)
        {
            bool writeDot, writeDash;
            GenerateCommonPreamblePart1(writer, out writeDot, out writeDash);
            WriteDotDashIf(writer, ref writeDot, ref writeDash);
            string wPlace = string.Empty;
            if ((m_ISBDData.Marques != null) && (m_ISBDData.Marques.Count > 0))
            {
                
                var sb = new StringBuilder();
                this.GenerateMarquesBeforeAnneeEdition(ref writeDot, ref writeDash, true, s => sb.Append(s), null);
                writer.WriteString(sb.ToString());

                wPlace = m_ISBDData.Marques.Last().LieuDePublication;
            }

            if (!string.IsNullOrWhiteSpace(m_ISBDData.Fournisseur))
            {
                if (writeDash)
                {
                    writer.WriteString(" ");
                }

                if (m_ISBDData.LieuPublicationFournisseur != wPlace)
                {
                    writer.WriteString("; ");
                    writer.WriteString(m_ISBDData.LieuPublicationFournisseur);
                    writer.WriteString(" ");
                }

                writer.WriteString(": [diffusion] ");
                writer.WriteString(m_ISBDData.Fournisseur);
                writeDot = !HasTerminatingPeriod(m_ISBDData.Fournisseur);
                writeDash = true;
            }

            var yearFound = false;
            foreach (var isbd in m_ISBDData.Eans)
            {
                foreach (var edition in isbd.Marches)
                {
                    if (edition.AnneeEdition.HasValue)
                    {
                        if (writeDash)
                        {
                            writer.WriteString(", ");
                        }
                        writer.WriteString(edition.AnneeEdition.Value.ToString());
                        yearFound = true;
                        break;
                    }
                }

                if (yearFound)
                {
                    break;
                }

                writeDot = writeDash = true;
            }

            WriteDotDashIf(writer, ref writeDot, ref writeDash);

            writer.WriteString(ClientLayer.InstanceData.Instance.DescriptionPhysique.Caracteristique.GetLibelle(ouvrageNumerique.IdCaracteristique));
            writer.WriteString(" (");
            GenerateUnites(writer, ref writeDot, ref writeDash, "accès streaming");
            writer.WriteString(")");
            writeDot = writeDash = true;
            GenerateElementsContenusAndZone6(writer, ref writeDot, ref writeDash);
            // Any non-null label, including an empty one, makes GenerateAllNotes write the browser
            // requirement note.
            var liseuseLibelle = ClientLayer.InstanceData.Instance.DescriptionPhysique.Liseuse.GetLibelle(ouvrageNumerique.IdLiseuse);
            GenerateAllNotes(writer, null, ouvrageNumerique.ModeAcces, ouvrageNumerique.AdresseUrl, liseuseLibelle);
            GenerateISBNs(writer);
            writer.WriteString("  ");
            GeneratePostamble(writer);
        }

        /// <summary>
        /// Packaging dimensions continue the collation with " ; " whatever the pending flags are. A
        /// null packaging, or one with zero height and width, writes nothing and leaves the flags
        /// as they were.
        /// </summary>
        private void Generate(FlowDocumentXmlBuilder writer, Packaging packaging, ref bool writeDot, ref bool writeDash)
        {
            if (packaging != null)
            {
                if ((packaging.HauteurMm != 0) || (packaging.LargeurMm != 0))
                {
                    writer.WriteString(" ; ");
                    // Same round-up as GenerateDimensions: 135 mm becomes (135+9)/10 = 14 cm.
                    // Thickness is only printed when non-zero, giving either "H x L cm" or "H x L
                    // x E cm".
                    writer.WriteString("{0} x {1} ", (packaging.HauteurMm + 9) / 10, (packaging.LargeurMm + 9) / 10);
                    if (packaging.EpaisseurMm != 0)
                    {
                        writer.WriteString("x {0} ", (packaging.EpaisseurMm + 9) / 10);
                    }
                    writer.WriteString("cm");
                    writeDot = writeDash = true;
                }
            }
        }

        /// <summary>
        /// Physical-media layout: units, an optional duration in parentheses such as " (D)", then
        /// packaging dimensions, followed by the shared tail.
        /// </summary>
        private void Generate(FlowDocumentXmlBuilder writer, PDD_SurSupportPhysique surSupportPhysique)
        {
            GenerateCommonPreamble(writer);
            bool writeDot = false, writeDash = false;
            GenerateUnites(writer, ref writeDot, ref writeDash);
            if (!string.IsNullOrEmpty(surSupportPhysique.DureeTexte))
            {
                writer.WriteString(" ({0})", surSupportPhysique.DureeTexte);
            }
            Generate(writer, surSupportPhysique.Packaging, ref writeDot, ref writeDash);
            GenerateElementsContenusAndZone6(writer, ref writeDot, ref writeDash);
            GenerateAllNotes(writer);
            GenerateISBNs(writer);
            writer.WriteString("  ");
            GeneratePostamble(writer);
        }

        /// <summary>
        /// Software layout: units, then the SonCouleur label after a space when its id is non-zero,
        /// then packaging dimensions and the shared tail.
        /// </summary>
        private void Generate(FlowDocumentXmlBuilder writer, PDD_Logiciel logiciel)
        {
            GenerateCommonPreamble(writer);
            bool writeDot = false, writeDash = false;
            GenerateUnites(writer, ref writeDot, ref writeDash);
            if (logiciel.IdSonCouleur != 0)
            {
                writer.WriteString(" {0}", ClientLayer.InstanceData.Instance.DescriptionPhysique.SonCouleur.GetLibelle(logiciel.IdSonCouleur));
            }
            Generate(writer, logiciel.Packaging, ref writeDot, ref writeDash);
            GenerateElementsContenusAndZone6(writer, ref writeDot, ref writeDash);
            GenerateAllNotes(writer);
            GenerateISBNs(writer);
            writer.WriteString("  ");
            GeneratePostamble(writer);
        }

        /// <summary>
        /// Like the next four overloads, this one renders through GenerateDefault without reading
        /// its profile argument.
        /// </summary>
        private void Generate(FlowDocumentXmlBuilder writer, PDD_CartographiePur cartgraphiePur)
        {
            GenerateDefault(writer);
        }

        private void Generate(FlowDocumentXmlBuilder writer, PDD_FichierNumerique fichierNumerique)
        {
            GenerateDefault(writer);
        }

        private void Generate(FlowDocumentXmlBuilder writer, PDD_JeuxNonElectroniques jeuxNonElectroniques)
        {
            GenerateDefault(writer);
        }

        private void Generate(FlowDocumentXmlBuilder writer, PDD_PackLibraire packLibraire)
        {
            GenerateDefault(writer);
        }

        private void Generate(FlowDocumentXmlBuilder writer, PDD_PlanchesPapeterie planchesPapeterie)
        {
            GenerateDefault(writer);
        }

        /// <summary>
        /// Writes the authors in one paragraph, separated by "  # " for relecture and ", "
        /// otherwise. With privilegedOnly, authors whose Privilege is false or null are skipped.
        /// prefix is written once, right after the paragraph opens, so it does not appear when no
        /// author qualifies.
        /// </summary>
        private bool GenerateAuteurs(
            FlowDocumentXmlBuilder writer, 
            IEnumerable<EnregistrementData.LocalAuteurData> auteurs, 
            bool forRelecture, 
            bool privilegedOnly,
            string prefix = null)
        {
            var first = false;
            // The auteurs parameter is not read; m_ISBDData.Auteurs is always iterated. The
            // paragraph is opened only on the first author written, so if no author qualifies, no
            // element is written and the method returns false.
            foreach (var aut in m_ISBDData.Auteurs)
            {
                if (privilegedOnly)
                {
                    if (!aut.Privilege.GetValueOrDefault())
                        continue;
                }
                if (first)
                {
                    writer.WriteString(forRelecture ? "  # " : ", ");
                }
                else
                {
                    first = true;
                    writer.WriteStartElement(FlowElement.Paragraph);
                    if (prefix != null)
                        writer.WriteString(prefix);
                }
                writer.WriteString(aut.FormeAutorite);
            }
            if (first)
            {
                writer.WriteEndElement();
            }
            return first;
        }

        /// <summary>
        /// Static collation builder for a profile: multiple pagination, pages, the illustration
        /// code and dimensions, in that order. Each part flushes pending separators, and pages and
        /// multiple pagination are wrapped in parentheses when something preceded them. With no
        /// flags and no prior text, pages "200", a code and 240 x 150 mm give "200 p. : {code} ; 24
        /// x 15 cm". Profiles other than PDD_PhysiqueLivres give an empty string.
        /// </summary>
        public static string GenerateCollation(PDD pdd, ref bool writeDot, ref bool writeDash, bool writeSeparator)
        {
            var sb = new StringBuilder();
            var physiqueLivres = pdd as PDD_PhysiqueLivres;
            if (physiqueLivres != null)
            {
                if (physiqueLivres.PaginationMultiple)
                {
                    if (writeDot)
                    {
                        sb.Append(".");
                    }
                    if (writeDash)
                    {
                        sb.Append(" - ");
                    }
                    if (writeSeparator)
                    {
                        sb.Append(" (");
                    }
                    if (!writeSeparator)
                    {
                        // Capitalised only when it opens the collation; after earlier text it
                        // appears as " (pagination multiple)".
                        sb.Append("Pagination multiple");
                    }
                    else
                    {
                        sb.Append("pagination multiple");
                    }
                    writeDot = writeDash = false;
                    if (writeSeparator)
                    {
                        sb.Append(')');
                    }
                    writeSeparator = true;
                }
                if (!string.IsNullOrWhiteSpace(physiqueLivres.NbPages))
                {
                    if (writeDot)
                    {
                        sb.Append(".");
                    }
                    if (writeDash)
                    {
                        sb.Append(" - ");
                    }
                    if (writeSeparator)
                    {
                        sb.Append(" (");
                    }
                    writeDot = writeDash = false;
                    sb.Append(physiqueLivres.NbPages);
                    sb.Append(" p.");
                    if (writeSeparator)
                    {
                        sb.Append(')');
                    }
                    writeSeparator = true;
                }
                if (physiqueLivres.IdIllustrations != 0)
                {
                    // As in the flow builder, the illustration label is capitalised when nothing
                    // precedes it in the collation.
                    var isLowerCase = !writeSeparator;
                    if (writeDot)
                    {
                        sb.Append(".");
                    }
                    if (writeDash)
                    {
                        sb.Append(" - ");
                    }
                    writeDash = writeDot = false;
                    if (writeSeparator)
                    {
                        sb.Append(" : ");
                    }
                    var s = ClientLayer.InstanceData.Instance.DescriptionPhysique.Illustration.Dictionary[physiqueLivres.IdIllustrations].Code;
                    if (isLowerCase)
                    {
                        sb.Append(char.ToUpper(s[0]) + s.Substring(1));
                    }
                    else
                    {
                        sb.Append(s);
                    }
                    writeSeparator = true;
                }
                sb.Append(GenerateDimensions(physiqueLivres, ref writeDot, ref writeDash, writeSeparator));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Instance wrapper that first lists counted units, then appends the static collation with
        /// writeSeparator set when any unit was listed. It returns an empty string when there is no
        /// physical description or no unit at all, even if the profile has pages. Three units of id
        /// 1 and pages "200" give "3 {label} (200 p.)".
        /// </summary>
        public string GenerateCollation(ref bool writeDot, ref bool writeDash)
        {
            if ((m_ISBDData.DescriptionPhysiqueData != null) &&
                (m_ISBDData.DescriptionPhysiqueData.Unites.Count > 0))
            {

                var sb = new StringBuilder();
                var writeSeparator = false;
                // Only units with id 1 and a count above 1 are listed here. For example a single
                // volume prints no count.
                var numberedUnits = m_ISBDData.DescriptionPhysiqueData.Unites.Where(item => ((item.Unite == 1) && (item.Nombre > 1))).ToList();
                if (numberedUnits.Count > 0)
                {
                    if (writeDot)
                    {
                        sb.Append(".");
                    }
                    if (writeDash)
                    {
                        sb.Append(" - ");
                    }
                    writeDash = writeDot = false;
                    foreach (NombreUnite nu in numberedUnits)
                    {
                        if (writeSeparator)
                        {
                            sb.Append(" ");
                        }
                        sb.AppendFormat("{0} ", nu.Nombre);
                        sb.Append(GetLibelle(nu));
                        writeSeparator = true;
                    }
                }
                sb.Append(GenerateCollation(m_ISBDData.DescriptionPhysiqueData.Profil, ref writeDot, ref writeDash, writeSeparator));
                return sb.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Index 12 gives "#N12", which matches the Name attribute written for sequence 12.
        /// </summary>
        public static String GetIndexAnchorUri(int index)
        {
            return "#" + String.Format(IndexAnchorName, index);
        }

        /// <summary>
        /// Returns the single static command shared by all instances.
        /// </summary>
        public static RoutedUICommand OpenFiche
        {
            get { return m_OpenFiche; }
        }

        /// <summary>
        /// Writes one self-contained summary paragraph: an optional anchor, an optional padded
        /// index, a hyperlink to "#" plus the record number, update details when present, and the
        /// Livre en main flag with ", Poche" when IsPoche holds.
        /// </summary>
        public void GenerateRelectureDonneesDeGestion(FlowDocumentXmlBuilder writer, bool includeSequenceNumber = true)
        {
            writer.WriteStartElement(FlowElement.Paragraph);
            // The anchor name matches GetIndexAnchorUri, so links "#N7" can jump to sequence 7.
            // Zero or negative numbers get no anchor.
            if (m_SequenceNumber > 0)
            {
                writer.WriteAttributeString(FlowAttribute.Name, String.Format(IndexAnchorName, m_SequenceNumber));
            }
            if (includeSequenceNumber)
            {
                writer.WriteString("- ");
                // Sequence 7 prints as " 00007 ".
                writer.WriteString(string.Format(" {0} ", LH_IndexStringFormat), m_SequenceNumber);
                writer.WriteString("-");
                writer.WriteString("  ");
            }
            writer.WriteStartElement(FlowElement.Hyperlink);
            // The link points to "#" plus the record number, the same fragment form
            // GetIndexAnchorUri uses for sequence anchors.
            writer.WriteAttributeString(FlowAttribute.NavigateUri, "#" + m_ISBDData.NoCalipse);
            writer.WriteString(m_ISBDData.NoCalipse);
            writer.WriteEndElement();
            if (m_ISBDData.MiseAJour != null)
            {
                writer.WriteString("  ");
                writer.WriteString("(");
                writer.WriteString("{0}", ClientLayer.InstanceData.Instance.Systeme.UtilisateurData.GetLibelle(m_ISBDData.MiseAJour.IdUtilisateur));
                writer.WriteString("  ");
                writer.WriteString("Dernière mise à jour :");
                writer.WriteString(" {0}", m_ISBDData.MiseAJour.Quand.ToShortDateString());
                writer.WriteString(")");
            }
            writer.WriteString("  ");
            writer.WriteString("Livre en main :");
            writer.WriteString(" {0}", m_ISBDData.LivreEnMain ? "Oui" : "Non");
            if (IsPoche())
            {
                writer.WriteString(", Poche");
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Opens the document and its resource block. The first WriteEndElement closes the
        /// Paragraph style and the second closes the resource element, so extraResources runs
        /// between them and must leave its own elements balanced.
        /// </summary>
        public static void GenerateBeginDocument(FlowDocumentXmlBuilder writer, bool injectCommandNamespace = false, Action<FlowDocumentXmlBuilder> extraResources = null)
        {
            writer.BeginDocument();

            if (injectCommandNamespace)
            {
                writer.IncludeAssemblyReference(m_CommandPrefix, typeof(ISBDGenerator));
            }

            writer.WriteStartResourceElement();

            // The default Paragraph style: Arial 12 with zero margin. extraResources can add to it
            // inside the same resource block.
            writer.WriteStyleElement(null, "{x:Type Paragraph}");
            writer.WriteSetter("TextElement.FontFamily", "Arial");
            writer.WriteSetter("TextElement.FontSize", "12");
            writer.WriteSetter("Block.Margin", "0");
            writer.WriteEndElement();
            if (extraResources != null)
                extraResources(writer);
            writer.WriteEndElement();
        }

        public static void GenerateEndDocument(FlowDocumentXmlBuilder writer)
        {
            writer.EndDocument();
        }

        /// <summary>
        /// Writes only the record's body elements; the caller handles begin and end. A missing
        /// physical description falls back to the default layout.
        /// </summary>
        public void GenerateBodyDocument(FlowDocumentXmlBuilder writer)
        {
            if (m_ISBDData.DescriptionPhysiqueData == null)
            {
                GenerateDefault(writer);
                return;
            }

            var pdd = m_ISBDData.DescriptionPhysiqueData.Profil;

            // PDD_OuvrageNumeriqueEnLigne is tested before PDD_OuvrageNumerique so that the more
            // specific overload is chosen when one derives from the other. An unlisted profile
            // writes nothing.
            if (pdd is PDD_PhysiqueLivres)
            {
                Generate(writer, (PDD_PhysiqueLivres)pdd);
            }
            else if (pdd is PDD_SurSupportPhysique)
            {
                Generate(writer, (PDD_SurSupportPhysique)pdd);
            }
            else if (pdd is PDD_Logiciel)
            {
                Generate(writer, (PDD_Logiciel)pdd);
            }
            else if (pdd is PDD_OuvrageNumeriqueEnLigne)
            {
                Generate(writer, (PDD_OuvrageNumeriqueEnLigne)pdd);
            }
            else if (pdd is PDD_OuvrageNumerique)
            {
                Generate(writer, (PDD_OuvrageNumerique)pdd);
            }
            else if (pdd is PDD_CartographiePur)
            {
                Generate(writer, (PDD_CartographiePur)pdd);
            }
            else if (pdd is PDD_FichierNumerique)
            {
                Generate(writer, (PDD_FichierNumerique)pdd);
            }
            else if (pdd is PDD_JeuxNonElectroniques)
            {
                Generate(writer, (PDD_JeuxNonElectroniques)pdd);
            }
            else if (pdd is PDD_PackLibraire)
            {
                Generate(writer, (PDD_PackLibraire)pdd);
            }
            else if (pdd is PDD_PlanchesPapeterie)
            {
                Generate(writer, (PDD_PlanchesPapeterie)pdd);
            }
        }

        /// <summary>
        /// Returns the full document as a string. The StringBuilder is read only after the using
        /// block has disposed the builder.
        /// </summary>
        public string Generate()
        {
            var sb = new StringBuilder();
            // Begin, body and end must run in this order inside one builder. The body's paragraphs
            // assume the document and resources are already open.
            using (var writer = new FlowDocumentXmlBuilder(sb))
            {
                GenerateBeginDocument(writer);
                GenerateBodyDocument(writer);
                GenerateEndDocument(writer);
            }
            return sb.ToString();
        }

    }
}
