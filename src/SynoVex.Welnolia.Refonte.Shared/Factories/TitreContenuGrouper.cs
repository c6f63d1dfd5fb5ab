/*
 * Builds one growing string of contained titles, and the previous title's type carries over
 * between calls to choose the linking word. Derived groupers call AppendTitre for each title,
 * passing isFirst when the title opens a new group.
 */
using System.Text;

namespace SynoVex.Welnolia.Refonte.Shared.Factories
{
    /// <summary>
    /// Appends contained titles with French linking words. A new group is joined by ". " and the
    /// first word is capitalised, while titles in the same group are joined by " ; ".
    /// </summary>
    public class TitreContenuGrouper
    {
        public const string RéunitPrefix = "Contient";
        public const string ContientAussiPrefix = "Contient aussi";

        public const string GroupeTitreContenuSeparator = ". ";
        public const string TitreContenuSeparator = " ; ";

        public const string FirstPrécédéDePrefix = "Précédé de ";
        public const string NextPrécédéDePrefix = "précédé de ";
        public const string FirstSuiviDePrefix = "Suivi de ";
        public const string NextSuiviDePrefix = "suivi de ";
        public const string FirstEtDePrefix = "Et de ";
        public const string NextEtDePrefix = "et de ";

        /// <summary>
        /// The type of the last appended title, so that a repeat of the same type reads "et de"; it
        /// is 0 before any title.
        /// </summary>
        protected byte m_PrevTypeTitre;

        /// <summary>
        /// Stays null until the first title, which lets derived classes tell that nothing was
        /// added.
        /// </summary>
        protected StringBuilder m_Titraille;

        private readonly bool m_UseQuotes;

        public TitreContenuGrouper(bool useQuotes)
        {
            m_UseQuotes = useQuotes;
        }

        protected void AppendTitre(string titre, byte typeTitre, bool isFirst)
        {
            // The first title gets no separator because the builder is only created here. For
            // example, A (first), B (same group) and C (new group) give "A ; B. C".
            if (m_Titraille == null)
            {
                m_Titraille = new StringBuilder();
            }
            else
            {
                m_Titraille.Append(isFirst ? GroupeTitreContenuSeparator : TitreContenuSeparator);
            }

            switch (typeTitre)
            {
                // Type 1 reads "précédé de" and type 2 reads "suivi de". Repeating the same type
                // gives "et de", and other types get no prefix.
                case Constants.Enregistrement.TypeTitre.IdPrecedeDe:
                    // For example, two type 1 titles that each start a group give "Précédé de A.
                    // Et de B".
                    if (m_PrevTypeTitre == Constants.Enregistrement.TypeTitre.IdPrecedeDe)
                    {
                        m_Titraille.Append(isFirst ? FirstEtDePrefix : NextEtDePrefix);
                    }
                    else
                    {
                        m_Titraille.Append(isFirst ? FirstPrécédéDePrefix : NextPrécédéDePrefix);
                    }
                    break;
                case Constants.Enregistrement.TypeTitre.IdSuiviDe:
                    if (m_PrevTypeTitre == Constants.Enregistrement.TypeTitre.IdSuiviDe)
                    {
                        m_Titraille.Append(isFirst ? FirstEtDePrefix : NextEtDePrefix);
                    }
                    else
                    {
                        m_Titraille.Append(isFirst ? FirstSuiviDePrefix : NextSuiviDePrefix);
                    }
                    break;
            }
            // Set for every type, so a title of another type in between breaks the "et de" chain.
            m_PrevTypeTitre = typeTitre;

            // The quotes wrap only the title and leave the prefix outside them.
            if (m_UseQuotes) m_Titraille.Append('"');
            m_Titraille.Append(titre);
            if (m_UseQuotes) m_Titraille.Append('"');
        }
    }
}
