/*
 * Base for cached Systeme lookup tables, held in protected volatile fields that derived classes
 * may assign and exposed through read-only getters. The three methods build display lists from the
 * user table: GetUsernameWithLibelleList orders by Code and labels each entry "Code (Libelle)",
 * GetSortedIdUtilisateur returns ids ordered by Libelle, and ComposeSortedUserList resolves a
 * given set of ids, keeping unknown ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Utilisateur;

namespace SynoVex.Welnolia.Refonte.Shared.TableData
{
    /// <summary>
    /// Tables du module Systeme
    /// </summary>
    public abstract class SystemeTableData
    {
        protected volatile LibelleData<byte> m_TypeRequeteSauvee;
        protected volatile CodeLibelleData<int, UtilisateurData> m_UtilisateurData;
        protected volatile LibelleData<short> m_Pole;
        protected volatile LibelleData<string> m_Profil;
        protected volatile FournisseurData m_Fournisseur;

        //retourne la liste des utilisateurs pour la droplist en ordre librairie
        public IList<IdLibelle<int>> GetUsernameWithLibelleList()
        {
            var sortedUserList = new List<IdLibelle<int>>(m_UtilisateurData.Count);
            var labelBuilder = new StringBuilder(128);

            foreach (UtilisateurData userItem in m_UtilisateurData.List.OrderBy(icl => icl.Code))
            {
                // The builder is reused across iterations, so it is cleared first; an empty
                // Libelle leaves the bare code, e.g. code "ADM" with Libelle "Admin" gives "ADM
                // (Admin)", and with "" gives "ADM".
                labelBuilder.Length = 0;
                labelBuilder.Append(userItem.Code);
                if (userItem.Libelle.Length != 0)
                {
                    labelBuilder.Append(" (").Append(userItem.Libelle).Append(')');
                }

                sortedUserList.Add(new IdLibelle<int>(userItem.Id, labelBuilder.ToString()));
            }
            return sortedUserList;
        }

        //retourne une liste des Id triée par Libelle alphabétique
        public int[] GetSortedIdUtilisateur()
        {
            return m_UtilisateurData.List.OrderBy(item => item.Libelle).Select(item => item.Id).ToArray();
        }

        //retourne la liste des utilisateurs en fonction des Id en ordre de libellé.
        public IList<IdCodeLibelle<int>> ComposeSortedUserList(ICollection<int> ids)
        {
            var sortedUserList = new List<IdCodeLibelle<int>>(ids.Count);

            foreach (var id in ids)
            {
                // Looked up through the UtilisateurData property; a null result means the id is
                // not in the table.
                var userItem = UtilisateurData.GetItemOrDefault(id);

                if (userItem == null)
                {
                    // Unknown ids are kept with an empty code and label, so the sort below places
                    // them first.
                    sortedUserList.Add(new IdCodeLibelle<int>(id, string.Empty, string.Empty));
                }
                else
                {
                    sortedUserList.Add(new IdCodeLibelle<int>(id, userItem.Code, string.Format("{0} ({1})", userItem.Code, userItem.Libelle)));
                }
            }

            // Sorts on the composed "Code (Libelle)" label, so the order effectively follows Code;
            // string.CompareTo is culture-sensitive, and List.Sort is not stable.
            sortedUserList.Sort((x, y) => x.Libelle.CompareTo(y.Libelle));

            return sortedUserList;
        }

        //GETTER SETTER
        public LibelleData<byte> TypeRequeteSauvee
        {
            get { return m_TypeRequeteSauvee; }
        }

        public CodeLibelleData<int, UtilisateurData> UtilisateurData
        {
            get { return m_UtilisateurData; }
        }

        public LibelleData<short> Pole
        {
            get { return m_Pole; }
        }

        public LibelleData<string> Profil
        {
            get { return m_Profil; }
        }

        public FournisseurData Fournisseur
        {
            get { return m_Fournisseur; }
        }
    }
}
