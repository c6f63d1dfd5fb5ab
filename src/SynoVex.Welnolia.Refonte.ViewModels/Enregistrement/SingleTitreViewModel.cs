/*
 * Wraps a SingleTitre for dialog editing. Each string property reads and writes the wrapped object
 * directly, and LibelleComplet is derived from that object through TitreNorme. BeginEdit snapshots
 * the object into a private backup, and CancelEdit copies the snapshot back. Validation has a
 * single rule, a required Libelle, which Error also uses for the whole object.
 */
#region Usings

using System;
using System.Windows.Input;
using static SynoVex.Welnolia.Refonte.DataContracts.Domain.TitreDetails;
using SynoVex.Welnolia.Refonte.Shared.Extensions.Titre;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using System.ComponentModel;

#endregion

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    public class SingleTitreViewModel : ViewModelBase, IEditableObject, IDataErrorInfo
    {
        private ICommand m_CloseDialogCommand;
        /// <summary>
        /// Internal so TitreDetailsViewModel can read the wrapped title when it rebuilds its
        /// TitreDetails, which means edits made here change that shared object in place.
        /// </summary>
        internal SingleTitre m_SingleTitre;

        public string TermeRejete
        {
            get { return m_SingleTitre.TermeRejete; }
            set
            {
                // Equal values return early so no notification is raised; after a real change
                // LibelleComplet is raised too, because the full title is derived from these
                // parts.
                if (value == m_SingleTitre.TermeRejete) return;
                m_SingleTitre.TermeRejete = value;
                OnPropertyChanged("TermeRejete");
                OnPropertyChanged("LibelleComplet");
            }
        }

        public string Libelle
        {
            get { return m_SingleTitre.Libelle; }
            set
            {
                if (value == m_SingleTitre.Libelle) return;
                m_SingleTitre.Libelle = value;
                OnPropertyChanged("Libelle");
                OnPropertyChanged("LibelleComplet");
            }
        }

        public string TermeCache
        {
            get { return m_SingleTitre.TermeCache; }
            set
            {
                if (value == m_SingleTitre.TermeCache) return;
                m_SingleTitre.TermeCache = value;
                OnPropertyChanged("TermeCache");
                OnPropertyChanged("LibelleComplet");
            }
        }

        public string SousTitre1
        {
            get { return m_SingleTitre.SousTitre1; }
            set
            {
                if (value == m_SingleTitre.SousTitre1) return;
                m_SingleTitre.SousTitre1 = value;
                OnPropertyChanged("SousTitre1");
                OnPropertyChanged("LibelleComplet");
            }
        }

        public string SousTitre2
        {
            get { return m_SingleTitre.SousTitre2; }
            set
            {
                if (value == m_SingleTitre.SousTitre2) return;
                m_SingleTitre.SousTitre2 = value;
                OnPropertyChanged("SousTitre2");
                OnPropertyChanged("LibelleComplet");
            }
        }

        public string LibelleComplet
        {
            get { return m_SingleTitre.TitreNorme(); }
        }

        /// <summary>
        /// Starts as a fresh SingleTitre, so a CancelEdit without a prior BeginEdit copies this
        /// blank object's values over the wrapped title.
        /// </summary>
        private SingleTitre m_SingleTitreBackup = new SingleTitre();

        public SingleTitreViewModel(SingleTitre singleTitre)
        {
            this.m_SingleTitre = singleTitre;
        }

        public void BeginEdit()
        {
            m_SingleTitre.CopyTo(m_SingleTitreBackup);
        }

        public void CancelEdit()
        {
            m_SingleTitreBackup.CopyTo(m_SingleTitre);
        }

        public void EndEdit()
        {
        }

        /// <summary>
        /// The object-level error is just the Libelle rule, so the whole object is valid exactly
        /// when this is empty.
        /// </summary>
        public string Error { get { return this["Libelle"]; } }

        public string this[string columnName]
        {
            get
            {
                // Only Libelle is checked; any other column, or a Libelle that passes
                // IsNonWhiteSpace, yields the empty string, meaning no error.
                if (columnName == "Libelle" && !Libelle.IsNonWhiteSpace())
                    return "Le libellé d'un titre est obligatoire";
                return string.Empty;
            }
        }

        private bool CanCloseDialog()
        {
            return string.IsNullOrEmpty(Error);
        }
    }
}
