/*
 * Joins contained titles whose mentions come as ready-made strings: titles of one group are
 * appended together, and the group's mentions follow after " / ". The caller decides when a new
 * group starts, and BuildTitraille writes the last group's mentions.
 */
using System;

namespace SynoVex.Welnolia.Refonte.Shared.Factories
{
    public class TitreContenuNativeGrouper : TitreContenuGrouper
    {
        private string m_MentionsNatives;

        public TitreContenuNativeGrouper(bool useQuotes) : base(useQuotes)
        {
        }

        public void SetMentionsNatives(string mentionsNatives)
        {
            m_MentionsNatives = mentionsNatives ?? "";
        }

        /// <summary>
        /// The first title needs mentions, either passed here or set earlier with
        /// SetMentionsNatives; otherwise it throws InvalidOperationException. A new group first
        /// writes the previous group's mentions, then keeps mentionsNatives, where null means none.
        /// </summary>
        public void AddTitreContenu(string titre, byte typeTitre, bool isNouveauGroupe, string mentionsNatives)
        {
            if (m_Titraille == null)
            {
                m_PrevTypeTitre = 0;
                AppendTitre(titre, typeTitre, true);

                if (mentionsNatives == null)
                {
                    if (m_MentionsNatives == null)
                        throw new InvalidOperationException();
                }
                else
                {
                    m_MentionsNatives = mentionsNatives;
                }
                return;
            }
            
            if (!isNouveauGroupe)
            {
                AppendTitre(titre, typeTitre, false);
                return;
            }

            if (m_MentionsNatives?.Length > 0)
            {
                m_Titraille.Append(TitrailleFactory.TitreMentionSeparator).Append(m_MentionsNatives);
            }

            AppendTitre(titre, typeTitre, true);

            m_MentionsNatives = mentionsNatives;
        }

        public string BuildTitraille(bool appendDots)
        {
            if (m_Titraille == null)
            {
                return "";
            }

            if (appendDots)
            {
                m_Titraille.Append("...");
            }

            if (m_MentionsNatives?.Length > 0)
            {
                m_Titraille.Append(TitrailleFactory.TitreMentionSeparator).Append(m_MentionsNatives);
            }

            return m_Titraille.ToString();
        }
    }
}
