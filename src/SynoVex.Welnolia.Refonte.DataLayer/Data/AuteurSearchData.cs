/*
 * Gathers what a search over one author needs: summary list data, searchable name forms, creation
 * and update audit fields, linked authors and contribution ids. The constructor only builds the
 * list data from the author id, and the caller must fill the rest. IsSearchDataValid then reports
 * whether every required part was supplied and whether the update fields agree.
 */
using System;
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Auteur;

namespace SynoVex.Welnolia.Refonte.DataLayer.Data
{
    public class AuteurSearchData
    {
        public AuteurListData2 listData;
        public SearchFormes searchFormes;
        public DateTime quandCreation;
        public int idUtilisateurCreation;
        public DateTime? quandMiseAJour;
        public int? idUtilisateurMiseAJour;
        /// <summary>
        /// Linked authors use this same type, so one search object can hold a tree of related
        /// authors; the validity check needs a sequence here, though it may be empty.
        /// </summary>
        public IEnumerable<AuteurSearchData> AuteursLies;
        public bool hasEnregistrements;
        public IEnumerable<Int16> idsContribution;
        /// <summary>
        /// Only listData is set here, so searchFormes, AuteursLies and idsContribution start null
        /// and IsSearchDataValid stays false until the caller assigns all three.
        /// </summary>
        internal AuteurSearchData(int idAuteur)
        {
            listData = new AuteurListData2(idAuteur);
        }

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
                // The update date and the updating user must be both present or both absent: a
                // date with a null user gives true XOR false, which is true, so the data is
                // rejected.
                if (quandMiseAJour.HasValue ^ idUtilisateurMiseAJour.HasValue)
                {
                    return false;
                }
                if (AuteursLies == null)
                {
                    return false;
                }
                if (idsContribution == null)
                {
                    return false;
                }
                return true;
            }
        }
    }
}
