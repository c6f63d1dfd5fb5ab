/*
 * Line view model for models deriving from LineAP_LDS. It exposes FinDeSaisie as a notifying
 * property and adds it to the base edit backup and restore.
 */
using System;
using SynoVex.Welnolia.Refonte.DataContracts;
using static SynoVex.Welnolia.Refonte.DataContracts.LivresHebdo.Planning;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.LivresHebdo
{
    public class PlanningAP_LDSLineViewModel<TModel> : PlanningLineViewModel<TModel>
        where TModel : LineAP_LDS
    {
        public PlanningAP_LDSLineViewModel(TModel line)
            : base(line)
        {
        }

        public DateTime FinDeSaisie
        {
            get
            {
                return Line.FinDeSaisie;
            }
            set
            {
                // The change notification is raised only when the date actually differs.
                if (value != Line.FinDeSaisie)
                {
                    Line.FinDeSaisie = value;
                    OnPropertyChanged("FinDeSaisie");
                }
            }
        }

        /// <summary>
        /// Filled by BeginEdit and used only by CancelEdit.
        /// </summary>
        private DateTime m_BackupFinDeSaisie;

        /// <summary>
        /// Start the edition: prepare the backups
        /// </summary>
        public override void BeginEdit()
        {
            base.BeginEdit();
            m_BackupFinDeSaisie = FinDeSaisie;
        }

        /// <summary>
        /// Reject the modifs: restore the backups
        /// </summary>
        public override void CancelEdit()
        {
            base.CancelEdit();
            // Restoring through the setter raises a change notification only if the date was
            // edited.
            FinDeSaisie = m_BackupFinDeSaisie;
        }
    }
}
