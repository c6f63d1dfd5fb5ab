/*
 * Builds title data for series and routes recordings that have a Produit to produit generation.
 * Series titles come first from the XML of active appellations. Series still without a title then
 * take their titles from ObvoLio, and anything left gets empty defaults, so every requested id
 * maps to non-null values. TryGenerateForProduits adds the produit-backed recording ids to
 * IdsProduit, passes them to GenerateForProduits and returns the remaining ids.
 */
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services.ObvoLioHelpers;
using SynoVex.Welnolia.Refonte.DataLayer.Services.OeuvreHelpers;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services.EnregistrementHelpers
{
    public partial class EnregistrementTitrailleFactory
    {
        private IDictionary<int, SerieTitres> GetSerieRevueTitresDict(List<int> idsSerie)
        {
            // idsSerie must hold no duplicates, because ToDictionary throws on a repeated key.
            var dict = idsSerie.ToDictionary(id => id, id => new SerieTitres());
            foreach (var serieTitre in 
                     m_RefonteDataContext.Serie_Appellation.Where(sa => idsSerie.Contains(sa.IdSerie) && sa.IdTypeAppellation == Constants.Serie.TypeAppellation.IdActif).Select(sa => new { sa.IdSerie, sa.Titre }))
            {
                // The query is filtered to idsSerie, so the key exists; if a series has several
                // active appellations, the last one read overwrites the earlier ones.
                var serieTitres = dict[serieTitre.IdSerie];
                string titreGrouping;
                // grouping is passed by ref, so it needs a starting value.
                var grouping = 0;
                List<string> searchTitreList, sortTitreList;
                TitreCalipseUtils.TitresFromTitreDetailsXml(serieTitre.Titre, out titreGrouping, ref grouping, out searchTitreList, out sortTitreList);
                serieTitres.Titre = titreGrouping;
                serieTitres.SearchTitreList = searchTitreList;
                serieTitres.SortTitreList = sortTitreList;
            }

            // finish with remaining from ObvoLio
            var idsRemaining = dict.Where(kv => kv.Value.Titre == null).Select(kv => kv.Key).ToList();
            // Skips the ObvoLio query when stored title details already covered every series.
            if (idsRemaining.Count > 0)
            {
                // A series linked to several ObvoLio rows keeps the titles of the last row read.
                foreach (var serieTitre in
                         m_RefonteDataContext.ObvoLio_Serie.Where(bs => idsRemaining.Contains(bs.Serie_LiaisonObvoLio.IdSerie)).Select(bs => new { bs.Serie_LiaisonObvoLio.IdSerie, bs.Titre }))
                {
                    var serieTitres = dict[serieTitre.IdSerie];
                    // An empty list leaves Titre null, and the default pass below turns it into
                    // "".
                    var sortTitreList = ObvoLioFormeUtils.ListTitreFromObvoLioTitreXml(serieTitre.Titre);
                    // The first ObvoLio title is the display title, and the same list serves for both
                    // search and sort.
                    serieTitres.Titre = sortTitreList.FirstOrDefault();
                    serieTitres.SearchTitreList = sortTitreList;
                    serieTitres.SortTitreList = sortTitreList;
                }
            }


            // titres by default if none
            foreach (var serieTitres in dict.Values)
            {
                if (serieTitres.Titre == null)
                {
                    serieTitres.Titre = "";
                }
                // A series found in neither source ends here with "" and two empty lists.
                if (serieTitres.SearchTitreList == null)
                {
                    serieTitres.SearchTitreList = new List<string>();
                }
                if (serieTitres.SortTitreList == null)
                {
                    serieTitres.SortTitreList = new List<string>();
                }
            }

            return dict;
        }

        private List<int> TryGenerateForProduits(List<int> idsEnregistrement)
        {
            // only those from Produit
            if (idsEnregistrement.Count == 0)
            {
                // An empty input is returned unchanged without querying the database.
                return idsEnregistrement;
            }
            // Keyed by recording id, so ToDictionary throws if two fiche rows share one.
            var dict = m_RefonteDataContext.Enregistrement_Fiche
                .Where(ef => idsEnregistrement.Contains(ef.IdEnregistrement) && ef.Enregistrement_RacineEditoriale.Enregistrement_RacineEditorialeProduit != null)
                .Select(ef => new { ef.IdEnregistrement, ef.Enregistrement_RacineEditoriale.Enregistrement_RacineEditorialeProduit })
                .ToDictionary(x => x.IdEnregistrement, x => x.Enregistrement_RacineEditorialeProduit);
            if (dict.Count == 0)
            {
                // With no produit-backed recordings, the same list instance is returned.
                return idsEnregistrement;
            }

            var idsProduit = dict.Keys.ToList();
            IdsProduit.UnionWith(idsProduit);

            GenerateForProduits(idsProduit, dict);

            // For example, input [5, 7, 9] with only 7 produit-backed returns [5, 9]; Except also
            // drops repeated ids from the input.
            return idsEnregistrement.Except(idsProduit).ToList();
        }
    }
}
