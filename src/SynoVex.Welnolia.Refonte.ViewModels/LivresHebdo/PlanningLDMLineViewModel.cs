/*
 * Wraps one monthly LDM planning line for an editable grid. It exposes the date range of the LDS
 * in the line, the issue, the editable labels and release date, and the month as text. The month
 * text is filled in BeginEdit and parsed into the model only in EndEdit. IEditableObject backs up
 * and restores the labels and the date, and IDataErrorInfo validates them.
 */
using System;
using System.ComponentModel;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.LivresHebdo;
using static SynoVex.Welnolia.Refonte.DataContracts.LivresHebdo.Planning;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Utility;
using SynoVex.Utility.Extensions;

namespace SynoVex.Welnolia.Refonte.ViewModels.LivresHebdo
{
    public class PlanningLDMLineViewModel : PlanningLineViewModelBase<LineLDM>, IEditableObject, IDataErrorInfo
    {
        public PlanningLDMLineViewModel(LineLDM line)
            : base(line)
        {
        }

        /// <summary>
        /// Read-only: the earliest start among the line's LDS, as held by the model's MinDu.
        /// </summary>
        public DateTime Du
        {
            get
            {
                return m_Line.MinDu;
            }
        }

        /// <summary>
        /// Read-only: the latest end, as held by the model's MaxAu.
        /// </summary>
        public DateTime Au
        {
            get
            {
                return m_Line.MaxAu;
            }
        }

        public Issue Issue
        {
            get
            {
                return m_Line.Issue;
            }
        }

        public string LibelleNumero
        {
            get
            {
                return m_Line.LibelleNumero;
            }
            set
            {
                if (value != m_Line.LibelleNumero)
                {
                    m_Line.LibelleNumero = value;
                    OnPropertyChanged("LibelleNumero");
                }
            }
        }

        public string LibelleMois
        {
            get
            {
                return m_Line.LibelleMois;
            }
            set
            {
                if (value != m_Line.LibelleMois)
                {
                    m_Line.LibelleMois = value;
                    OnPropertyChanged("LibelleMois");
                }
            }
        }

        public string LDSNumbers
        {
            get
            {
                // Built by StringUtils.IdsToString from the LH number of each LDS issue, with ", "
                // as the separator.
                return StringUtils.IdsToString(m_Line.LDS, lds => lds.Issue.NumeroLH.ToString(), ", ");
            }
        }

        /// <summary>
        /// For this line the number is its month, not an LH number.
        /// </summary>
        public override int NumeroLH
        {
            get
            {
                return m_Line.Mois;
            }

            protected set
            {
                // The setter always throws.
                throw new NotSupportedException();
            }
        }

        public DateTime DateSortie
        {
            get
            {
                return m_Line.DateSortie;
            }
            set
            {
                if (value != m_Line.DateSortie)
                {
                    m_Line.DateSortie = value;
                    OnPropertyChanged("DateSortie");
                }
            }
        }

        /// <summary>
        /// Text copy of the month being edited. It stays null until BeginEdit fills it, and the
        /// model is updated from it only in EndEdit.
        /// </summary>
        private string m_Mois;
        public string Mois
        {
            get
            {
                return m_Mois;
            }
            set
            {
                if (value != m_Mois)
                {
                    m_Mois  = value;
                    OnPropertyChanged("Mois");
                }
            }
        }

        #region IEditableObject

        private string m_BackupLibelleNumero;
        private string m_BackupLibelleMois;
        private DateTime m_BackupDateSortie;

        /// <summary>
        /// Start the edition: prepare the backups
        /// </summary>
        public void BeginEdit()
        {
            // The labels and date are taken from the model, not from the properties, although both
            // give the same values.
            m_BackupLibelleNumero = m_Line.LibelleNumero;
            m_BackupLibelleMois = m_Line.LibelleMois;
            m_BackupDateSortie = m_Line.DateSortie;

            // Going through the setter raises a change notification for the editor.
            Mois = m_Line.Mois.ToString();
        }

        /// <summary>
        /// Reject the modifs: restore the backups
        /// </summary>
        public void CancelEdit()
        {
            // Restoring goes through the setters, so only changed values raise notifications. The
            // month text is not restored; the model month is untouched until EndEdit, and the next
            // BeginEdit resets the text.
            LibelleNumero = m_BackupLibelleNumero;
            LibelleMois = m_BackupLibelleMois;
            DateSortie = m_BackupDateSortie;
        }

        /// <summary>
        /// Finish the edition: commit the edited month
        /// </summary>
        public void EndEdit()
        {
            // Int16.Parse throws on text that is not a short. The "Mois" rule below covers that
            // case and also rejects values outside 1–12, which Parse itself accepts.
            m_Line.Mois        = Int16.Parse(Mois);
        }

        #endregion

        #region IDataErrorInfo

        public string Error
        {
            get
            {
                // Joins the errors of the four validated columns.
                return this.ConcatenatedColumnErrors("LibelleNumero", "LibelleMois", "DateSortie", "Mois");
            }
        }

        public string this[string columnName]
        {
            get
            {
                // Examples: Mois "13" parses but is above 12 and fails; "abc" or null fails
                // TryParse; "3" passes. DateSortie and unknown column names always give null.
                switch (columnName)
                {
                    case "LibelleNumero":
                        if (string.IsNullOrWhiteSpace(LibelleNumero))
                            return "Le numéro est obligatoire";
                        break;

                    case "LibelleMois":
                        if (string.IsNullOrWhiteSpace(LibelleMois))
                            return "Le mois est obligatoire";
                        break;

                    case "DateSortie":
                        break;

                    case "Mois":
                        short mois;
                        if (!short.TryParse(Mois, out mois) || mois < 1 || mois > 12)
                            return "Le mois de parution est obligatoire";
                        break;

                }

                return null;
            }
        }

        #endregion
    }
}
