using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.Shared.Extensions;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.Shared.TableData
{
    /// <summary>
    /// Exposes data to easily access collections and references by label/id.  Also has utility methods.
    /// </summary>
    /// <remarks>Unlike OeuvreTable, it is not any DataContract because the DataContract types It handles don't have corresponding DTO hierarchy for performance reasons.</remarks>
    public abstract class OeuvreTableData
    {
        #region Fields

        /// <summary>
        /// Each entry carries a code as well as a label. The dictionary holds whole IdCodeLibelle
        /// entries, so both GetCategorie and GetCategorieCode resolve from a single lookup.
        /// </summary>
        protected volatile IList<IdCodeLibelle<byte>> categorieAndCodeList;
        protected volatile IDictionary<byte, IdCodeLibelle<byte>> categorieAndCodeDictionary;
        protected volatile IList<IdLibelle<short>> genreList;
        protected volatile IDictionary<short, string> genreDictionary;
        protected volatile IList<IdCodeLibelle<byte>> typeAndCodeList;
        protected volatile IDictionary<byte, IdCodeLibelle<byte>> typeAndCodeDictionary;
        protected volatile IList<IdLibelle<short>> mediaList;
        protected volatile IDictionary<short, string> mediaDictionary;

        #endregion

        #region Methods

        #region "Categorie" and "GenreArticle"

        /// <summary>
        /// Gets the label of Categorie or an empty string if No match found.
        /// </summary>
        public string GetCategorie(byte id)
        {
            // LibelleOrDefault reads the label out of the stored IdCodeLibelle entry rather than
            // returning a string value directly.
            return categorieAndCodeDictionary.LibelleOrDefault(id);
        }

        /// <summary>
        /// Gets the label of Categorie or an empty string if null or No match found.
        /// </summary>
        public string GetCategorie(byte? id)
        {
            return categorieAndCodeDictionary.LibelleOrDefault(id);
        }

        /// <summary>
        /// Gets the code of Categorie or an empty code if null or No match found.
        /// </summary>
        public string GetCategorieCode(byte? id)
        {
            // Like the label lookup, this uses the same dictionary entry but returns its code.
            return categorieAndCodeDictionary.CodeOrDefault(id);
        }

        /// <summary>
        /// Gets the list of all ids sorted by id.
        /// </summary>
        public byte[] GetCategorieSortedIds()
        {
            // The ids come back in list order; nothing here sorts them. The "sorted by id" promise
            // holds only if the subclass fills categorieAndCodeList in id order.
            return categorieAndCodeList.Select(x => x.Id).ToArray();
        }

        /// <summary>
        /// Gets the label of GenreArticle or an empty string if No match found.
        /// </summary>
        public string GetGenre(short id)
        {
            return genreDictionary.ItemOrDefault(id);
        }

        /// <summary>
        /// Gets the label of GenreArticle or an empty string if null or No match found.
        /// </summary>
        public string GetGenre(short? id)
        {
            return genreDictionary.ItemOrDefault(id);
        }

        /// <summary>
        /// Gets the label of GenreArticle or an empty string if null or No match found or label is empty for this match.
        /// </summary>
        public string GetGenreIf(short id)
        {
            // This calls plain ItemOrDefault, the same as GetGenre. An empty label found for an id
            // is returned as-is, not treated specially.
            return genreDictionary.ItemOrDefault(id);
        }

        /// <summary>
        /// Gets the label of GenreArticle or an empty string if null or No match found or label is empty for this match.
        /// </summary>
        public string GetGenreIf(short? id)
        {
            // Same behaviour as GetGenre(short?), with the same ItemOrDefault call.
            return genreDictionary.ItemOrDefault(id);
        }

        /// <summary>
        /// Gets the list of all types associating an empty label to <param name="emptyLabel">.
        /// </summary>
        public IList<IdLibelle<short>> GetGenreList(string emptyLibelle)
        {
            return genreList.GetListWithEmptyLibelle(emptyLibelle);
        }

        /// <summary>
        /// Gets the list of all ids sorted by id.
        /// </summary>
        public short[] GetGenreSortedIds()
        {
            // The order of these ids is exactly the order of genreList; the subclass that fills it
            // decides whether they are sorted.
            return genreList.Select(x => x.Id).ToArray();
        }

        #endregion

        #region "TypeOeuvre"

        /// <summary>
        /// Gets the label of TypeOeuvre or an empty string if No match found.
        /// </summary>
        public string GetType(byte id)
        {
            // This lookup takes only a non-nullable byte, so a caller holding a byte? must unwrap
            // it first.
            return typeAndCodeDictionary.LibelleOrDefault(id);
        }

        /// <summary>
        /// Gets the code of TypeOeuvre or an empty string if No match found.
        /// </summary>
        public string GetTypeCode(byte id)
        {
            return typeAndCodeDictionary.CodeOrDefault(id);
        }

        /// <summary>
        /// Gets the list of all ids sorted by id.
        /// </summary>
        public byte[] GetTypeSortedIds()
        {
            // As with the other sorted-id methods, the order is inherited from typeAndCodeList as
            // the subclass filled it.
            return typeAndCodeList.Select(x => x.Id).ToArray();
        }

        #endregion

        #region "MediaOeuvre"

        /// <summary>
        /// Gets the label of MediaOeuvre or an empty string if No match found.
        /// </summary>
        public string GetMedia(short id)
        {
            return mediaDictionary.ItemOrDefault(id);
        }

        /// <summary>
        /// Gets the label of MediaOeuvre or an empty string if null or No match found.
        /// </summary>
        public string GetMedia(short? id)
        {
            return mediaDictionary.ItemOrDefault(id);
        }

        /// <summary>
        /// Gets the label of MediaOeuvre or an empty string if null or No match found or label is empty for this match.
        /// </summary>
        public string GetMediaIf(short id)
        {
            // This behaves the same as GetMedia(short) because it uses ItemOrDefault, not
            // ItemOrDefaultIf.
            return mediaDictionary.ItemOrDefault(id);
        }

        /// <summary>
        /// Gets the label of MediaOeuvre or an empty string if null or No match found or label is empty for this match.
        /// </summary>
        public string GetMediaIf(short? id)
        {
            return mediaDictionary.ItemOrDefault(id);
        }

        /// <summary>
        /// Gets the list of all types associating an empty label to <param name="emptyLabel">.
        /// </summary>
        public IList<IdLibelle<short>> GetMediaList(string emptyLibelle)
        {
            return mediaList.GetListWithEmptyLibelle(emptyLibelle);
        }

        /// <summary>
        /// Gets the list of all ids sorted by id.
        /// </summary>
        public short[] GetMediaSortedIds()
        {
            // The resulting array is a fresh copy, so callers may modify it without affecting
            // mediaList.
            return mediaList.Select(x => x.Id).ToArray();
        }

        #endregion

        #endregion

        #region Properties

        public IList<IdCodeLibelle<byte>> CategorieAndCodeList
        {
            get { return categorieAndCodeList; }
        }

        public IList<IdLibelle<short>> GenreList
        {
            get { return genreList; }
        }

        public IList<IdCodeLibelle<byte>> TypeAndCodeList
        {
            get { return typeAndCodeList; }
        }

        public IList<IdLibelle<short>> MediaList
        {
            get { return mediaList; }
        }

        #endregion
    }
}
