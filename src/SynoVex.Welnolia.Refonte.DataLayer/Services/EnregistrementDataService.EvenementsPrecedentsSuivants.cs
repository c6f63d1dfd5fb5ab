/*
 * Reads the events, predecessor and successor chains and linked work of records from the data
 * context and turns them into the data objects filled for a record. Event data is loaded per
 * record, and each event gets the list of records joined to it by event links in either direction.
 * The local event list reuses that load for a single record. Predecessor and successor relations
 * are each walked breadth-first from one record into an id-to-neighbours dictionary. The neighbour
 * ids then get native titles in one batch, and each dictionary is turned depth-first into a tree
 * in which a record appears at most once.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services.EnregistrementHelpers;
using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{

    public partial class EnregistrementDataService : EnregistrementTableData
    {

        /// <summary>
        /// Returns the events of the requested records grouped by record id. The link lists are
        /// attached to those events before the lookup is returned.
        /// </summary>
        public static ILookup<int, EvenementData> GetEvenementDataLookup(int[] idsEnregistrement, RefonteDataContext rdc)
        {
            var evenementDataLookup = rdc.Enregistrement_Evenement
                                         .Where(ee => idsEnregistrement.Contains(ee.IdEnregistrement))
                                         .ToLookup(ee => ee.IdEnregistrement, ee => new EvenementData(ee));

            // Indexes every loaded event by event id so that link rows can reach their event.
            // ToDictionary throws if the same event id is loaded twice.
            var eeDictionary = evenementDataLookup.SelectMany(g => g)
                                                  .ToDictionary(ed => ed.IdEvenement);

            // Outgoing side: each link owned by an event of a requested record adds the record of
            // the linked event, paired with the link's Quand.
            var liensSortants = from eel in rdc.Enregistrement_EvenementLien
                         where idsEnregistrement.Contains(eel.Enregistrement_Evenement.IdEnregistrement)
                         select new { eel.IdEvenement, IdEnregistrement = eel.IdEvenementLieEnregistrement_Evenement.IdEnregistrement, eel.Quand };
            foreach (var ied in liensSortants)
            {
                // liensSortants keeps only links whose owning event belongs to a requested record, so
                // IdEvenement is always a key here.
                var ed = eeDictionary[ied.IdEvenement];
                if (ed.IdEnregistrementLiéQuandList == null)
                {
                    ed.IdEnregistrementLiéQuandList = new List<Tuple<int, DateTime>>();
                }
                ed.IdEnregistrementLiéQuandList.Add(Tuple.Create(ied.IdEnregistrement, ied.Quand));
            }

            // Incoming side: when the linked event belongs to a requested record, that event gets
            // the owning event's record. A link between two requested records therefore shows up
            // on both events, once from each query.
            var liensEntrants = from eel in rdc.Enregistrement_EvenementLien
                         where idsEnregistrement.Contains(eel.IdEvenementLieEnregistrement_Evenement.IdEnregistrement)
                         select new { eel.IdEvenementLie, IdEnregistrement = eel.Enregistrement_Evenement.IdEnregistrement, eel.Quand };
            foreach (var ied in liensEntrants)
            {
                var ed = eeDictionary[ied.IdEvenementLie];
                if (ed.IdEnregistrementLiéQuandList == null)
                {
                    ed.IdEnregistrementLiéQuandList = new List<Tuple<int, DateTime>>();
                }
                ed.IdEnregistrementLiéQuandList.Add(Tuple.Create(ied.IdEnregistrement, ied.Quand));
            }

            return evenementDataLookup;
        }

        /// <summary>
        /// A record with no events gives an empty list, because indexing a lookup with a missing
        /// key yields an empty sequence.
        /// </summary>
        private List<EnregistrementData.LocalEvenementData> GetLocalEvenementDataList(int idEnregistrement, RefonteDataContext rdc)
        {
            // The type of each event must be a key of m_TypeEvenementDictionary, or the indexer
            // throws.
            var evenementTypes =
                from ed in GetEvenementDataLookup(new[] { idEnregistrement }, rdc)[idEnregistrement]
                select new
                {
                    ed,
                    typeEvenementData = m_TypeEvenementDictionary[ed.TypeEvenement],
                };

            // EnregistrementsLieCount counts link entries, not distinct records, so two links to
            // the same record count as 2. It is 0 when no link touched the event.
            var evenementLocalDatas =
                from a in evenementTypes
                select new
                {
                    a,
                    led = new EnregistrementData.LocalEvenementData()
                    {
                        Quand = a.ed.Quand,
                        CodeCalipseTypeEvenement = a.typeEvenementData.CodeCalipse,
                        LibelleTypeEvenement = a.typeEvenementData.Libelle,
                        EnregistrementsLieCount = a.ed.IdEnregistrementLiéQuandList == null ? 0 : a.ed.IdEnregistrementLiéQuandList.Count,
                    },
                };

            // Newest events come first, and events with the same Quand are ordered by type code.
            var localEvenementDataList =
                from a in evenementLocalDatas
                orderby a.led.Quand descending, a.led.CodeCalipseTypeEvenement
                select a.led;

            return localEvenementDataList.ToList();
        }

        /// <summary>
        /// Walks predecessor links breadth-first from idEnregistrement and maps each record that
        /// has predecessors to all of them. Example: with rows 1→2, 1→3 and 2→3, the first round
        /// gives {1:[2,3]} and the frontier {2,3}. The second gives 2:[3] and the frontier {3}. The
        /// third finds nothing, so the result is {1:[2,3], 2:[3]}. It is empty when the start
        /// record has no predecessor.
        /// </summary>
        public Dictionary<int, List<int>> GetPrecedentDictionary(int idEnregistrement, RefonteDataContext rdc)
        {
            var eIdToPIds = new Dictionary<int, List<int>>();
            // preDone holds the records that have already produced rows. Leaving them out of the
            // next frontier stops a cycle from looping forever. A record with no predecessor never
            // enters it, so if it is reached again it is queried again and yields nothing.
            var preDone = new HashSet<int>();
            var idsToDo = new List<int>() { idEnregistrement };
            while (idsToDo.Count > 0)
            {
                // Rows with a null link are skipped. Each row adds one entry, so a repeated link
                // appears twice in the list.
                var query = from ep in rdc.Enregistrement_Precedent
                            where idsToDo.Contains(ep.IdEnregistrement) && ep.IdEnregistrementLie != null
                            select new { ep.IdEnregistrement, IdEnregistrementPrecedent = ep.IdEnregistrementLie.Value };
                var nextIdsToDo = new HashSet<int>();
                foreach (var o in query)
                {
                    List<int> pIds;
                    if (!eIdToPIds.TryGetValue(o.IdEnregistrement, out pIds))
                    {
                        preDone.Add(o.IdEnregistrement);
                        pIds = new List<int>();
                        eIdToPIds.Add(o.IdEnregistrement, pIds);
                    }
                    pIds.Add(o.IdEnregistrementPrecedent);
                    nextIdsToDo.Add(o.IdEnregistrementPrecedent);
                }
                idsToDo = nextIdsToDo.Except(preDone).ToList();
            }
            return eIdToPIds;
        }

        /// <summary>
        /// Mirror of GetPrecedentDictionary: it follows the same rows backwards and maps each
        /// record to the records that name it as predecessor, with the same cycle guard.
        /// </summary>
        public Dictionary<int, List<int>> GetSuivantDictionary(int idEnregistrement, RefonteDataContext rdc)
        {
            var eIdToPIds = new Dictionary<int, List<int>>();
            var preDone = new HashSet<int>();
            var idsToDo = new List<int>() { idEnregistrement };
            while (idsToDo.Count > 0)
            {
                var query = from ep in rdc.Enregistrement_Precedent
                            where idsToDo.Contains(ep.IdEnregistrementLie.Value) && ep.IdEnregistrementLie.HasValue
                            select new { IdEnregistrement = ep.IdEnregistrementLie.Value, IdEnregistrementSuivant = ep.IdEnregistrement };
                var nextIdsToDo = new HashSet<int>();
                foreach (var o in query)
                {
                    List<int> pIds;
                    if (!eIdToPIds.TryGetValue(o.IdEnregistrement, out pIds))
                    {
                        preDone.Add(o.IdEnregistrement);
                        pIds = new List<int>();
                        eIdToPIds.Add(o.IdEnregistrement, pIds);
                    }
                    pIds.Add(o.IdEnregistrementSuivant);
                    nextIdsToDo.Add(o.IdEnregistrementSuivant);
                }
                idsToDo = nextIdsToDo.Except(preDone).ToList();
            }
            return eIdToPIds;
        }

        private void FillPrecedentSuivantData(EnregistrementData enregistrementData, int idEnregistrement, RefonteDataContext rdc)
        {
            var idToPrecedents = GetPrecedentDictionary(idEnregistrement, rdc);
            var idToSuivants = GetSuivantDictionary(idEnregistrement, rdc);
            Dictionary<int, string> titrailleDictionary;
            // With no relation in either direction no titles are needed. BuildPrecedentSuivantData
            // then returns null before it reads the dictionary.
            if (idToPrecedents.Count == 0 && idToSuivants.Count == 0)
            {
                titrailleDictionary = null;
            }
            else
            {
                // Titles are needed only for neighbour ids. The starting record is among them only
                // when a cycle leads back to it. Union drops ids found in both directions.
                var allIds = idToPrecedents.Values.SelectMany(id => id).Union(idToSuivants.Values.SelectMany(id => id)).ToList();

                var tr = new EnregistrementTitrailleFactory(allIds, false, m_MentionsCalculeesFactory, rdc, false)
                {
                    NeedTitrailleNative = true,
                };
                tr.Generate(false, false, false, false, false, false, false, false, false, false, false, false, false);
                // Only Item1 of each native title is kept. BuildPrecedentSuivantData indexes this
                // dictionary by each neighbour it places and throws if one is absent.
                titrailleDictionary = tr.TitrailleNative
                                        .ToDictionary(kv => kv.Key, kv => kv.Value.Item1);
            }

            enregistrementData.Precedents = BuildPrecedentSuivantData(idEnregistrement, idToPrecedents, titrailleDictionary);
            enregistrementData.Suivants = BuildPrecedentSuivantData(idEnregistrement, idToSuivants, titrailleDictionary);
        }

        /// <summary>
        /// Turns the id-to-neighbours dictionary into a tree rooted at idEnregistrement. It returns
        /// null when the record has no entry. Example with {1:[2,3], 2:[3]} from 1: 2 is placed and
        /// recursion places 3 under it. 3 has no entry, so its Children is null. Back at the root,
        /// 3 is already done and is skipped, giving [2 → [3]].
        /// </summary>
        private static List<EnregistrementData.PrecedentSuivantData> BuildPrecedentSuivantData(int idEnregistrement, Dictionary<int, List<int>> idToChildren, Dictionary<int, string> titrailleDictionary, HashSet<int> idsDone = null)
        {
            if (idsDone == null)
            {
                idsDone = new HashSet<int>() { idEnregistrement };
            }
            List<int> preIds;
            if (!idToChildren.TryGetValue(idEnregistrement, out preIds))
            {
                return null;
            }
            var r = new List<EnregistrementData.PrecedentSuivantData>();
            foreach (var id in preIds)
            {
                // idsDone is shared across the whole recursion and starts with the root. A record
                // reached by two paths is placed under the first one met depth-first and skipped
                // elsewhere. A record whose neighbours were all placed already gets an empty list
                // rather than null.
                if (idsDone.Add(id))
                {
                    var p = new EnregistrementData.PrecedentSuivantData()
                    {
                        IdLibelle = IdLibelle.New(id, titrailleDictionary[id]),
                        Children = BuildPrecedentSuivantData(id, idToChildren, titrailleDictionary, idsDone),
                    };
                    r.Add(p);
                }
            }
            return r;
        }

        /// <summary>
        /// Returns null when the record has no editorial root or the root has no work id. Otherwise
        /// it returns the first local work data for the (work, record) pair, or null if the service
        /// returns none.
        /// </summary>
        private EnregistrementData.LocalOeuvreData GetLocalOeuvreData(Enregistrement_Fiche enregistrement, RefonteDataContext rdc)
        {
            var fier = enregistrement.Enregistrement_RacineEditoriale;
            if (fier == null)
            {
                return null;
            }
            var idOeuvre = fier.IdOeuvre;
            if (idOeuvre == null)
            {
                return null;
            }
            return oeuvreDataService.GetLocalData(new List<Tuple<int, int?>>() { Tuple.Create(idOeuvre.Value, (int?)enregistrement.IdEnregistrement) }, rdc)
                .FirstOrDefault();
        }

    }

}
