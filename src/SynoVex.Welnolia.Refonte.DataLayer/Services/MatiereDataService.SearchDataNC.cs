/*
 * Completes, in place, the search data of matières that are common-noun (NC) entries. Each
 * authority id is first mapped to its common-noun id, and fields from the common-noun rows are
 * copied onto the shared MatiereSearchData objects. Then the ObvoLio notice links and attributes,
 * and the forms of those common nouns, are loaded into lookup dictionaries. All of these go to
 * FillMatiereSearchDataCommon, with selectors for the form type. Every authority id returned by
 * the first query must already be a key of the incoming dictionary, or the indexer throws.
 */
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants.Matiere;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Matiere;
using SynoVex.Welnolia.Refonte.DataLayer.Data;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class MatiereDataService : MatiereTableData
    {

        #region Méthodes statiques privées

        /// <summary>
        /// idToMatiereSearchData is keyed by authority id and its entries are modified in place;
        /// nothing is returned.
        /// </summary>
        private static void FillMatiereSearchDataNC(Dictionary<int, MatiereSearchData> idToMatiereSearchData, int[] idsMatiereNC, bool forSearchEngine, RefonteDataContext rdc)
        {
            // An empty id list returns at once and skips every database query.
            if (idsMatiereNC.Length == 0) return;

            // idNomCommun -> Autorite de la Matiere NC
            Dictionary<int, MatiereSearchData> idNomCommunToMatiereSearchData = rdc.Matiere_AutoriteNomCommun
            .Where(manc => idsMatiereNC.Contains(manc.IdAutorite))
            .ToDictionary(manc => manc.IdNomCommun, manc => idToMatiereSearchData[manc.IdAutorite]);
            // These common-noun ids scope every later query. The ToDictionary above throws if two
            // of the given authorities point to the same common noun.
            int[] idsNomsCommun = idNomCommunToMatiereSearchData.Keys.ToArray();


            // Modification des données de recherche pour les NC
            foreach (Matiere_NomCommun mnc in rdc.Matiere_NomCommun.Where(mnc => idsNomsCommun.Contains(mnc.Id)))
            {
                // This lookup cannot miss, because the rows were filtered on this dictionary's own
                // keys.
                MatiereSearchData matiereSearchData = idNomCommunToMatiereSearchData[mnc.Id];
                MatiereListData matiereListData = matiereSearchData.listData;

                FillMatiereGestionData(matiereSearchData, mnc);

                matiereSearchData.noCalipseId = mnc.Id;
                // Any non-null QuandRapprochement marks the entry as reconciled.
                matiereSearchData.isRapproché = mnc.QuandRapprochement != null;
                matiereListData.IdNoticeObvoLioPrevu = mnc.IdNoticeObvoLioPrevu;
                matiereListData.IsUniquementMatière = true;
            }

            // Gestion des données ObvoLio
            var gbnfs = rdc.Matiere_NomCommunNoticeObvoLio
            .Where(gbnf => idsNomsCommun.Contains(gbnf.IdNomCommun));
            // Only the needed ObvoLio_Matiere columns are projected, so one materialized list
            // feeds all the notice dictionaries below.
            var gbnfsL = gbnfs.Select(gbnf => new
            {
                gbnf.IdNomCommun,
                gbnf.IdNotice,
                gbnf.ObvoLio_Matiere.TypeEmploiRameau,
                gbnf.ObvoLio_Matiere.SubGeo,
                gbnf.ObvoLio_Matiere.RenvoiEquivalence,
                gbnf.ObvoLio_Matiere.RenvoiOrientation,
                gbnf.ObvoLio_Matiere.ARK,
                gbnf.ObvoLio_Matiere.HasGenreForme
            }).ToList();
            // A common noun with no ObvoLio notice link gets no key here or in the notice-keyed
            // dictionaries.
            Dictionary<int, string> gbnfsDIdNcToIdNotice = gbnfsL.ToDictionary(item => item.IdNomCommun, item => item.IdNotice);
            // Keyed by notice id, so ToDictionary throws if two common nouns share one notice;
            // likewise the dictionary above throws if a common noun has two notice links.
            Dictionary<string, byte?> gbnfsDIdNoticeToTypeEmploi = gbnfsL.ToDictionary(item => item.IdNotice, item => TypeEmploi.Parse(item.TypeEmploiRameau));
            Dictionary<string, byte?> gbnfsDIdNoticeToTypeSubGeo = gbnfsL.ToDictionary(item => item.IdNotice, item => TypeSubGeo.Parse(item.SubGeo));
            Dictionary<string, byte?> gbnfsDIdNoticeToFormeGenre = gbnfsL.ToDictionary(item => item.IdNotice, item => item.HasGenreForme);
            Dictionary<string, bool> gbnfsDIdNoticeToRenvoiEquivalence = gbnfsL.ToDictionary(item => item.IdNotice, item => item.RenvoiEquivalence);
            Dictionary<string, bool> gbnfsDIdNoticeToRenvoiOrientation = gbnfsL.ToDictionary(item => item.IdNotice, item => item.RenvoiOrientation);
            Dictionary<string, string> gbnfsDIdNoticeToARK = gbnfsL.ToDictionary(item => item.IdNotice, item => item.ARK);

            // On ne récupère que les formes pour les NC de la page
            IQueryable<Matiere_NomCommunForme> mncfs = rdc.Matiere_NomCommunForme
                .Where(mncf => idsNomsCommun.Contains(mncf.IdNomCommun));
            // ObvoLio forms are reached through their notice's link back to a common noun of this
            // page.
            IQueryable<ObvoLio_MatiereForme> bmcfs = rdc.ObvoLio_MatiereForme
                .Where(bmf => idsNomsCommun.Contains(bmf.ObvoLio_Matiere.Matiere_NomCommunNoticeObvoLio.IdNomCommun));

            // Outside the search engine, only forms of the authority type are kept on both sides;
            // the search engine receives every form type.
            if (!forSearchEngine)
            {
                mncfs = mncfs.Where(mncf => mncf.IdTypeForme == Constants.Global.TypeForme.IdAutorite);
                bmcfs = bmcfs.Where(bmf => bmf.IdTypeForme == Constants.Global.TypeForme.IdAutorite);
            }
            // Each form is paired with its common-noun id before materializing, so the grouping
            // below runs in memory.
            var mcfsto = mncfs.Select(mncf => new { IdNomCommun = mncf.IdNomCommun, Matiere_NomCommunForme = mncf }).ToArray();
            var mcfstf = bmcfs.Select(bmf => new { IdNomCommun = bmf.ObvoLio_Matiere.Matiere_NomCommunNoticeObvoLio.IdNomCommun, ObvoLio_MatiereForme = bmf }).ToArray();

            // Forms are grouped per common noun; a common noun with no forms has no key.
            Dictionary<int, Matiere_NomCommunForme[]> preloadedTòMatiereForme = mcfsto.GroupBy(x => x.IdNomCommun, x => x.Matiere_NomCommunForme).ToDictionary(mncfg => mncfg.Key, mncfg => mncfg.ToArray());
            Dictionary<int, ObvoLio_MatiereForme[]> preloadedTfMatiereForme = mcfstf.GroupBy(x => x.IdNomCommun, x => x.ObvoLio_MatiereForme).ToDictionary(bmfg => bmfg.Key, bmfg => bmfg.ToArray());

            // Modification des données de recherche pour les NC
            FillMatiereSearchDataCommon<Matiere_NomCommunForme>(Constants.Global.TypeEntite.IdMatiereNomCommun, idNomCommunToMatiereSearchData, forSearchEngine, preloadedTòMatiereForme, preloadedTfMatiereForme,
                gbnfsDIdNcToIdNotice, gbnfsDIdNoticeToTypeEmploi, gbnfsDIdNoticeToTypeSubGeo, gbnfsDIdNoticeToFormeGenre, gbnfsDIdNoticeToRenvoiEquivalence, gbnfsDIdNoticeToRenvoiOrientation, gbnfsDIdNoticeToARK,
                NomCommun.NoCalipseMatiere, (mncf) => mncf.Id, (mncf) => mncf.IdTypeForme, (mncf) => mncf.ExisteSubdivision, (mncf) => mncf.GetFormeNormee(), (mncf) => mncf.SortFormes()
                );
        }
        #endregion
    }
}
