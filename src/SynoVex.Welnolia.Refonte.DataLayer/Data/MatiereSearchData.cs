/*
 * Carries one subject entry for search: its list data, searchable forms, match flags and audit
 * fields. The constructor builds only the list data from the subject id, so searchFormes must be
 * assigned before IsSearchDataValid returns true.
 */
using System;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Matiere;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Data
{
    public class MatiereSearchData
    {
        public MatiereListData listData;
        public SearchFormes searchFormes;

        public int noCalipseId;
        public bool isRapproché;
        public bool hasEnregistrements;
        public DateTime quandCreation;
        public int idUtilisateurCreation;
        public DateTime? quandMiseAJour;
        public int? idUtilisateurMiseAJour;

        internal MatiereSearchData(int idMatiere)
        {
            listData = new MatiereListData(idMatiere);
        }

        /// <summary>
        /// Only the list data and the forms are checked; unlike the author search data, the update
        /// date and the updating user are not required to agree.
        /// </summary>
        public bool IsSearchDataValid
        {
            get
            {
                if (listData == null)
                {
                    return false;
                }
                if (searchFormes == null)
                {
                    return false;
                }
                return true;
            }
        }
    }
}
