/*
 * Carries data only: a boolean flag, a list of mention strings, and two lists holding TitreContenu
 * items and nested TitrailleDetails objects; nothing initialises them, so each stays null until
 * set.
 */
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.DataContracts.Data;

namespace SynoVex.Welnolia.Refonte.Shared.Factories
{
    public class TitrailleDetailsZone7_4
    {
        public bool IsRéunit { get; set; }

        /// <summary>
        /// Détail CDT Zone 7.4 libelle1
        /// </summary>
        public IList<string> MentionListFirstGroupe { get; set; }

        public IList<TitrailleDetails.TitreContenu> TitreContenuList { get; set; }
        public IList<TitrailleDetails> ElementContenuList { get; set; }
    }
}
