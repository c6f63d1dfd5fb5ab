/*
 * Groups recording ids by the ordered list of OPP constellations they mention, starting from one
 * OPP work. Secondary OPP works are first mapped to their master through Oeuvre_Oeuvre. The master
 * links are then followed to a root id, which names the constellation. A breadth-first walk
 * alternates between the works of the known constellations and the recordings that mention them,
 * pulling in further OPP works until nothing new appears. Each recording found is then keyed by
 * its works' constellation ids, ordered by RangOPP.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Services.OeuvreHelpers
{
    using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
    using SynoVex.Welnolia.Refonte.DataLayer.Linq;
    using SynoVex.Utility;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public static class ConstellationHelpers
    {
        /// <summary>
        /// Keeps only secondary OPP rows whose master is also OPP, and maps each row's Id to its
        /// master's id. A master that qualifies in the same way is also a key, which is how masters
        /// form chains.
        /// </summary>
        public static Dictionary<int, int> GetIdOeuvreOppToIdMaitreDict(this RefonteDataContext rdc, bool includeOeuvreDérivéeLinks = false)
        {
            if (includeOeuvreDérivéeLinks)
            {
                throw new NotImplementedException();
            }
            return rdc.Oeuvre_Oeuvre
                .Where(oo => oo.IdOeuvreMaitre != null)
                .Select(oo => new { oo, ooMaître = oo.IdOeuvreMaitreOeuvre_Oeuvre })
                .Where(h => h.oo.IdCategorie == Constants.Oeuvre.Categorie.IdOPP && h.oo.IdCategorie == h.ooMaître.IdCategorie && h.oo.IdType == Constants.Oeuvre.Type.IdSecondaire)
                .Select(h => new { IdOeuvre = h.oo.Id, IdOeuvreMaitre = h.oo.IdOeuvreMaitre.Value })
                .ToDictionary(
                    oo => oo.IdOeuvre,
                    oo => oo.IdOeuvreMaitre);
        }

        /// <summary>
        /// Maps each secondary OPP id straight to the root of its master chain. Roots get no entry
        /// of their own.
        /// </summary>
        public static Dictionary<int, int> GetIdOeuvreOppToIdConstellationDictionary(RefonteDataContext rdc, bool includeOeuvreDérivéeLinks = false)
        {
            var oppIdToMaitreIdDictionary = GetIdOeuvreOppToIdMaitreDict(rdc, includeOeuvreDérivéeLinks);
            return GetIdToIdConstellationDictionary(oppIdToMaitreIdDictionary);
        }

        /// <summary>
        /// Follows each key's master links until it reaches an id that is not itself a key, and
        /// uses that id as the constellation. For {1→2, 2→3}, both 1 and 2 map to 3. For a cycle
        /// such as {1→2, 2→1}, the set meets 1 twice and throws instead of looping forever.
        /// </summary>
        public static Dictionary<int, int> GetIdToIdConstellationDictionary(this Dictionary<int, int> idToIdMaitreDict)
        {
            var idToIdConstellationDict_ = new Dictionary<int, int>();
            var idMaitreSet = new HashSet<int>();
            foreach (var kv in idToIdMaitreDict)
            {
                var id = kv.Key;
                var idOppMaitre = kv.Value;
                // Cleared for each key, because only a repeat within the current chain means a
                // loop; separate chains may share masters.
                idMaitreSet.Clear();
                while (idToIdMaitreDict.TryGetValue(idOppMaitre, out var idOppMaitre1))
                {
                    if (!idMaitreSet.Add(idOppMaitre1))
                    {
                        throw new InvalidServerDataException($"{idOppMaitre1}: idMaitre loop detected");
                    }
                    idOppMaitre = idOppMaitre1;
                }
                idToIdConstellationDict_.Add(id, idOppMaitre);
            }
            return idToIdConstellationDict_;
        }

        public static ILookup<List<int>, int> GetIdEnregistrementsPerIdOppConstellationListLookup(RefonteDataContext rdc, int idOpp)
        {
            var idOppToIdConstellationDict = GetIdOeuvreOppToIdConstellationDictionary(rdc);
            return GetIdEnregistrementsPerIdOppConstellationListLookup(rdc, idOpp, idOppToIdConstellationDict);
        }

        public static ILookup<List<int>, int> GetIdEnregistrementsPerIdOppConstellationListLookup(this RefonteDataContext rdc, int idOpp, Dictionary<int, int> idOppToIdConstellation)
        {
            // For each idOpp, find all idOpp in same constellation...: idOppConstellation
            var idOppConstellationListPerOppDict = idOppToIdConstellation
                .ToLookup(kv => kv.Value, kv => kv.Key);
            // idOppDone keeps the walk from revisiting works. idEnregistrementDone makes sure each
            // recording's full list of mentions is fetched only once.
            var idOppDone = new HashSet<int>();
            var idEnregistrementDone = new HashSet<int>();

            var newIdOppList = new List<int> { idOpp };
            // Keyed by (IdEnregistrement, IdOeuvre); when a pair is read more than once, the last
            // RangOPP read wins.
            var rangOppPerOeuvre = new Dictionary<Tuple<int, int>, byte>();
            HashSet<int> constellationalIdOppList;
            int idOppConstellation;
            while (true)
            {
                constellationalIdOppList = new HashSet<int>();
                foreach (var idOpp1 in newIdOppList)
                {
                    // A root or an unlinked work is absent from the map, so it stands for its own
                    // constellation; the reverse lookup then yields its members, or nothing.
                    if (!idOppToIdConstellation.TryGetValue(idOpp1, out idOppConstellation))
                    {
                        idOppConstellation = idOpp1;
                    }
                    constellationalIdOppList.Add(idOppConstellation);
                    constellationalIdOppList.UnionWith(idOppConstellationListPerOppDict[idOppConstellation]);
                }
                // The set can only be empty when the work list is empty, since each id adds at
                // least its constellation; this is the walk's only exit.
                if (constellationalIdOppList.Count == 0)
                {
                    break;
                }
                newIdOppList = constellationalIdOppList.ToList();
                idOppDone.UnionWith(constellationalIdOppList);

                // Records the rank of every mention of the current works and collects the
                // recordings not seen in earlier rounds.
                var idEnregistrementTitreMentionNumerotationOppList = rdc.Enregistrement_TitreMentionNumerotation
                    .Where(etmn => newIdOppList.Contains(etmn.IdOeuvre))
                    .Select(etmn => new { etmn.IdEnregistrement, etmn.IdOeuvre, etmn.RangOPP });
                var idEnregistrementList = new List<int>();
                foreach (var etmn in idEnregistrementTitreMentionNumerotationOppList)
                {
                    rangOppPerOeuvre[Tuple.Create(etmn.IdEnregistrement, etmn.IdOeuvre)] = etmn.RangOPP;
                    if (idEnregistrementDone.Add(etmn.IdEnregistrement))
                    {
                        idEnregistrementList.Add(etmn.IdEnregistrement);
                    }
                }

                // Reads all OPP mentions of the newly found recordings, so works reached only
                // through a shared recording join the next round.
                var oppDeIdOppProcheList = rdc.Enregistrement_TitreMentionNumerotation
                    .Where(etmn => idEnregistrementList.Contains(etmn.IdEnregistrement) && etmn.Oeuvre_Oeuvre.IdCategorie == Constants.Oeuvre.Categorie.IdOPP)
                    .Select(etmn => new { etmn.IdEnregistrement, etmn.IdOeuvre, etmn.RangOPP });
                // Reused as the next round's input. It may hold duplicates, which the set removes
                // at the next expansion.
                newIdOppList.Clear();
                foreach (var etmn in oppDeIdOppProcheList)
                {
                    rangOppPerOeuvre[Tuple.Create(etmn.IdEnregistrement, etmn.IdOeuvre)] = etmn.RangOPP;
                    if (!idOppDone.Contains(etmn.IdOeuvre))
                    {
                        newIdOppList.Add(etmn.IdOeuvre); // => To be added to newIdOppList in the next Loop
                    }
                }
            }
            // The keys are lists, so the custom comparer is what lets recordings with equal
            // sequences share one key.
            var idEnregistrementListPerIdOppConstellationListLookup = new LookupUsingList<List<int>, int>(IntListEqualityComparer.Instance);
            var idEnregistrementOppConstellationMultiDict = rangOppPerOeuvre
                .ToLookup(kv => kv.Key.Item1);
            foreach (var idEnregistrementKeyGrouping in idEnregistrementOppConstellationMultiDict)
            {
                // Maps each work on the recording to its constellation, passing the work's own id
                // as the default, and orders the result by RangOPP. For example, rank 2 on work 7
                // and rank 1 on work 9 give [constellation of 9, constellation of 7].
                var idOppConstellationList = idEnregistrementKeyGrouping
                    .Select(kv => new { kv, rangOpp = kv.Value })
                    .Select(a => new { a, idOeuvre = a.kv.Key.Item2 })
                    .Select(a => new { a, idOeuvreConstellation = idOppToIdConstellation.ItemOrDefault(a.idOeuvre, a.idOeuvre) })
                    .OrderBy(a => a.a.a.rangOpp).Select(a => a.idOeuvreConstellation)
                    .ToList();
                idEnregistrementListPerIdOppConstellationListLookup.Add(idOppConstellationList, idEnregistrementKeyGrouping.Key);
            }

            return idEnregistrementListPerIdOppConstellationListLookup;
        }

        private class IntListEqualityComparer : IEqualityComparer<List<int>>
        {
            private IntListEqualityComparer()
            {
            }

            /// <summary>
            /// Two lists are equal only when they have the same length and the same ids in the same
            /// order; the loop stops at the end of the shorter list.
            /// </summary>
            public bool Equals(List<int> idList1, List<int> idList2)
            {
                for (int i = 0; ; )
                {
                    if (idList1.Count <= i) { return idList2.Count <= i; }
                    if (idList2.Count <= i) { return false; }
                    if (idList1[i] != idList2[i]) { return false; }
                    i++;
                }
            }

            public int GetHashCode(List<int> idList)
            {
                // Folds the ids in order, so [2, 5] hashes to 2*13+5 = 31; order changes the hash,
                // which matches Equals.
                return idList.Aggregate((id1, id2) => id1 * 13 + id2);
            }

            /// <summary>
            /// Shared instance; the private constructor keeps other code from creating more.
            /// </summary>
            public static readonly IntListEqualityComparer Instance = new IntListEqualityComparer();
        }
    }
}
