using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.Shared.TableData
{
    /// <summary>
    /// Exposes data to easily access collections and references by label/id.  Also has utility methods.
    /// </summary>
    /// <remarks>Unlike OeuvreTable, it is not any DataContract because the DataContract types It handles don't have corresponding DTO hierarchy for performance reasons.</remarks>
    public abstract class SerieTableData
    {
        #region Fields

        /// <summary>
        /// Series Categorie is keyed by a plain label dictionary, unlike the Oeuvre categorie,
        /// which also stores codes.
        /// </summary>
        protected volatile IList<IdLibelle<byte>> categorieList;
        protected volatile IDictionary<byte, string> categorieDictionary;
        protected volatile IList<IdLibelle<short>> periodiciteList;
        protected volatile IDictionary<short, string> periodiciteDictionary;
        protected volatile IList<IdLibelle<byte>> typeNumerotationList;
        protected volatile IDictionary<byte, string> typeNumerotationDictionary;
        protected volatile IList<IdLibelle<short>> typeLiaisonList;
        protected volatile IDictionary<short, string> typeLiaisonDictionary;
        /// <summary>
        /// This maps a TypeLiaison id to its inverse TypeLiaison id. Nothing here forces the
        /// mapping to be symmetric, so looking up the inverse of an inverse can fail or return a
        /// different id.
        /// </summary>
        protected volatile IDictionary<short, short> typeLiaisonInverseDictionary;
        protected volatile IList<IdLibelle<byte>> typeAppellationList;
        protected volatile IDictionary<byte, string> typeAppellationDictionary;

        #endregion

        #region Methods

        #region "Categorie"

        /// <summary>
        /// Gets the label of Categorie or an empty string if No match found.
        /// </summary>
        public string GetCategorie(byte id)
        {
            return categorieDictionary.ItemOrDefault(id);
        }

        /// <summary>
        /// Gets the label of Categorie or an empty string if null or No match found.
        /// </summary>
        public string GetCategorie(byte? id)
        {
            return categorieDictionary.ItemOrDefault(id);
        }

        /// <summary>
        /// Gets the list of all types associating an empty label to <param name="emptyLabel">.
        /// </summary>
        public IList<IdLibelle<byte>> GetCategorieList(string emptyLibelle)
        {
            return categorieList.GetListWithEmptyLibelle(emptyLibelle);
        }

        /// <summary>
        /// Gets the list of all ids sorted by id.
        /// </summary>
        public byte[] GetCategorieSortedIds()
        {
            // The order is whatever categorieList holds; no sort is applied.
            return categorieList.Select(x => x.Id).ToArray();
        }

        #endregion

        #region "TypeNumerotation"

        /// <summary>
        /// Gets the list of all ids sorted by id.
        /// </summary>
        public byte[] GetTypeNumerotationSortedIds()
        {
            // This method sits in a separate region from the other TypeNumerotation members, but
            // it reads the same typeNumerotationList.
            return typeNumerotationList.Select(x => x.Id).ToArray();
        }

        #endregion

        #region "Periodicite"

        /// <summary>
        /// Gets the label of Periodicite or an empty string if No match found.
        /// </summary>
        public string GetPeriodicite(short id)
        {
            return periodiciteDictionary.ItemOrDefault(id);
        }

        /// <summary>
        /// Gets the label of Periodicite or an empty string if null or No match found.
        /// </summary>
        public string GetPeriodicite(short? id)
        {
            return periodiciteDictionary.ItemOrDefault(id);
        }

        /// <summary>
        /// Gets the list of all types associating an empty label to <param name="emptyLabel">.
        /// </summary>
        public IList<IdLibelle<short>> GetPeriodiciteList(string emptyLibelle)
        {
            return periodiciteList.GetListWithEmptyLibelle(emptyLibelle);
        }
        #endregion

        #region "TypeNumerotation"

        /// <summary>
        /// Gets the label of TypeNumerotation or an empty string if No match found.
        /// </summary>
        public string GetTypeNumerotation(byte id)
        {
            return typeNumerotationDictionary.ItemOrDefault(id);
        }


        /// <summary>
        /// Gets the label of TypeNumerotation or an empty string if null or No match found.
        /// </summary>
        public string GetTypeNumerotation(byte? id)
        {
            return typeNumerotationDictionary.ItemOrDefault(id);
        }

        /// <summary>
        /// Gets the list of all types associating an empty label to <param name="emptyLabel">.
        /// </summary>
        public IList<IdLibelle<byte>> GetTypeNumerotationList(string emptyLibelle)
        {
            return typeNumerotationList.GetListWithEmptyLibelle(emptyLibelle);
        }

        #endregion

        #region "TypeLiaison"

        /// <summary>
        /// Gets the label of TypeLiaison or an empty string if No match found.
        /// </summary>
        public string GetTypeLiaison(short id)
        {
            return typeLiaisonDictionary.ItemOrDefault(id);
        }

        /// <summary>
        /// Gets the list of all types associating an empty label to <param name="emptyLabel">.
        /// </summary>
        public IList<IdLibelle<short>> GetTypeLiaisonList(string emptyLibelle)
        {
            return typeLiaisonList.GetListWithEmptyLibelle(emptyLibelle);
        }

        /// <summary>
        /// Gets the list of all ids sorted by id.
        /// </summary>
        public short[] GetTypeLiaisonSortedIds()
        {
            return typeLiaisonList.Select(x => x.Id).ToArray();
        }

        /// <summary>
        /// Gets the inverse TypeLiaison or null.
        /// </summary>
        public short? GetTypeLiaisonInverse(short id)
        {
            short inverseId;
            // This returns null rather than 0 when no inverse exists, because 0 could be a real
            // id. It also cannot throw on a missing key, since TryGetValue is used.
            return typeLiaisonInverseDictionary.TryGetValue(id, out inverseId) ? (short?)inverseId : null;
        }

        #endregion

        #region "TypeAppellation"

        /// <summary>
        /// Gets the label of TypeAppellation or an empty string if No match found.
        /// </summary>
        public string GetTypeAppellation(byte id)
        {
            return typeAppellationDictionary.ItemOrDefault(id);
        }

        /// <summary>
        /// Gets the list of all types associating an empty label to <param name="emptyLabel">.
        /// </summary>
        public IList<IdLibelle<byte>> GetTypeAppellationList(string emptyLibelle)
        {
            return typeAppellationList.GetListWithEmptyLibelle(emptyLibelle);
        }

        #endregion

        #endregion

        #region Properties

        public IList<IdLibelle<byte>> CategorieList
        {
            get { return categorieList; }
        }

        public IList<IdLibelle<short>> PeriodiciteList
        {
            get { return periodiciteList; }
        }

        public IList<IdLibelle<byte>> TypeNumerotationList
        {
            get { return typeNumerotationList; }
        }

        public IList<IdLibelle<short>> TypeLiaisonList
        {
            get { return typeLiaisonList; }
        }

        /// <summary>
        /// This dictionary is exposed so callers can read the whole inverse mapping. It is the live
        /// instance, not a copy.
        /// </summary>
        public IDictionary<short, short> TypeLiaisonInverseDictionary
        {
            get { return typeLiaisonInverseDictionary; }
        }

        public IList<IdLibelle<byte>> TypeAppellationList
        {
            get { return typeAppellationList; }
        }

        #endregion
    }
}
