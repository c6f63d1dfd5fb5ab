using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Indexation;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    /// <summary>
    /// Service de lecture et mise en cache des tables Indexation
    /// </summary>
    public partial class IndexationDataService : IndexationTableData
    {
        /// <summary>
        /// Obtenir les éléments à partir du chargement déjà assuré au démarrage
        /// </summary>
        public DataContracts.Indexation.TableData GetTableData()
        {
            // Each call builds a new container, but every list is taken as is from the inherited
            // IndexationTableData members, so no database read happens here.
            return new DataContracts.Indexation.TableData
            {
                DeweyLHList = DeweyLHList,
                DeweyList = DeweyList,
                DeweyLHCalculList = DeweyLHCalculList,
                NotationGeographiqueList = NotationGeographiqueList,
                GenreList = GenreList,
                PublicList = PublicList,
                ThemeList = ThemeList,
                LexiqueMotCleList = LexiqueMotCleList,
                LexiqueChampSemantiqueList = LexiqueChampSemantiqueList,
                CLILList = CLILList,
                CLILCalculList = CLILCalculList,
                ThemaList = ThemaList,
                ThemaCalculList = ThemaCalculList,
                QualificatifList = QualificatifList,
                QualificatifCalculList = QualificatifCalculList
            };

        }

        #region CLIL fonction élargie éditoriale

        /// <summary>
        /// Collection des CLIL FEL du document (titre et sujets)
        /// </summary>
        /// <param name="IdEnregistrement"></param>
        public IEnumerable<Tuple<int, string, CLIL>> GetClilFel(int IdEnregistrement, RefonteDataContext rdc)
        {
            // The filter is only built here, not run; the shared overload applies the CLIL FEL
            // logic to whatever EAN rows this query selects.
            var qEEAN = rdc.Enregistrement_EAN.Where(eean => eean.IdEnregistrement == IdEnregistrement);
            return GetClilFel(qEEAN, rdc);
        }

        /// <summary>
        /// Collection des CLIL FEL des documents par Ids
        /// </summary>
        /// <param name="uniqueIdsEnregistrement"></param>
        /// <returns></returns>
        public IEnumerable<Tuple<int, string, CLIL>> GetClilFel(int[] uniqueIdsEnregistrement, RefonteDataContext rdc)
        {
            // LINQ to SQL turns Contains into an SQL IN list with one parameter per id, so an
            // empty array selects no rows and a very large one can exceed the SQL Server parameter
            // limit.
            var qEEAN = rdc.Enregistrement_EAN.Where(eean => uniqueIdsEnregistrement.Contains(eean.IdEnregistrement));
            return GetClilFel(qEEAN, rdc);
        }

        /// <summary>
        /// Collection des CLIL FEL des documents par liste d'Ids
        /// </summary>
        /// <param name="uniqueIdsEnregistrementList"></param>
        /// <returns></returns>
        public IEnumerable<Tuple<int, string, CLIL>> GetClilFel(List<int> uniqueIdsEnregistrementList, RefonteDataContext rdc)
        {
            // Same IN translation as the array overload; the list is read when the query runs, so
            // changes made to it before then change the result.
            var qEEAN = rdc.Enregistrement_EAN.Where(eean => uniqueIdsEnregistrementList.Contains(eean.IdEnregistrement));
            return GetClilFel(qEEAN, rdc);
        }

        /// <summary>(IdEnregistrement, EAN, CLIL linked to the record or null) for each EAN row selected.</summary>
        private IEnumerable<Tuple<int, string, CLIL>> GetClilFel(IQueryable<Enregistrement_EAN> qEEAN, RefonteDataContext rdc)
        {
            var rows = (from eean in qEEAN
                        join lc in rdc.Enregistrement_LiaisonCLIL on eean.IdEnregistrement equals lc.IdEnregistrement into lcs
                        from lc in lcs.DefaultIfEmpty()
                        select new { eean.IdEnregistrement, eean.EAN, IdCLIL = (int?)lc.IdCLIL }).ToList();
            return rows.Select(r => Tuple.Create(r.IdEnregistrement, r.EAN, r.IdCLIL.HasValue ? GetCLIL(r.IdCLIL.Value) : null));
        }

        #endregion
    }
}
