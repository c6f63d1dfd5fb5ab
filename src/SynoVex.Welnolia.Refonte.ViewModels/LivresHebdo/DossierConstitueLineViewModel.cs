/*
 * Wraps one dossier line of a weekly planning for editing and validation, reading and writing the
 * underlying LineDossier directly through its properties. The constructor subscribes to the view
 * model's own PropertyChanged so that any change to Sortie recomputes the Du/Au search window.
 * BeginEdit snapshots the editable values, fixes the year of Sortie and loads the issues of that
 * year through the LivresHebdo service. CancelEdit puts the snapshot back, and the IDataErrorInfo
 * members check the values against the year taken in BeginEdit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.LivresHebdo;
using static SynoVex.Welnolia.Refonte.DataContracts.LivresHebdo.Planning;
using SynoVex.Utility.Extensions;

namespace SynoVex.Welnolia.Refonte.ViewModels.LivresHebdo
{
    /// <summary>
    /// Planning line Dossier constitué ViewModel
    /// </summary>
    public class DossierConstitueLineViewModel : PlanningLineViewModel<LineDossier>, IDataErrorInfo
    {
        /// <summary>
        /// Supplies the rubrique list and the id-to-rubrique lookup behind Rubrique and Rubriques.
        /// </summary>
        private readonly CriteresViewModel m_Criteres;

        /// <summary>
        /// Stays null until BeginEdit loads the issues of the line's year.
        /// </summary>
        private IList<Issue> m_Issues;
        /// <summary>
        /// Year of Sortie when editing started. It stays 0 until the first BeginEdit, and the
        /// Sortie rule reads it.
        /// </summary>
        private int m_Year;

        /// <summary>
        /// Snapshot taken in BeginEdit and written back by CancelEdit.
        /// </summary>
        private int m_BackupIdSujetRubrique;
        private int m_BackupNumeroLH;
        private DateTime m_BackupDateCreation;

        //==========================================================================       
        //==========================================================================       
        //==========================================================================       
        //==========================================================================       
        /// <summary>
        /// Constructor.
        /// </summary>
        public DossierConstitueLineViewModel(CriteresViewModel criteres, LineDossier line)
            : base(line)
        {
            m_Criteres = criteres;

            // Subscribing to its own event means every OnPropertyChanged("Sortie") raised by this
            // object, including the one raised by the Issue setter, also recomputes Du and Au.
            this.PropertyChanged += DossierConstitueLineViewModel_PropertyChanged;
        }

        void DossierConstitueLineViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if(e.PropertyName == "Sortie")
            {
                // The window runs from 365 days before Sortie to 90 days after it, so moving
                // Sortie by one day moves both bounds by one day and the span stays 455 days.
                Du = Sortie.AddDays(-365);
                Au = Sortie.AddDays(90);
            }
        }

        //==========================================================================       
        //==========================================================================       
        //==========================================================================       
        //==========================================================================       

        /// <summary>
        /// Property DateCreation 
        /// </summary>
        public DateTime DateCreation
        {
            get { return Line.DateCreation; }
            set
            {
                // The equality check stops a notification when the same value is set again, for
                // example when CancelEdit restores a value that never changed.
                if (value != Line.DateCreation)
                {
                    Line.DateCreation = value;
                    OnPropertyChanged("DateCreation");
                }
            }
        }

        /// <summary>
        /// Property DateExport 
        /// </summary>
        public DateTime? DateExport
        {
            get { return Line.DateExport; }
            internal set
            {
                if (value != Line.DateExport)
                {
                    Line.DateExport = value;
                    OnPropertyChanged("DateExport");
                }
            }
        }

        //==========================================================================       
        //==========================================================================       
        //==========================================================================       
        //==========================================================================       

        /// <summary>
        /// Property Issue 
        /// </summary>
        public Issue Issue
        {
            get { return Line.Issue; }
            set
            {
                if (value != Line.Issue)
                {
                    Line.Issue = value;
                    // NumeroLH, Sortie and Semaine are notified too, so bindings on them refresh
                    // when the issue changes. The Sortie notification also reaches the
                    // constructor's handler, which moves Du and Au.
                    OnPropertyChanged("Issue");
                    OnPropertyChanged("NumeroLH");
                    OnPropertyChanged("Sortie");
                    OnPropertyChanged("Semaine");
                }
            }
        }

        /// <summary>
        /// Property Issues 
        /// </summary>
        public IList<Issue> Issues
        {
            get { return m_Issues; }
        }
        
        //==========================================================================       
        //==========================================================================       
        //==========================================================================       
        //==========================================================================       

        /// <summary>
        /// Property IdSujetRubrique 
        /// </summary>
        public int IdSujetRubrique
        {
            get { return Line.IdSujetRubrique; }
            set
            {
                if (value != Line.IdSujetRubrique)
                {
                    Line.IdSujetRubrique = value;
                    OnPropertyChanged("IdSujetRubrique");
                    // Rubrique is looked up from this id on every read, so it has to be notified
                    // whenever the id changes.
                    OnPropertyChanged("Rubrique");
                }
            }
        }

        /// <summary>
        /// Property Rubrique 
        /// </summary>
        public RubriqueViewModel Rubrique
        {
            // The lookup runs again on every get, and nothing is cached.
            get { return m_Criteres.FindRubrique(Line.IdSujetRubrique); }
        }

        /// <summary>
        /// Property Rubriques 
        /// </summary>
        public IList<RubriqueViewModel> Rubriques
        {
            get { return m_Criteres.Rubriques; }
        }
        
        //==========================================================================       
        public override void BeginEdit()
        {
            base.BeginEdit();

            // The snapshot is taken after base.BeginEdit and before the service call, so it holds
            // the values as they stood when editing started.
            m_BackupIdSujetRubrique = IdSujetRubrique;
            m_BackupNumeroLH = NumeroLH;
            // Pins the year that the "Sortie" validation compares against for the rest of the
            // edit.
            m_Year = Sortie.Year;
            m_BackupDateCreation = DateCreation;

            using (var serviceHolder = ServiceFactory.CreateService<ServiceContracts.ILivresHebdoService>())
            {
                // Reads the year from Line.Issue.Sortie, so the list holds only the issues of the
                // current issue's year. The service holder is disposed as soon as the call
                // returns.
                m_Issues = serviceHolder.Proxy.GetIssues(Line.Issue.Sortie.Year);
            }
        }

        //==========================================================================       
        public override void CancelEdit()
        {
            // Restoring goes through the public setters, so each value that actually changed
            // raises its notification before base.CancelEdit runs.
            DateCreation = m_BackupDateCreation;
            IdSujetRubrique = m_BackupIdSujetRubrique;
            NumeroLH = m_BackupNumeroLH;
            base.CancelEdit();
        }

        #region Implements IDataErrorInfo

        public override string Error
        {
            // "Du" has no case of its own in the indexer, so its message comes from the base class
            // rules.
            get { return this.ConcatenatedColumnErrors("Sortie", "IdSujetRubrique", "Du", "Issue"); }
        }

        public override string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "Sortie":
                        // Before the first BeginEdit, m_Year is 0 and no year rule applies yet.
                        if (m_Year != 0 && Sortie.Year != m_Year)
                        {
                            // For example, with m_Year 2023, moving Sortie to any date in 2024
                            // returns this message.
                            return $"La date de sortie doit rester en {m_Year}";
                        }
                        break;

                    case "IdSujetRubrique":
                        // An id of 0 means no rubrique has been chosen.
                        if (IdSujetRubrique == 0)
                        {
                            return "La rubrique est obligatoire";
                        }
                        break;

                    case "Issue":
                        // The issue must carry a nonzero NumeroLH.
                        if (Issue.NumeroLH == 0)
                        {
                            return "L'issue LH est obligatoire";
                        }
                        break;

                    default:
                        // Columns not handled here, Du among them, fall back to the base
                        // validation.
                        return base[columnName];
                }

                // An empty string reports the column as valid.
                return string.Empty;
            }
        }

        #endregion
    }
}
