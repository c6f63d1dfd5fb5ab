using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.Constants.Societe;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.Shared.TableData
{
    /// <summary>
    /// Tables du module Société
    /// </summary>
    public abstract class SocieteTableData
    {
        //Liste des Produits
        protected volatile IList<IdLibelle<short>> m_ProduitList;
        /// <summary>
        /// Filled from m_ProduitList by InitialiseDerivedTables; until that runs it is null and
        /// GetProduit throws instead of returning the default label.
        /// </summary>
        protected volatile IDictionary<short, string> m_ProduitDictionary;

        //Liste des Specialites
        protected volatile IList<IdLibelle<short>> m_SpecialiteList;
        /// <summary>
        /// Derived from m_SpecialiteList by InitialiseDerivedTables; a null list or duplicate id
        /// there makes that method throw.
        /// </summary>
        protected volatile IDictionary<short, string> m_SpecialiteDictionary;

        //Liste des Types d'annonceurs Loi Hadopi
        protected volatile IList<IdLibelle<TypeAnnonceurLH>> m_TypeAnnonceurLHList;
        /// <summary>
        /// Keyed by the enum itself, so a value with no row in the list falls back to the default
        /// label.
        /// </summary>
        protected volatile IDictionary<TypeAnnonceurLH, string> m_TypeAnnonceurLHDictionary;

        // Liste des types d'identifiants nationaux
        protected volatile IList<IdLibelle<short>> m_TypeIdentifiantNationalList;
        /// <summary>
        /// Derived from m_TypeIdentifiantNationalList; stays null until InitialiseDerivedTables has
        /// run.
        /// </summary>
        protected volatile IDictionary<short, string> m_TypeIdentifiantNationalDictionary;

        // Liste des types de libéllés
        protected volatile IList<IdLibelle<byte>> m_TypeLibelleList;
        /// <summary>
        /// Derived from m_TypeLibelleList; byte keys limit this table to ids 0 to 255.
        /// </summary>
        protected volatile IDictionary<byte, string> m_TypeLibelleDictionary;

        #region GétterSetter
        /// <summary>
        /// Liste des produits de la société
        /// </summary>
        public IList<IdLibelle<short>> ProduitList
        {
            // Fields are volatile so a reader on another thread sees a list swapped in by a
            // reload, not a stale reference.
            get { return m_ProduitList; }
        }

        /// <summary>
        /// Liste des spécialités d'une société
        /// </summary>
        public IList<IdLibelle<short>> SpecialiteList
        {
            get { return m_SpecialiteList; }
        }

        /// <summary>
        /// Liste des types d'annonceur Loi HADOPI
        /// </summary>
        public IList<IdLibelle<TypeAnnonceurLH>> TypeAnnonceurLHList
        {
            get { return m_TypeAnnonceurLHList; }
        }

        /// <summary>
        /// Liste des types d'identifiants nationaux de société
        /// </summary>
        public IList<IdLibelle<short>> TypeIdentifiantNationalList
        {
            get { return m_TypeIdentifiantNationalList; }
        }

        /// <summary>
        /// Liste des types de libéllé de société
        /// </summary>
        public IList<IdLibelle<byte>> TypeLibelleList
        {
            get { return m_TypeLibelleList; }
        }
        #endregion

        #region Accesseurs
        /// <summary>
        /// Retourne le libellé du Produit Id ou le libellé par défaut si l'Id pointe sur une entrée inconue
        /// </summary>
        /// <param name="id">Id à rechercher</param>
        /// <returns>Le libellé recherché</returns>
        public string GetProduit(short id)
        {
            // ItemOrDefault keeps an unknown id from throwing, so callers get the default label
            // rather than a KeyNotFoundException.
            return m_ProduitDictionary.ItemOrDefault(id);
        }

        /// <summary>
        /// Retourne le libellé du Produit Id ou le libellé par défaut si l'Id pointe sur une entrée inconnue ,Id nullable
        /// </summary>
        /// <param name="id">Id à rechercher ,Id nullable</param>
        /// <returns>Le libellé recherché</returns>
        public string GetProduit(short? id)
        {
            // The nullable overload lets a missing id go through the same lookup without the
            // caller unwrapping it first.
            return m_ProduitDictionary.ItemOrDefault(id);
        }

        /// <summary>
        /// Retourne la liste des Produits avec libéllé vide en premier item de la liste
        /// </summary>
        /// <param name="emptyLibelle">Libellé à la première ligne</param>
        /// <returns>Liste des produits</returns>
        public IList<IdLibelle<short>> GetProduitList(string emptyLibelle)
        {
            // The stored list is passed in; the empty first line is the given label, so the same
            // table can feed different dropdowns.
            return IdLibelleUtils.GetListWithEmptyLibelle(m_ProduitList, emptyLibelle);
        }

        /// <summary>
        /// Retourne le libellé de la Spécialité Id ou le libellé par défaut si l'Id pointe sur une entrée inconue
        /// </summary>
        /// <param name="id">Id à rechercher</param>
        /// <returns>Le libellé recherché</returns>
        public string GetSpecialite(short id)
        {
            return m_SpecialiteDictionary.ItemOrDefault(id);
        }

        /// <summary>
        /// Retourne le libellé de la Spécialité Id ou le libellé par défaut si l'Id pointe sur une entrée inconnue ,Id nullable
        /// </summary>
        /// <param name="id">Id à rechercher ,Id nullable</param>
        /// <returns>Le libellé recherché</returns>
        public string GetSpecialite(short? id)
        {
            return m_SpecialiteDictionary.ItemOrDefault(id);
        }

        /// <summary>
        /// Retourne la liste des Spécialités avec libéllé vide en premier item de la liste
        /// </summary>
        /// <param name="emptyLibelle">Libellé à la première ligne</param>
        /// <returns>Liste des spécialités</returns>
        public IList<IdLibelle<short>> GetSpecialiteList(string emptyLibelle)
        {
            return IdLibelleUtils.GetListWithEmptyLibelle(m_SpecialiteList, emptyLibelle);
        }

        /// <summary>
        /// Retourne le libellé de l'TypeAnnonceurLH
        /// </summary>
        /// <param name="typeAnnonceurLH">TypeAnnonceurLH à rechercher</param>
        /// <returns>Le libellé recherché</returns>
        public string GetTypeAnnonceurLH(TypeAnnonceurLH typeAnnonceurLH)
        {
            // There is no nullable overload here, unlike the other lookups.
            return m_TypeAnnonceurLHDictionary.ItemOrDefault(typeAnnonceurLH);
        }

        /// <summary>
        /// Retourne le libellé du Type Identifiant National Id ou le libellé par défaut si l'Id pointe sur une entrée inconue
        /// </summary>
        /// <param name="id">Id à rechercher</param>
        /// <returns>Le libellé recherché</returns>
        public string GetTypeIdentifiantNational(short id)
        {
            return m_TypeIdentifiantNationalDictionary.ItemOrDefault(id);
        }

        /// <summary>
        /// Retourne le libellé du Type Identifiant National Id ou le libellé par défaut si l'Id pointe sur une entrée inconue
        /// </summary>
        /// <param name="id">Id à rechercher ,Id nullable</param>
        /// <returns>Le libellé recherché</returns>
        public string GetTypeIdentifiantNational(short? id)
        {
            return m_TypeIdentifiantNationalDictionary.ItemOrDefault(id);
        }

        /// <summary>
        /// Retourne la liste des Types d'Identifiants Nationaux avec libéllé vide en premier item de la liste
        /// </summary>
        /// <param name="emptyLibelle">Libellé à la première ligne</param>
        /// <returns>Liste des Types d'Identifiants Nationaux</returns>
        public IList<IdLibelle<short>> GetTypeIdentifiantNationalList(string emptyLibelle)
        {
            // Same rule as the other list getters: the empty line comes first, then the stored
            // entries.
            return IdLibelleUtils.GetListWithEmptyLibelle(m_TypeIdentifiantNationalList, emptyLibelle);
        }

        /// <summary>
        /// Retourne le libellé du Type de libéllé Id ou le libellé par défaut si l'Id pointe sur une entrée inconue
        /// </summary>
        /// <param name="id">Id à rechercher</param>
        /// <returns>Le libellé recherché</returns>
        public string GetTypeLibelle(byte id)
        {
            return m_TypeLibelleDictionary.ItemOrDefault(id);
        }

        /// <summary>
        /// Retourne le libellé du Type de libéllé Id ou le libellé par défaut si l'Id pointe sur une entrée inconue
        /// </summary>
        /// <param name="id">Id à rechercher ,Id nullable</param>
        /// <returns>Le libellé recherché</returns>
        public string GetTypeLibelle(byte? id)
        {
            return m_TypeLibelleDictionary.ItemOrDefault(id);
        }

        /// <summary>
        /// Retourne la liste des Types de libéllé avec libéllé vide en premier item de la liste
        /// </summary>
        /// <param name="emptyLibelle">Libellé à la première ligne</param>
        /// <returns>Liste des Types des libéllés</returns>
        public IList<IdLibelle<byte>> GetTypeLibelleList(string emptyLibelle)
        {
            return IdLibelleUtils.GetListWithEmptyLibelle(m_TypeLibelleList, emptyLibelle);
        }
        #endregion

        /// <summary>
        /// Initialisation des autres dictionnaires des Table Data concernants le module Société
        /// </summary>
        protected void InitialiseDerivedTables()
        {
            // Each list must already be loaded and hold unique ids: ToDictionary throws on a null
            // list or on a duplicate key, so one repeated product id stops every dictionary below
            // it from being built.
            m_ProduitDictionary = m_ProduitList.ToDictionary(x => x.Id, x => x.Libelle);
            m_SpecialiteDictionary = m_SpecialiteList.ToDictionary(x => x.Id, x => x.Libelle);
            // This dictionary is keyed by the enum, so two rows with the same enum value throw
            // here.
            m_TypeAnnonceurLHDictionary = m_TypeAnnonceurLHList.ToDictionary(x => x.Id, x => x.Libelle);
            m_TypeIdentifiantNationalDictionary = m_TypeIdentifiantNationalList.ToDictionary(x => x.Id, x => x.Libelle);
            m_TypeLibelleDictionary = m_TypeLibelleList.ToDictionary(x => x.Id, x => x.Libelle);
        }
    }
}
