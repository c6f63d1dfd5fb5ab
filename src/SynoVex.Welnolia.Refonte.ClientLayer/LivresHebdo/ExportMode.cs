/*
 * Holds the options of one export: the layout, display choices, the fields to leave out, the
 * output encoding, the note types to include and a few flags. The constructor creates empty sets
 * and sets the encoding to Mac. The other enums keep their first values (ISBD_LH, Code, DayMonth),
 * and the booleans start false.
 */
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;

namespace SynoVex.Welnolia.Refonte.ClientLayer.LivresHebdo
{
    public class ExportMode
    {
        public enum Format
        {
            ISBD_LH,
            Collections
        }

        public enum Indexation
        {
            Code,
            Libelle
        }
        
        public enum Date
        {
            DayMonth,
            Month,
            Day
        }

        public enum Filter
        {
            Theme,
            Dewey,
            DeweyLH,
            Genre,
            Public,
            Auteur,
            DateParution,
            Disponibilite,
            Marque,
            Titre,
            Resume,
        }

        public enum Encoding
        {
            UTF8,
            Mac,
            UTF16, // added for the LDM export (LivresHebdo/EnregistrementListLDMViewModel)
            ANSI, // added for the LDS export (LivresHebdo/EnregistrementListLDSViewModel)
        }

        public Format ExportFormat { get; set; }
        public Indexation IndexationDisplay { get; set; }

        public Date DateDisplay { get; set; }

        /// <summary>
        /// The set is created once and cannot be replaced from outside. Callers add or remove
        /// filters on this same instance, and the formatter checks it field by field.
        /// </summary>
        public HashSet<Filter> ToExclude { get; private set; }

        public bool HasTitleIndex { get; set; }
        public bool HasAuteurIndex { get; set; }

        public Encoding ExportEncoding { get; set; }

        /// <summary>
        /// Passed to the note generator to choose which note types appear in the summary line.
        /// </summary>
        public HashSet<TypeNote> TypeNoteSet { get; private set; }

        public bool DeltaOnly { get; set; }

        public ExportMode()
        {
            ToExclude = new HashSet<Filter>();
            // Mac is the default encoding unless a caller changes it.
            ExportEncoding = Encoding.Mac;
            TypeNoteSet = new HashSet<TypeNote>();
        }
    }
}
