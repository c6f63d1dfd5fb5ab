/*
 * Serves system reference data, from cached lists and from queries on a RefonteDataContext.
 * GetTableData packages the cached saved-query-type, user, pole, profile and supplier lists into
 * one snapshot. Reload dispatches a cache refresh by table, and ReloadUtilisateur rebuilds the
 * cached user list from the data context. GetUtilisateursPP lists natural-person users holding a
 * given profile, narrowed by the current principal's roles and an optional pole. It labels each
 * user with their name, every profile they hold and their pole.
 */
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Systeme;
using SynoVex.Welnolia.Refonte.DataContracts.Systeme;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.Security;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using System.Text;
using SynoVex.Utility;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class SystemeDataService : SystemeTableData
    {
        protected volatile ILookup<byte, IdLibelle<short>> m_PolePerType;

        /// <summary>
        /// The lists are read from the current caches at call time, and tableDataUpdateVersion is
        /// copied into the result unchanged.
        /// </summary>
        public TableData GetTableData(int tableDataUpdateVersion)
        {
            return new TableData
            {
                TypeRequeteSauvee = TypeRequeteSauvee.List,
                UtilisateurList = UtilisateurData.List,
                PoleList = Pole.List,
                ProfilList = Profil.List,
                FournisseurList = Fournisseur.List,
                TableDataUpdateVersion = tableDataUpdateVersion
            };
        }

        private void ReloadUtilisateur(RefonteDataContext rdc)
        {
            // Swaps in a new cache in one assignment, with entries ordered by UserName and display
            // names built from Prenom and Nom with an empty first argument.
            m_UtilisateurData = new CodeLibelleData<int, DataContracts.Utilisateur.UtilisateurData>(rdc.Systeme_Utilisateur
                .OrderBy(su => su.UserName)
                .Select(su => new DataContracts.Utilisateur.UtilisateurData(su.Id, su.UserName, FrenchCulture.ConstructPersonName("", su.Prenom, su.Nom), su.IdTypeUtilisateur, su.IdPole)));
        }

        internal void Reload(TableClose tableClose, RefonteDataContext rdc)
        {
            switch (tableClose)
            {
                case TableClose.Systeme_Utilisateur:
                    ReloadUtilisateur(rdc);
                    break;
                // Only the user table can be reloaded here, and any other TableClose value throws
                // NotSupportedException.
                default:
                    throw new System.NotSupportedException();
            }
        }

        public IList<IdCodeLibelle<int>> GetUtilisateursPP(string idProfil, short? idPole, RefonteDataContext rdc)
        {
            // The starting query selects users of type PersonnePhysique linked to idProfil. Each
            // filter below only extends the query, which is not run until ToList.
            var queryUtilisateur = rdc.Systeme_UtilisateurProfil
                .Where(sup => sup.IdProfil == idProfil && sup.Systeme_Utilisateur.IdTypeUtilisateur == Constants.Systeme.TypeUtilisateur.PersonnePhysique)
                .Select(sup => sup.Systeme_Utilisateur);

            var user = CustomPrincipal.Current;
            // Without the All role, a caller with the Pole role and a pole of their own sees only
            // that pole's users, and anyone else sees only themselves.
            if (!user.IsInRole("List.Utilisateur.All"))
            {
                if (user.IsInRole("List.Utilisateur.Pole") && user.IdPole.HasValue)
                    queryUtilisateur = queryUtilisateur.Where(su => su.IdPole == user.IdPole);
                else
                    queryUtilisateur = queryUtilisateur.Where(su => su.Id == user.Id);
            }
            // idPole narrows the role scope and never widens it, so a pole-restricted caller who
            // asks for another pole gets an empty list.
            if (idPole != null)
                queryUtilisateur = queryUtilisateur.Where(su => su.IdPole == idPole);

            var listUtilisateur = queryUtilisateur.OrderBy(su => su.UserName).ToList();
            var idsUtilisateur = listUtilisateur.Select(su => su.Id).ToList();
            // Fetches every profile of the selected users in one query, not just idProfil, so each
            // label lists all of that user's profiles.
            var lookupProfil = rdc.Systeme_UtilisateurProfil
                .Where(sup => idsUtilisateur.Contains(sup.IdUtilisateur))
                .ToList().ToLookup(sup => sup.IdUtilisateur, sup => sup.IdProfil);

            var result = new List<IdCodeLibelle<int>>();
            foreach (var itemUtilisateur in listUtilisateur)
            {
                // Builds "Prenom Nom" and drops the space when either part is empty: with Prenom
                // "" and Nom "N", the text is "N".
                var stringBuilder = new StringBuilder(itemUtilisateur.Prenom);
                if (itemUtilisateur.Nom.Length > 0)
                {
                    if (itemUtilisateur.Prenom.Length > 0)
                        stringBuilder.Append(' ');
                    stringBuilder.Append(itemUtilisateur.Nom);
                }

                // When both names are empty, the user name in guillemets is used instead, for
                // example «u1».
                if (stringBuilder.Length == 0)
                    stringBuilder.Append('«').Append(itemUtilisateur.UserName).Append('»');

                // Closes the label with the joined profiles in parentheses, followed by " ; " and
                // the pole label when the user has a pole.
                stringBuilder.Append(" (").Append(StringUtils.Join(lookupProfil[itemUtilisateur.Id].ToArray()));
                if (itemUtilisateur.IdPole != null)
                    stringBuilder.Append(" ; ").Append(m_Pole[itemUtilisateur.IdPole.Value].Libelle);
                stringBuilder.Append(')');

                result.Add(new IdCodeLibelle<int>(itemUtilisateur.Id, itemUtilisateur.UserName, stringBuilder.ToString()));
            }
            return result;
        }
    }
}
