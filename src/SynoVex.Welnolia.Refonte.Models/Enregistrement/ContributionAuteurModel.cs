/*
 * Abstract base for binding one author contribution. Most properties read and write the wrapped
 * ContributionAuteur directly and raise PropertyChanged only on a real change. Translation
 * languages are edited in a separate observable list, copied from the contract at construction.
 * GetData copies that list back only when the contribution code is the translator code, and
 * otherwise sets the contract's languages to null. Changes to the list refresh
 * LanguesDisplayString, and EntiteReference derives a reference for a known author from IdAuteur.
 */
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using SynoVex.Utility.ViewModels;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data;

namespace SynoVex.Welnolia.Refonte.Models.Enregistrement
{
    public abstract class ContributionAuteurModel : ObservableObject
    {
        #region Fields
        /// <summary>
        /// Wrapped contract; the setters write into it immediately, and GetData returns this same
        /// instance.
        /// </summary>
        private ContributionAuteur m_ContributionAuteur;
        #endregion

        #region Id
        /// <summary>
        /// Each setter in this class compares with the contract's current value first, so assigning
        /// the same value raises no PropertyChanged.
        /// </summary>
        public int? Id
        {
            get { return m_ContributionAuteur.Id; }
            set
            {
                if (value != m_ContributionAuteur.Id)
                {
                    m_ContributionAuteur.Id = value;
                    OnPropertyChanged("Id");
                }
            }
        }
        #endregion

        #region IdCodeContribution
        /// <summary>
        /// Decides, in LanguesDisplayString and GetData, whether the language list counts at all.
        /// </summary>
        public short IdCodeContribution
        {
            get { return m_ContributionAuteur.IdCodeContribution; }
            set
            {
                if (value != m_ContributionAuteur.IdCodeContribution)
                {
                    m_ContributionAuteur.IdCodeContribution = value;
                    OnPropertyChanged("IdCodeContribution");
                }
            }
        }
        #endregion

        #region IdLangueTraductionList
        /// <summary>
        /// Edited separately from the contract's IdLanguesTraduction, which only GetData
        /// overwrites.
        /// </summary>
        public ObservableCollection<short> IdLangueTraductionList { get; private set; }
        #endregion

        #region LanguesDisplayString
        /// <summary>
        /// Returns an empty string for any contribution code other than the translator code. For a
        /// translator, the languages are formatted through the Global object of the shared
        /// InstanceData instance.
        /// </summary>
        public string LanguesDisplayString
        {
            get
            {
                InstanceData global = InstanceData.Instance;
                if (IdCodeContribution == Constants.Auteur.CodeContribution.IdTraducteur)
                    return global.Global.IdLanguesToString(this.IdLangueTraductionList);
                else
                    return "";
            }
        }
        #endregion

        #region IdAuteur
        public int? IdAuteur
        {
            get { return m_ContributionAuteur.IdAuteur; }
            set
            {
                if (value != m_ContributionAuteur.IdAuteur)
                {
                    m_ContributionAuteur.IdAuteur = value;
                    OnPropertyChanged("IdAuteur");
                }
            }
        }
        #endregion
        #region IsAuteurInconnu
        /// <summary>
        /// When true, EntiteReference is null whatever IdAuteur holds.
        /// </summary>
        public bool IsAuteurInconnu
        {
            get { return m_ContributionAuteur.IsAuteurInconnu; }
            set {
                if (value != m_ContributionAuteur.IsAuteurInconnu)
                {
                    m_ContributionAuteur.IsAuteurInconnu = value;
                    OnPropertyChanged("IsAuteurInconnu");
                }
            }
        }
        #endregion
        #region DataContracts.Data.EntiteReference EntiteReference
        /// <summary>
        /// Returns null when the author is marked unknown or when IdAuteur is null; for example,
        /// IsAuteurInconnu false with IdAuteur 42 yields an author reference for 42.
        /// </summary>
        public DataContracts.Data.EntiteReference EntiteReference
        {
            get
            {
                if (! IsAuteurInconnu)
                {
                    if (IdAuteur != null)
                        return DataContracts.Data.EntiteReference.NewForAuteur((int)IdAuteur);
                }
                return null;
            }
        }
        #endregion

