/*
 * Refills the legal-entity service's cached lookups from one RefonteDataContext: activities, legal
 * categories and forms, author contract types, and three management-block lists. Each table is
 * sorted in SQL by Id or Rang, then AsEnumerable switches to memory for the projection, so each
 * list keeps that sort order. Every field is replaced by a new list rather than updated in place,
 * so readers that still hold the old list keep seeing the old rows.
 */
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ActeurJuridique;
using SynoVex.Welnolia.Refonte.Shared;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class ActeurJuridiqueDataService
    {
        /// <summary>Loads the activities, legal categories and forms, author contract types and the management blocks of legal entities and departments.</summary>
        public void ReloadAll(RefonteDataContext rdc)
        {
            // The Id is cast to the ActivitéDépartementCommercial enum, and the rows are wrapped
            // in LibelleData rather than a plain list.
            m_ActivitéDépartementCommercial = LibelleData.New(rdc.Societe_ActiviteDepartementCommercial.OrderBy(t => t.Id).AsEnumerable().Select(t => IdLibelle.New((Constants.Societe.ActivitéDépartementCommercial)t.Id, t.LibelleFr)));
            m_ActiviteEditionDataList = rdc.Societe_ActiviteEdition.OrderBy(t => t.Id).AsEnumerable().Select(t => new ActiviteEditionData { Id = t.Id, CodeCalipse = t.CodeCalipse, Libelle = t.LibelleFr, IdParent = t.IdParent, IsActiviteNonPersonnePhysique = t.IsActiviteNonPersonnePhysique, IsActivitePersonnePhysique = t.IsActivitePersonnePhysique }).ToList();
            m_ActivitePrincipaleDataList = rdc.Societe_ActivitePrincipale.OrderBy(t => t.Id).AsEnumerable().Select(t => new ActivitePrincipaleData { Id = t.Id, CodeCalipse = t.CodeCalipse, Libelle = t.LibelleFr, IdParent = t.IdParent, IsActiviteNonPersonnePhysique = t.IsActiviteNonPersonnePhysique, IsActivitePersonnePhysique = t.IsActivitePersonnePhysique }).ToList();
            m_CategorieJuridiqueList = rdc.Societe_CategorieJuridique.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
            m_FormeJuridiqueDataList = rdc.Societe_FormeJuridique.OrderBy(t => t.Rang).AsEnumerable().Select(t => new FormeJuridiqueData { Id = t.Id, IdCategorieJuridique = t.IdCategorieJuridique, IdLocalitePays = t.IdLocalitePays, Abbreviation = t.AbreviationFr, Libelle = t.LibelleFr }).ToList();
            m_TypeContratAuteurList = rdc.Societe_TypeContratAuteur.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
            // Called once the six lists above hold the reloaded rows; at this point the three
            // block lists below still hold their previous values.
            InitialiseDerivedTables();
            m_BlockGestionActeurJuridiqueList = rdc.Societe_BlockGestionActeurJuridique.OrderBy(t => t.Id).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
            m_BlockGestionDepartementCommercialList = rdc.Societe_BlockGestionDepartementCommercial.OrderBy(t => t.Id).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
            m_BlockGestionDepartementEditorialList = rdc.Societe_BlockGestionDepartementEditorial.OrderBy(t => t.Id).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
        }
    }
}
