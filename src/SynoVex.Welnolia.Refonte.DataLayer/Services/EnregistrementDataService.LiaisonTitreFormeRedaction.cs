/*
 * Builds, for each requested record, an ordered list of normalized labels from its redaction
 * title-form links, each paired with a catalogue flag. One query loads and groups the link rows.
 * The collectivity and person ids they need are then resolved in two batch calls. Each link is
 * formatted by category through TitreFormeUtils into a reused StringBuilder. Throughout, values
 * from the linked TitreForme take precedence over the link's own values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services.AuteurHelpers;
using SynoVex.Welnolia.Refonte.DataLayer.Services.FormeHelpers;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Utility;
using Categorie = SynoVex.Welnolia.Refonte.Constants.TitreForme.Categorie;


namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class EnregistrementDataService : EnregistrementTableData
    {
        private static IDictionary<int, IList<Tuple<bool, IdLibelle<int>>>> GetLiaisonTitreFormeListRedaction(IEnumerable<int> idsEnregistrement, RefonteDataContext rdc)
        {
            // Rows are sorted by RangTitreForme before ToLookup, so each record's group keeps that
            // rank order. The linked TitreForme category goes through byte? so that a missing
            // TitreForme gives null rather than failing.
            var liaisonsTitreForme = rdc.Enregistrement_RedactionLiaisonTitreForme
                .Where(erltf => idsEnregistrement.Contains(erltf.IdEnregistrement))
                .OrderBy(erltf => erltf.RangTitreForme)
                .Select(erltf => new
                {
                    erltf.IdEnregistrement,
                    erltf.CatalogueExposition,
                    erltf.DateDebut,
                    erltf.DateFin,
                    erltf.IdTitreForme,
                    TfCategorie = (Categorie?)(byte?)erltf.TitreForme_TitreForme.IdCategorie,
                    TfIdCollectiviteAccueil = erltf.TitreForme_TitreForme.IdCollectiviteAccueil,
                    TfVille = erltf.TitreForme_TitreForme.Ville,
                    TfDate = erltf.TitreForme_TitreForme.Date,
                    TfIdPersonne = erltf.TitreForme_TitreForme.IdPersonne,
                    Categorie = (Categorie?)erltf.IdCategorie,
                    erltf.IdCollectiviteAccueil,
                    erltf.PropositionCollectiviteAccueilForme,
                    erltf.Ville,
                    erltf.Date,
                    erltf.IdPersonne,
                    erltf.PropositionPersonneForme
                })
                .ToLookup(item => item.IdEnregistrement);

            // Takes the linked TitreForme's collectivity id where present, otherwise the link's
            // own id. Union drops duplicates, so an id shared by several links is resolved only
            // once.
            var idsColl =
                liaisonsTitreForme.SelectMany(item =>
                    item.Where(it => it.TfIdCollectiviteAccueil.HasValue)
                        .Select(it => it.TfIdCollectiviteAccueil.Value))
                .Union(liaisonsTitreForme.SelectMany(item =>
                    item.Where(it => !it.TfIdCollectiviteAccueil.HasValue && it.IdCollectiviteAccueil.HasValue)
                        .Select(it => it.IdCollectiviteAccueil.Value)));

            // Person ids follow the same precedence as collectivities: the TitreForme's person
            // first, then the link's own person.
            var idsAuteur =
                liaisonsTitreForme.SelectMany(item =>
                    item.Where(it => it.TfIdPersonne.HasValue)
                        .Select(it => it.TfIdPersonne.Value))
                .Union(liaisonsTitreForme.SelectMany(item =>
                    item.Where(it => !it.TfIdPersonne.HasValue && it.IdPersonne.HasValue)
                        .Select(it => it.IdPersonne.Value)));

            // Both lookups are done once for all records, not once per link; the dictionaries are
            // keyed by collectivity or person id.
            var dicColl = CollectiviteDataService.GetFormesAutorite(idsColl, true, rdc, false, true);
            var dicAuteur = PersonneDataService.GetFormesAutorite(idsAuteur, rdc, true, false, true);

            var result = new Dictionary<int, IList<Tuple<bool, IdLibelle<int>>>>();

            foreach (var liaisonsEnreg in liaisonsTitreForme)
            {
                var items = new List<Tuple<bool, IdLibelle<int>>>();
                var sb = new StringBuilder();
                foreach (var item in liaisonsEnreg)
                {
                    // The builder is shared across items, so it must be emptied before each one,
                    // or labels would run together.
                    sb.Length = 0;
                    // The TitreForme category wins over the link's category. For example,
                    // TfCategorie null and Categorie Traite gives Traite. If both are null, the
                    // item adds nothing.
                    var cat = item.TfCategorie ?? item.Categorie;
                    if (cat.HasValue)
                    {
                        switch (cat.GetValueOrDefault())
                        {
                            case Categorie.Exposition:
                                string formeCollAcc;
                                // When a TitreForme is linked, only its collectivity id is looked
                                // up, even if that id is null; the link's own id is not tried.
                                if (item.IdTitreForme.HasValue)
                                {
                                    formeCollAcc = dicColl.ItemOrDefault(item.TfIdCollectiviteAccueil);
                                }
                                else if (item.IdCollectiviteAccueil.HasValue)
                                {
                                    formeCollAcc = dicColl.ItemOrDefault(item.IdCollectiviteAccueil.Value);
                                }
                                else
                                {
                                    // Without any collectivity id, the free-text proposal is
                                    // formatted directly instead of using the batch lookup.
                                    formeCollAcc = FormeXml.FormeNormeeCollectivite(item.PropositionCollectiviteAccueilForme, null, false, true);
                                }
                                // The city also follows the precedence rule: the TitreForme's city
                                // first, otherwise the link's city.
                                TitreFormeUtils.ConstructExpositionFormeNormée(
                                    sb,
                                    item.TfVille ?? item.Ville,
                                    formeCollAcc,
                                    item.DateDebut,
                                    item.DateFin);
                                break;
                            case Categorie.Traite:
                                TitreFormeUtils.ConstructTraitéFormeNormée(
                                    sb,
                                    item.TfDate ?? item.Date,
                                    item.TfVille ?? item.Ville);
                                break;
                            case Categorie.Melanges:
                                string formeAuteur;
                                // The same three-step choice as for exhibitions: the TitreForme's
                                // person, then the link's person, then the free-text person
                                // proposal.
                                if (item.IdTitreForme.HasValue)
                                {
                                    formeAuteur = dicAuteur.ItemOrDefault(item.TfIdPersonne);
                                }
                                else if (item.IdPersonne.HasValue)
                                {
                                    formeAuteur = dicAuteur.ItemOrDefault(item.IdPersonne.Value);
                                }
                                else
                                {
                                    formeAuteur = new PersonneFormeXml(item.PropositionPersonneForme, null).GetFormeNormee(true);
                                }
                                TitreFormeUtils.ConstructMélangesFormeNormée(sb, formeAuteur);
                                break;
                            default:
                                // Here continue moves on to the next link, so any other category
                                // adds no entry to the list.
                                continue;
                        }
                        // A null CatalogueExposition counts as true. A link without a TitreForme
                        // gets id 0, so every unlinked proposal carries that same id.
                        items.Add(Tuple.Create(item.CatalogueExposition ?? true, IdLibelle.New(item.IdTitreForme ?? 0, sb.ToString())));
                    }
                }
                // Only records that had link rows get an entry, possibly with an empty list.
                // Requested records with no rows are absent from the result.
                result.Add(liaisonsEnreg.Key, items);
            }

            return result;
        }
    }
}
