/*
 * Reloads the company reference lists as id-label lists: products and specialities ordered by
 * Rang, and advertiser types, national identifier types and label types ordered by id. It then
 * rebuilds the derived tables.
 */
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Constants.Societe;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class SocieteDataService
    {
        /// <summary>Loads the products, specialities, advertiser types, national identifier types and label types from the database.</summary>
        public void ReloadAll(RefonteDataContext rdc)
        {
            m_ProduitList = rdc.Societe_Produit.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
            m_SpecialiteList = rdc.Societe_Specialite.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
            // The id is cast to the TypeAnnonceurLH enum, so this list is typed by that enum and
            // not by a plain number.
            m_TypeAnnonceurLHList = rdc.Societe_TypeAnnonceurLH.OrderBy(t => t.Id).AsEnumerable().Select(t => IdLibelle.New((TypeAnnonceurLH)t.Id, t.LibelleFr)).ToList();
            m_TypeIdentifiantNationalList = rdc.Societe_TypeIdentifiantNational.OrderBy(t => t.Id).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
            m_TypeLibelleList = rdc.Societe_TypeLibelle.OrderBy(t => t.Id).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
            // Called after all five lists are reassigned, so anything it derives from them sees
            // the new contents.
            InitialiseDerivedTables();
        }
    }
}
