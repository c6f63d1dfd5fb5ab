/*
 * Extension methods that fill gestion data contracts from LINQ to SQL tables. Each method copies
 * values from an entity or reads history rows filtered by a caller-supplied predicate, sorted
 * newest first by Quand and then by Id. It turns those rows into short histories of at most three
 * entries per list. Results are appended to lists already on the data object and are never
 * cleared, so those lists must exist before the call.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;

using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services.GestionHelpers
{
    public static class CommonDataUtils
    {
        /// <summary>
        /// Groups the matching rows by IdBlockGestion, keeps each block's three most recent
        /// QuandQui entries, and appends the blocks to BlockGestionDataList in the order of
        /// blockGestionLibelleList.
        /// </summary>
        public static void SetBlockGestionDataList<TGestion>(this IGestionBlockGestionDataList data, IList<IdLibelle<short>> blockGestionLibelleList, Table<TGestion> gestionTable, Expression<Func<TGestion, bool>> predicate) where TGestion : class, IEntityGestion
        {
            // ToDictionary throws if blockGestionLibelleList holds two entries with the same Id.
            var blockGestionDict = blockGestionLibelleList.ToDictionary(il => il.Id, il => il.Libelle);
            // The query runs only when the loop enumerates it. Sorting newest first means the
            // first three rows seen per block are its latest three, and Id breaks ties between
            // equal timestamps so the result is repeatable.
            var rows = gestionTable.Where(predicate).OrderByDescending(bg => bg.Quand).ThenByDescending(bg => bg.Id);
            // Projecting to three columns limits what is fetched for each row.
            var blockGestions = rows.Select(bg => new { bg.IdBlockGestion, bg.Quand, bg.IdUtilisateur });
            var blockGestionsAntoine = new Dictionary<short, BlockGestionData>();
            foreach (var row in blockGestions)
            {
                short idBlockGestion = row.IdBlockGestion;
                BlockGestionData item;
                // The first row seen for a block creates its entry, and later rows for that block
                // reuse it.
                if (!blockGestionsAntoine.TryGetValue(idBlockGestion, out item))
                {
                    // The dictionary indexer throws KeyNotFoundException if a row's block id is
                    // missing from the label list.
                    item = BlockGestionData.ServerCreate(blockGestionDict[idBlockGestion], new List<QuandQui>());
                    blockGestionsAntoine.Add(idBlockGestion, item);
                }
                // For rows of block 5 dated t4, t3, t2, t1 in that order, only t4, t3 and t2 are
                // kept. Every row is still read from the database.
                if (item.QuandQui.Count < 3)
                {
                    item.QuandQui.Add(QuandQui.ServerCreate(row.Quand, row.IdUtilisateur));
                }
            }
            
            // Walking the label list sets the output order and leaves out labels that have no
            // history rows.
            foreach (var blockGestionLibelle in blockGestionLibelleList)
            {
                BlockGestionData blockGestionData;
                if (blockGestionsAntoine.TryGetValue(blockGestionLibelle.Id, out blockGestionData))
                {
                    data.BlockGestionDataList.Add(blockGestionData);
                }
            }
        }

        /// <summary>
        /// Creation is always overwritten. MiseAJour is set only when both the update date and the
        /// update user have values, and otherwise keeps whatever it held before.
        /// </summary>
        public static void SetCreationMiseAJour(this IGestionCreationMiseAJourData data, IEntityReservoir entityReservoir)
        {
            data.Creation = QuandQui.ServerCreate(entityReservoir.QuandCreation, entityReservoir.IdUtilisateurCreation);
            if (entityReservoir.QuandMiseAJour.HasValue)
            {
                if (entityReservoir.IdUtilisateurMiseAJour.HasValue)
                {
                    data.MiseAJour = QuandQui.ServerCreate(entityReservoir.QuandMiseAJour.Value, entityReservoir.IdUtilisateurMiseAJour.Value);
                }
            }
        }

        /// <summary>
        /// Copies the current Etat and builds EtatHistorique from the three most recent history
        /// rows that have an IdEtat.
        /// </summary>
        public static void SetGestionData<THistorique>(this IGestionEtatData data, IEntityReservoirWithEtat dbEntityReservoir, Table<THistorique> dbEntityReservoirHistorique, Expression<Func<THistorique, bool>> predicate) 
            where THistorique : class, IEntityReservoirHistoriqueWithEtat
        {
            data.Etat = (Constants.Global.Etat)dbEntityReservoir.IdEtat;
            var dbEntityReservoirHistoriqueList = dbEntityReservoirHistorique.Where(predicate).OrderByDescending(erh => erh.Quand).ThenByDescending(erh => erh.Id);
            var erhEtatList = dbEntityReservoirHistoriqueList.Select(erh => new { erh.Quand, erh.IdUtilisateur, erh.IdEtat });
            foreach (var erhEtat in erhEtatList)
            {
                var qq = QuandQui.ServerCreate(erhEtat.Quand, erhEtat.IdUtilisateur);
                // Rows with a null IdEtat are skipped and do not count toward the three. The loop
                // keeps reading the remaining rows after the list is full.
                if (erhEtat.IdEtat.HasValue && data.EtatHistorique.Count < 3)
                {
                    data.EtatHistorique.Add(new KeyValuePair<Constants.Global.Etat, QuandQui>((Constants.Global.Etat)erhEtat.IdEtat.Value, qq));
                }
            }
        }
        /// <summary>
        /// Works like the Etat-only overload and also copies the current Source; the history still
        /// tracks Etat only.
        /// </summary>
        public static void SetGestionData<THistorique>(this IGestionEtatSourceData data, IEntityReservoirWithEtatSource dbEntityReservoir, Table<THistorique> dbEntityReservoirHistorique, Expression<Func<THistorique, bool>> predicate) 
            where THistorique : class, IEntityReservoirHistoriqueWithEtat
        {
            data.Etat = (Constants.Global.Etat)dbEntityReservoir.IdEtat;
            data.Source = (Constants.Global.Source)dbEntityReservoir.IdSource;
            var dbEntityReservoirHistoriqueList = dbEntityReservoirHistorique.Where(predicate).OrderByDescending(erh => erh.Quand).ThenByDescending(erh => erh.Id);
            var erhEtatList = dbEntityReservoirHistoriqueList.Select(erh => new { erh.Quand, erh.IdUtilisateur, erh.IdEtat });
            foreach (var erhEtat in erhEtatList)
            {
                var qq = QuandQui.ServerCreate(erhEtat.Quand, erhEtat.IdUtilisateur);
                if (erhEtat.IdEtat.HasValue && data.EtatHistorique.Count < 3)
                {
                    data.EtatHistorique.Add(new KeyValuePair<Constants.Global.Etat, QuandQui>((Constants.Global.Etat)erhEtat.IdEtat.Value, qq));
                }
            }
        }
        
        /// <summary>
        /// Builds Etat and Statut histories independently from the same rows, each capped at three.
        /// </summary>
        public static void SetGestionData<THistorique>(this IGestionEtatStatutData data, IEntityReservoirWithEtatStatut dbEntityReservoir, Table<THistorique> dbEntityReservoirHistorique, Expression<Func<THistorique, bool>> predicate) 
            where THistorique : class, IEntityReservoirHistoriqueWithEtatStatut
        {
            data.Etat = (Constants.Global.Etat)dbEntityReservoir.IdEtat;
            data.Statut = (Constants.Global.Statut)dbEntityReservoir.IdStatut;
            var dbEntityReservoirHistoriqueList = dbEntityReservoirHistorique.Where(predicate).OrderByDescending(erh => erh.Quand).ThenByDescending(erh => erh.Id);
            var erhEtatList = dbEntityReservoirHistoriqueList.Select(erh => new { erh.Quand, erh.IdUtilisateur, erh.IdEtat, erh.IdStatut });
            foreach (var erhEtatStatut in erhEtatList)
            {
                // One QuandQui instance is shared by both lists when a row carries an Etat and a
                // Statut.
                var qq = QuandQui.ServerCreate(erhEtatStatut.Quand, erhEtatStatut.IdUtilisateur);
                if (erhEtatStatut.IdEtat.HasValue && data.EtatHistorique.Count < 3)
                {
                    data.EtatHistorique.Add(new KeyValuePair<Constants.Global.Etat, QuandQui>((Constants.Global.Etat)erhEtatStatut.IdEtat.Value, qq));
                }
                // A row with only an IdStatut adds to StatutHistorique alone. For example, if rows
                // have (Etat, null), (null, Statut) and (Etat, Statut), the result is two Etat
                // entries and two Statut entries.
                if (erhEtatStatut.IdStatut.HasValue && data.StatutHistorique.Count < 3)
                {
                    data.StatutHistorique.Add(new KeyValuePair<Constants.Global.Statut, QuandQui>((Constants.Global.Statut)erhEtatStatut.IdStatut.Value, qq));
                }
            }
        }
        
        /// <summary>
        /// Adds Source and NiveauLiaisonObvoLio to the Etat and Statut handling and keeps a third
        /// history of Rapprochement flags, each list capped at three.
        /// </summary>
        public static void SetGestionData<THistorique>(this IGestionEtatStatutSourceNiveauLiaisonObvoLioData data, IEntityReservoirWithEtatStatutSourceNiveauLiaisonObvoLio dbEntityReservoir, Table<THistorique> dbEntityReservoirHistorique, Expression<Func<THistorique, bool>> predicate) 
            where THistorique : class, IEntityReservoirHistoriqueWithEtatStatutRapprochement
        {
            data.Etat = (Constants.Global.Etat)dbEntityReservoir.IdEtat;
            data.Statut = (Constants.Global.Statut)dbEntityReservoir.IdStatut;
            data.Source = (Constants.Global.Source)dbEntityReservoir.IdSource;
            // NiveauLiaisonObvoLio is copied without conversion, unlike the enum casts above.
            data.NiveauLiaisonObvoLio = dbEntityReservoir.NiveauLiaisonObvoLio;
            var dbEntityReservoirHistoriqueList = dbEntityReservoirHistorique.Where(predicate).OrderByDescending(erh => erh.Quand).ThenByDescending(erh => erh.Id);
            var erhEtatList = dbEntityReservoirHistoriqueList.Select(erh => new { erh.Quand, erh.IdUtilisateur, erh.IdEtat, erh.IdStatut, erh.Rapprochement });
            foreach (var erhEtatStatut in erhEtatList)
            {
                var qq = QuandQui.ServerCreate(erhEtatStatut.Quand, erhEtatStatut.IdUtilisateur);
                if (erhEtatStatut.IdEtat.HasValue && data.EtatHistorique.Count < 3)
                {
                    data.EtatHistorique.Add(new KeyValuePair<Constants.Global.Etat, QuandQui>((Constants.Global.Etat)erhEtatStatut.IdEtat.Value, qq));
                }
                if (erhEtatStatut.IdStatut.HasValue && data.StatutHistorique.Count < 3)
                {
                    data.StatutHistorique.Add(new KeyValuePair<Constants.Global.Statut, QuandQui>((Constants.Global.Statut)erhEtatStatut.IdStatut.Value, qq));
                }
                // A null Rapprochement is skipped, but a false value is recorded like true.
                if (erhEtatStatut.Rapprochement.HasValue && data.RapprochementHistorique.Count < 3)
                {
                    data.RapprochementHistorique.Add(new KeyValuePair<bool, QuandQui>(erhEtatStatut.Rapprochement.Value, qq));
                }
            }
        }
    }
}
