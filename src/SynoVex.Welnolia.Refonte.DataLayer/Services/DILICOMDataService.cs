/*
 * Loads the DILICOM code tables from the database into the reference lists inherited from
 * DILICOMTableData. ReloadAll reads each of twelve tables through the given data context and
 * replaces the matching field with a new list of code and label pairs. The fields are assigned one
 * after another, so if a read throws partway, the fields before it already hold new data while the
 * rest keep their previous lists.
 */
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    /// <summary>
    /// Exposes the DILICOM reference data inherited from DILICOMTableData, loaded by ReloadAll.
    /// </summary>
    public class DILICOMDataService : DILICOMTableData
    {
        /// <summary>Reloads the DILICOM code tables from the database.</summary>
        public void ReloadAll(RefonteDataContext rdc)
        {
            // ToList runs the query first, so IdLibelle.New is called in memory on each fetched
            // row, pairing its Code with its Libelle. Every following line applies this same
            // pattern to its own table.
            mouvement = LibelleData.New(rdc.ImportsDILICOM_Mouvement.ToList().Select(x => IdLibelle.New(x.Code, x.Libelle)));
            disponibilite = LibelleData.New(rdc.ImportsDILICOM_Disponibilite.ToList().Select(x => IdLibelle.New(x.Code, x.Libelle)));
            typePrix = LibelleData.New(rdc.ImportsDILICOM_TypePrix.ToList().Select(x => IdLibelle.New(x.Code, x.Libelle)));
            retour = LibelleData.New(rdc.ImportsDILICOM_Retour.ToList().Select(x => IdLibelle.New(x.Code, x.Libelle)));
            typeProduit = LibelleData.New(rdc.ImportsDILICOM_TypeProduit.ToList().Select(x => IdLibelle.New(x.Code, x.Libelle)));
            presentationMagasin = LibelleData.New(rdc.ImportsDILICOM_PresentationMagasin.ToList().Select(x => IdLibelle.New(x.Code, x.Libelle)));
            presentationEditeur = LibelleData.New(rdc.ImportsDILICOM_PresentationEditeur.ToList().Select(x => IdLibelle.New(x.Code, x.Libelle)));
            produitLie = LibelleData.New(rdc.ImportsDILICOM_ProduitLie.ToList().Select(x => IdLibelle.New(x.Code, x.Libelle)));
            symbolisation = LibelleData.New(rdc.ImportsDILICOM_Symbolisation.ToList().Select(x => IdLibelle.New(x.Code, x.Libelle)));
            diffusion = LibelleData.New(rdc.ImportsDILICOM_Diffusion.ToList().Select(x => IdLibelle.New(x.Code, x.Libelle)));
            _public = LibelleData.New(rdc.ImportsDILICOM_Public.ToList().Select(x => IdLibelle.New(x.Code, x.Libelle)));
            motifSuppression = LibelleData.New(rdc.ImportsDILICOM_MotifSuppression.ToList().Select(x => IdLibelle.New(x.Code, x.Libelle)));
        }
    }
}
