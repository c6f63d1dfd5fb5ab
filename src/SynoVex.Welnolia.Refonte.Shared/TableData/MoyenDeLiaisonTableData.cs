using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.Shared.TableData
{
    /// <summary>
    /// Exposes data to easily access collections and references by label/id.  Also has utility methods.
    /// </summary>
    /// <remarks>Unlike OeuvreTable, it is not any DataContract because the DataContract types It handles don't have corresponding DTO hierarchy for performance reasons.</remarks>
    public abstract class MoyenDeLiaisonTableData
    {
        #region Fields

        /// <summary>
        /// Volatile makes a subclass's reference swap visible to readers on other threads. Readers
        /// see either the old or the new instance, so a refresh should build a new list or
        /// dictionary and then assign it, not fill the current one in place.
        /// </summary>
        protected volatile IList<IdLibelle<short>> typeAdresseList;
        /// <summary>
        /// This dictionary is keyed by the same ids as typeAdresseList and backs the label lookups.
        /// A subclass that refreshes one of the pair should refresh the other as well, or lookups
        /// and pick lists will disagree.
        /// </summary>
        protected volatile IDictionary<short, string> typeAdresseDictionary;
        protected volatile IList<IdLibelle<short>> typeServiceList;
        protected volatile IDictionary<short, string> typeServiceDictionary;
        protected volatile IList<IdLibelle<short>> typeTelecoordonneeList;
        protected volatile IDictionary<short, string> typeTelecoordonneeDictionary;
        protected volatile IList<IdLibelle<short>> typeVoieList;
        protected volatile IDictionary<short, string> typeVoieDictionary;

        #endregion

        #region Methods

        #region "TypeAdresse"

        /// <summary>
        /// Gets the label of TypeAdresse or an empty string if No match found.
        /// </summary>
        public string GetTypeAdresse(short id)
        {
            // Every lookup here reads the field with no null check, so calling it before a
            // subclass has assigned the dictionary throws instead of returning an empty label.
            return typeAdresseDictionary.ItemOrDefault(id);
        }

        /// <summary>
        /// Gets the label of EdMoyentTypeAdresse or an empty string if null or no match found.
        /// </summary>
        public string GetTypeAdresse(short? id)
        {
            // This overload takes a nullable id so callers can pass optional entity fields
            // straight through without unwrapping them first.
            return typeAdresseDictionary.ItemOrDefault(id);
        }

        /// <summary>
        /// Gets the label of EdMoyentTypeAdresse or an empty string if null or no match found or found label is empty.
        /// </summary>
        public string GetTypeAdresseIf(short? id)
        {
            // The second argument, 0, is passed to ItemOrDefaultIf. Its meaning is defined in
            // SynoVex.Utility, so check that helper before changing the value.
            return typeAdresseDictionary.ItemOrDefaultIf(id, (short)0);
        }

        /// <summary>
        /// Gets the list of all types associating an empty label to <param name="emptyLabel">.
        /// </summary>
        public IList<IdLibelle<short>> GetTypeAdresseList(string emptyLibelle)
        {
            // The pick list is built from the current typeAdresseList on each call, with the
            // caller's emptyLibelle as the blank entry. This lets each screen choose its own
            // wording for the blank choice.
            return typeAdresseList.GetListWithEmptyLibelle(emptyLibelle);
        }

        #endregion

        #region "TypeService"

        /// <summary>
        /// Gets the label of TypeService or an empty string if No match found.
        /// </summary>
        public string GetTypeService(short id)
        {
            return typeServiceDictionary.ItemOrDefault(id);
        }

        /// <summary>
        /// Gets the label of TypeService or an empty string if null or No match found.
        /// </summary>
        public string GetTypeService(short? id)
        {
            return typeServiceDictionary.ItemOrDefault(id);
        }

        /// <summary>
        /// Gets the label of TypeService or an empty string if null or No match found.
        /// </summary>
        public string GetTypeServiceIf(short id)
        {
            // Unlike GetTypeAdresseIf, this takes a non-nullable id, so the null case in its
            // summary cannot occur.
            return typeServiceDictionary.ItemOrDefaultIf(id, (short)0);
        }

        /// <summary>
        /// Gets the list of all types associating an empty label to <param name="emptyLabel">.
        /// </summary>
        public IList<IdLibelle<short>> GetTypeServiceList(string emptyLibelle)
        {
            return typeServiceList.GetListWithEmptyLibelle(emptyLibelle);
        }

        #endregion

        #region "TypeTelecoordonnee"

        /// <summary>
        /// Gets the label of TypeTelecoordonnee or an empty string if No match found.
        /// </summary>
        public string GetTypeTelecoordonnee(short id)
        {
            return typeTelecoordonneeDictionary.ItemOrDefault(id);
        }

        /// <summary>
        /// Gets the label of TypeTelecoordonnee or an empty string if null or No match found.
        /// </summary>
        public string GetTypeTelecoordonnee(short? id)
        {
            return typeTelecoordonneeDictionary.ItemOrDefault(id);
        }

        /// <summary>
        /// Gets the list of all types associating an empty label to <param name="emptyLabel">.
        /// </summary>
        public IList<IdLibelle<short>> GetTypeTelecoordonneeList(string emptyLibelle)
        {
            return typeTelecoordonneeList.GetListWithEmptyLibelle(emptyLibelle);
        }

        #endregion

        #region "TypeVoie"

        /// <summary>
        /// Gets the label of TypeVoie or an empty string if No match found.
        /// </summary>
        public string GetTypeVoie(short id)
        {
            return typeVoieDictionary.ItemOrDefault(id);
        }

        /// <summary>
        /// Gets the label of TypeVoie or an empty string if null or No match found.
        /// </summary>
        public string GetTypeVoie(short? id)
        {
            return typeVoieDictionary.ItemOrDefault(id);
        }

        /// <summary>
        /// Gets the label of TypeVoie or an empty string if null or No match found.
        /// </summary>
        public string GetTypeVoieIf(short id)
        {
            // This takes a non-nullable short, so a null id must be handled by the caller before
            // the call.
            return typeVoieDictionary.ItemOrDefaultIf(id, (short)0);
        }

        /// <summary>
        /// Gets the list of all types associating an empty label to <param name="emptyLabel">.
        /// </summary>
        public IList<IdLibelle<short>> GetTypeVoieList(string emptyLibelle)
        {
            return typeVoieList.GetListWithEmptyLibelle(emptyLibelle);
        }

        #endregion

        #endregion

        #region Properties

        public IList<IdLibelle<short>> TypeAdresseList
        {
            get { return typeAdresseList; }
        }

        /// <summary>
        /// This exposes the live dictionary reference rather than a copy, so callers share the
        /// instance the lookups read.
        /// </summary>
        public IDictionary<short, string> TypeAdresseDictionary
        {
            get { return typeAdresseDictionary; }
        }

        public IList<IdLibelle<short>> TypeServiceList
        {
            get { return typeServiceList; }
        }

        public IList<IdLibelle<short>> TypeTelecoordonneeList
        {
            get { return typeTelecoordonneeList; }
        }

        public IList<IdLibelle<short>> TypeVoieList
        {
            get { return typeVoieList; }
        }

        #endregion
    }
}
