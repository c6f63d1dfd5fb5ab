/*
 * Reloads the system reference data: saved-query types ordered by id, users through
 * ReloadUtilisateur, poles ordered by Rang, profiles ordered by label, and suppliers ordered by
 * Rang with their content flags.
 */
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Systeme;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class SystemeDataService
    {
        /// <summary>Loads the saved-query types, users, poles, profiles and suppliers from the database.</summary>
        public void ReloadAll(RefonteDataContext rdc)
        {
            m_TypeRequeteSauvee = LibelleData.New(rdc.Systeme_TypeRequeteSauvee.OrderBy(t => t.Id).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.Libelle)));
            ReloadUtilisateur(rdc);
            // Poles are read once and give both the flat label data and a lookup grouped by pole
            // type.
            var poles = rdc.Systeme_Pole.OrderBy(t => t.Rang).ToList();
            m_Pole = LibelleData.New(poles.Select(t => IdLibelle.New(t.Id, t.Libelle)));
            // ToLookup allows many poles per type and returns an empty sequence for a type that
            // has no pole, so callers need no key check.
            m_PolePerType = poles.ToLookup(t => t.IdTypePole, t => IdLibelle.New(t.Id, t.Libelle));
            m_Profil = LibelleData.New(rdc.Systeme_Profil.OrderBy(t => t.Libelle).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.Libelle)));
            // Each supplier id is cast to the Fournisseur enum and carries the cover, digital
            // copy, XML and ONIX flags of its row.
            m_Fournisseur = new FournisseurData(rdc.Systeme_Fournisseur.OrderBy(t => t.Rang).AsEnumerable().Select(t => new FournisseurIdLibelle((Constants.Systeme.Fournisseur)t.Id, t.Libelle)
            {
                Couverture = t.Couverture,
                CopieNumeriqueArgumentaire = t.CopieNumeriqueArgumentaire,
                CopieNumeriqueTableDesMatieres = t.CopieNumeriqueTableDesMatieres,
                XmlArgumentaire = t.XmlArgumentaire,
                XmlTableDesMatieres = t.XmlTableDesMatieres,
                ONIX = t.ONIX
            }));
        }
    }
}