        #region FormeNormeeAuteur
        public string FormeNormeeAuteur
        {
            get { return m_ContributionAuteur.FormeNormeeAuteur; }
            set
            {
                if (value != m_ContributionAuteur.FormeNormeeAuteur)
                {
                    m_ContributionAuteur.FormeNormeeAuteur = value;
                    OnPropertyChanged("FormeNormeeAuteur");
                }
            }
        }
        #endregion

        #region FormeNominaleAuteur
        public string FormeNominaleAuteur
        {
            get { return m_ContributionAuteur.FormeNominaleAuteur; }
            set
            {
                if (value != m_ContributionAuteur.FormeNominaleAuteur)
                {
                    m_ContributionAuteur.FormeNominaleAuteur = value;
                    OnPropertyChanged("FormeNominaleAuteur");
                }
            }
        }
        #endregion

        #region Privilege
        public bool Privilege
        {
            get { return m_ContributionAuteur.Privilege; }
            set
            {
                if (value != m_ContributionAuteur.Privilege)
                {
                    m_ContributionAuteur.Privilege = value;
                    OnPropertyChanged("Privilege");
                }

            }
        }
        #endregion
        #region IdPersonne
        public int? IdPersonne
        {
            get { return m_ContributionAuteur.IdPersonne; }
            set
            {
                if (value != m_ContributionAuteur.IdPersonne)
                {
                    m_ContributionAuteur.IdPersonne = value;
                    OnPropertyChanged("IdPersonne");
                }
            }
        }
        #endregion
        #region IdCollectivite
        public int? IdCollectivite
        {
            get { return m_ContributionAuteur.IdCollectivite; }
            set
            {
                if (value != m_ContributionAuteur.IdCollectivite)
                {
                    m_ContributionAuteur.IdCollectivite = value;
                    OnPropertyChanged("IdCollectivite");
                }
            }
        }
        #endregion
        #region IdCongres
        public int? IdCongres
        {
            get { return m_ContributionAuteur.IdCongres; }
            set
            {
                if (value != m_ContributionAuteur.IdCongres)
                {
                    m_ContributionAuteur.IdCongres = value;
                    OnPropertyChanged("IdCongres");
                }
            }
        }
        #endregion

        #region GetData
        /// <summary>
        /// Virtual, so derived models can extend it. A new List is built from the observable list,
        /// so later edits in the model do not alter the returned contract. For any other code the
        /// contract gets null, not an empty list.
        /// </summary>
        public virtual ContributionAuteur GetData()
        {
            // ne sauver la liste des langues que si le codeContribution est une traduction
            if (m_ContributionAuteur.IdCodeContribution == Constants.Auteur.CodeContribution.IdTraducteur)
                m_ContributionAuteur.IdLanguesTraduction = (new List<short>(this.IdLangueTraductionList));
            else
                m_ContributionAuteur.IdLanguesTraduction = null;

            return m_ContributionAuteur;
        }
        #endregion

        #region Ctor
        /// <summary>
        /// Only derived models can call this. A null IdLanguesTraduction becomes an empty list;
        /// otherwise the values are copied into a new collection, so edits here do not touch the
        /// contract's own list.
        /// </summary>
        protected ContributionAuteurModel(ContributionAuteur contributionAuteur)
        {
            this.m_ContributionAuteur = contributionAuteur;

            if (m_ContributionAuteur.IdLanguesTraduction == null)
                this.IdLangueTraductionList = new ObservableCollection<short>();
            else
                this.IdLangueTraductionList = new ObservableCollection<short>(m_ContributionAuteur.IdLanguesTraduction);

            // Any add, remove, replace or move in the language list re-raises
            // LanguesDisplayString, so bound text follows the list.
            this.IdLangueTraductionList.CollectionChanged += IdLangueTraductionList_CollectionChanged;
        }

        void IdLangueTraductionList_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged("LanguesDisplayString");
        }
        #endregion
    }
}
