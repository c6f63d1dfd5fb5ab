using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
 
    public partial class EnregistrementDataService : Shared.TableData.EnregistrementTableData
    {
        /// <summary>
        /// Returns the latest market publication date among the given records, limited to the
        /// market whose country is IdPaysMarche; null when the input is empty or no matching market
        /// row has a date.
        /// </summary>
        public static DateTime? GetEnregistrementMaxDateParution(IEnumerable<int> idsEnregistrement, RefonteDataContext rdc)
        {
            // Starts as null so a chunk with no dated rows never lowers or invents a result.
            var result = new DateTime?();

            // on boucle par lots de 1000
            foreach (var chunk in idsEnregistrement.AsChunks(1000))
            {
                // on a l'enregistrement de la distribution, de la ressource qui donner acces ᅵ l'enregistrement, et du marche pour connaitre le pays 

                var dateParution = rdc.Enregistrement_Distribution
                           .Where(distribution => chunk.Contains(distribution.Enregistrement_Marche.Enregistrement_EAN.IdEnregistrement)
                                                    && distribution.Enregistrement_Marche.IdPays == IdPaysMarche
                                                    && distribution.Enregistrement_Marche.DateParution.HasValue)
                           .Select(distribution => distribution.Enregistrement_Marche.DateParution)
                           .Max();

                // Max over an empty filtered set yields null, so chunks without dates are skipped.
                if (dateParution.HasValue)
                {
                    // Keeps the overall maximum across chunks, e.g. chunk maxima 2019-03-01 and
                    // 2020-01-15 give 2020-01-15.
                    if (!result.HasValue || result.Value < dateParution.Value)
                    {
                        result = dateParution.Value;
                    }
                }
            }
            return result;
        }
        
        /// <summary>
        /// Maps each record to its brand ids and latest publication date on the IdPaysMarche
        /// market; a record with no dated row keeps DateTime.MinValue, and one with no fiche
        /// appears only if it has a dated row.
        /// </summary>
        public static Dictionary<int, Tuple<IList<int>, DateTime>> GetEnregistrementMarqueAndDateParution(IEnumerable<int> idsEnregistrement, RefonteDataContext rdc)
        {
            var resultats = new Dictionary<int, Tuple<IList<int>, DateTime>>();
            // The HashSet drops duplicate ids before chunking, so each id is queried in only one
            // chunk.
            foreach (var chunk in new HashSet<int>(idsEnregistrement).AsChunks(1000))
            {
                // on filtre directement les fiches sur les ids des enregistrements en cours
                // on selctionne une anonyme enregistrement fiche, il suffit d'aller cherher la racine et ses marques 
                // ensuite il faut regrouper les fiches par id pour avoir les données une seul fois
                // on a deja recupéré les marques associe a la racine pour les version picklist
                // on boucle directement sur la liste des fiches

                var fiches = rdc.Enregistrement_Fiche.Where(ee => chunk.Contains(ee.IdEnregistrement));

                var montatai = fiches.Select(ee => new
                    {
                        ee.IdEnregistrement,
                        ee.Enregistrement_RacineEditoriale.Enregistrement_RacineEditorialeMarque
                    });

                // A record with several fiches adds its brands once per fiche, so the brand list
                // can hold repeated ids.
                foreach (var enregistrementFiche in montatai)
                {
                    var idEnregistrement = enregistrementFiche.IdEnregistrement;

                    // The entry may already exist from an earlier fiche of the same record.
                    Tuple<IList<int>, DateTime> enregistrement;
                    if (!resultats.TryGetValue(idEnregistrement, out enregistrement))
                    {
                        enregistrement = new Tuple<IList<int>, DateTime>(new List<int>(), DateTime.MinValue);
                        resultats.Add(idEnregistrement, enregistrement);
                    }

                    foreach (var marque in enregistrementFiche.Enregistrement_RacineEditorialeMarque)
                    {
                        enregistrement.Item1.Add(marque.IdMarque);
                    }
                }

                // on doit aussi chercher la date de parution de l'enregistrement 
                // une séries de condition qui va nous permettre de recuepré cette dernière
                var m = rdc.Enregistrement_Distribution
                           .Where(distribution => chunk.Contains(distribution.Enregistrement_Marche.Enregistrement_EAN.IdEnregistrement)
                                                    && distribution.Enregistrement_Marche.IdPays == IdPaysMarche
                                                    && distribution.Enregistrement_Marche.DateParution.HasValue);

                foreach (var x in m.Select(distribution => new
                    {
                        distribution.Enregistrement_Marche.Enregistrement_EAN.IdEnregistrement,
                        DateParution = distribution.Enregistrement_Marche.DateParution.Value
                    }))
                {
                    var idEnregistrement = x.IdEnregistrement;

                    Tuple<IList<int>, DateTime> enregistrement;
                    if (!resultats.TryGetValue(idEnregistrement, out enregistrement))
                    {
                        enregistrement = new Tuple<IList<int>, DateTime>(new List<int>(), DateTime.MinValue);
                        resultats.Add(idEnregistrement, enregistrement);
                    }

                    // Tuple is immutable, so a later date replaces the whole entry while keeping
                    // the same brand list instance.
                    if (x.DateParution > enregistrement.Item2)
                    {
                        resultats[idEnregistrement] = Tuple.Create(enregistrement.Item1, x.DateParution);
                    }
                }
            }
            return resultats;
        }

        /// <summary>
        /// Keeps the first occurrence of each string in original order; Contains makes it quadratic
        /// in list length, and a null list throws.
        /// </summary>
        public static List<string> RemoveDuplicats(List<string> list)
        {
            int index = 0;
            var newlist = new List<string>();
            for(index=0; index < list.Count; index++)
            {
                if (!newlist.Contains(list[index]))
                {
                    newlist.Add(list[index]);
                }
            }

            return newlist;
        }
    }
}
