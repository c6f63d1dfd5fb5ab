using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.Shared.TableData
{
    /// <summary>
    /// Exposes data to easily access collections and references by label/id.  Also has utility methods.
    /// </summary>
    /// <remarks>Unlike OeuvreTable, it is not any DataContract because the DataContract types It handles don't have corresponding DTO hierarchy for performance reasons.</remarks>
    public abstract class PersonneTableData
    {
        #region Fields

        /// <summary>
        /// Byte-keyed tables hold ids 0 to 255 only. Widening one of these to short would change
        /// the public signatures of both its getters and its properties.
        /// </summary>
        protected volatile IList<IdLibelle<byte>> formeNomList;
        protected volatile IDictionary<byte, string> formeNomDictionary;
        protected volatile IList<IdLibelle<short>> professionList;
        protected volatile IDictionary<short, string> professionDictionary;
        protected volatile IList<IdLibelle<byte>> typeNomList;
        protected volatile IDictionary<byte, string> typeNomDictionary;
        protected volatile IList<IdLibelle<byte>> typeQualificatifList;
        protected volatile IDictionary<byte, string> typeQualificatifDictionary;
        /// <summary>
        /// personnageFictif, titreNobiliaire, titreReligieux and lignee have no lookup methods
        /// here; they are reachable only through their list properties. Their dictionaries are
        /// filled by subclasses but never read in this class.
        /// </summary>
        protected volatile IList<IdLibelle<short>> personnageFictifList;
        protected volatile IDictionary<short, string> personnageFictifDictionary;
        protected volatile IList<IdLibelle<short>> titreNobiliaireList;
        protected volatile IDictionary<short, string> titreNobiliaireDictionary;
        protected volatile IList<IdLibelle<short>> titreReligieuxList;
        protected volatile IDictionary<short, string> titreReligieuxDictionary;
        protected volatile IList<IdLibelle<byte>> ligneeList;
        protected volatile IDictionary<byte, string> ligneeDictionary;
        protected volatile IList<IdLibelle<byte>> epoqueList;
        protected volatile IDictionary<byte, string> epoqueDictionary;
        protected volatile IList<IdLibelle<byte>> periodeHistoriqueList;
        protected volatile IDictionary<byte, string> periodeHistoriqueDictionary;

        #endregion

        #region Methods

        #region "FormeNom"

        /// <summary>
        /// Gets the label of FormeNom or an empty string if No match found.
        /// </summary>
        public string GetFormeNom(byte id)
        {
            return formeNomDictionary.ItemOrDefault(id);
        }

        /// <summary>
        /// Gets the list of all types associating an empty label to <param name="emptyLabel">.
        /// </summary>
        public IList<IdLibelle<byte>> GetFormeNomList(string emptyLibelle)
        {
            return formeNomList.GetListWithEmptyLibelle(emptyLibelle);
        }

        #endregion

        #region "Profession"

        /// <summary>
        /// Gets the label of Profession or an empty string if No match found or found label is empty.
        /// </summary>
        public string GetProfessionIf(short id)
        {
            // Profession exposes only this 0-argument If variant and a pick list, with no plain
            // GetProfession lookup.
            return professionDictionary.ItemOrDefaultIf(id, (short)0);
        }

        /// <summary>
        /// Gets the list of all types associating an empty label to <param name="emptyLabel">.
        /// </summary>
        public IList<IdLibelle<short>> GetProfessionList(string emptyLibelle)
        {
            return professionList.GetListWithEmptyLibelle(emptyLibelle);
        }

        #endregion

        #region "TypeNom"

        /// <summary>
        /// Gets the label of TypeNom or an empty string if No match found.
        /// </summary>
        public string GetTypeNom(byte id)
        {
            return typeNomDictionary.ItemOrDefault(id);
        }

        /// <summary>
        /// Gets the list of all types associating an empty label to <param name="emptyLabel">.
        /// </summary>
        public IList<IdLibelle<byte>> GetTypeNomList(string emptyLibelle)
        {
            return typeNomList.GetListWithEmptyLibelle(emptyLibelle);
        }

        #endregion

        #region "TypeQualificatif"

        /// <summary>
        /// Gets the list of all types associating an empty label to <param name="emptyLabel">.
        /// </summary>
        public IList<IdLibelle<byte>> GetTypeQualificatifList(string emptyLibelle)
        {
            // TypeQualificatif has a pick list but no label lookup in this class.
            return typeQualificatifList.GetListWithEmptyLibelle(emptyLibelle);
        }

        #endregion

        #region "Epoque"

        /// <summary>
        /// Gets the label of Epoque or an empty string if No match found.
        /// </summary>
        public string GetEpoque(byte id)
        {
            return epoqueDictionary.ItemOrDefault(id);
        }

        /// <summary>
        /// Gets the label of Epoque or an empty string if null or No match found.
        /// </summary>
        public string GetEpoque(byte? id)
        {
            return epoqueDictionary.ItemOrDefault(id);
        }

        /// <summary>
        /// Gets the label of Epoque or an empty string if null or no match found or if the found item's label is empty.
        /// </summary>
        public string GetEpoqueIf(byte id)
        {
            // The byte overload and the byte? overload both pass 0 through to ItemOrDefaultIf.
            return epoqueDictionary.ItemOrDefaultIf(id, (byte)0);
        }

        /// <summary>
        /// Gets the label of Epoque or an empty string if null or no match found or if the found item's label is empty.
        /// </summary>
        public string GetEpoqueIf(byte? id)
        {
            return epoqueDictionary.ItemOrDefaultIf(id, (byte)0);
        }

        #endregion

        #region "PeriodeHistorique"

        /// <summary>
        /// Gets the label of PeriodeHistorique or an empty string if No match found.
        /// </summary>
        public string GetPeriodeHistorique(byte id)
        {
            return periodeHistoriqueDictionary.ItemOrDefault(id);
        }

        /// <summary>
        /// Gets the label of PeriodeHistorique or an empty string if null or No match found.
        /// </summary>
        public string GetPeriodeHistorique(byte? id)
        {
            return periodeHistoriqueDictionary.ItemOrDefault(id);
        }

        /// <summary>
        /// Gets the label of PeriodeHistorique or an empty string if null or no match found or if the found item's label is empty.
        /// </summary>
        public string GetPeriodeHistoriqueIf(byte id)
        {
            // The argument 0 here is an int literal passed alongside a byte id; its interpretation
            // belongs to ItemOrDefaultIf.
            return periodeHistoriqueDictionary.ItemOrDefaultIf(id, (byte)0);
        }

        /// <summary>
        /// Gets the label of PeriodeHistorique or an empty string if null or no match found or if the found item's label is empty.
        /// </summary>
        public string GetPeriodeHistoriqueIf(byte? id)
        {
            return periodeHistoriqueDictionary.ItemOrDefaultIf(id, (byte)0);
        }

        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// These properties return the live lists, not the blank-prefixed copies, so bound controls
        /// see no empty entry.
        /// </summary>
        public IList<IdLibelle<byte>> FormeNomList
        {
            get { return formeNomList; }
        }

        public IList<IdLibelle<short>> ProfessionList
        {
            get { return professionList; }
        }


        public IList<IdLibelle<byte>> TypeNomList
        {
            get { return typeNomList; }
        }

        public IList<IdLibelle<byte>> TypeQualificatifList
        {
            get { return typeQualificatifList; }
        }

        public IList<IdLibelle<short>> PersonnageFictifList
        {
            get { return personnageFictifList; }
        }

        public IList<IdLibelle<short>> TitreNobiliaireList
        {
            get { return titreNobiliaireList; }
        }

        public IList<IdLibelle<short>> TitreReligieuxList
        {
            get { return titreReligieuxList; }
        }

        public IList<IdLibelle<byte>> LigneeList
        {
            get { return ligneeList; }
        }

        public IList<IdLibelle<byte>> EpoqueList
        {
            get { return epoqueList; }
        }

        public IList<IdLibelle<byte>> PeriodeHistoriqueList
        {
            get { return periodeHistoriqueList; }
        }

        #endregion
    }
}
