/*
 * Holds a list of id/code/label entries and one selected id, exposed both as a nullable int and as
 * an int where 0 means no selection; either setter raises change notifications for both properties
 * so bindings to each stay in step.
 */
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Utility.ViewModels;
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.ViewModels.Systeme
{
    public class UtilisateurPickerViewModel : ViewModelBase
    {
        private readonly IList<IdCodeLibelle<int>> m_UtilisateurList;
        public IList<IdCodeLibelle<int>> UtilisateurList { get { return m_UtilisateurList; } }

        private int? m_IdUtilisateur;
        public int? IdUtilisateur
        {
            get { return m_IdUtilisateur; }
            set
            {
                if (value != m_IdUtilisateur)
                {
                    m_IdUtilisateur = value;
                    OnPropertyChanged("IdUtilisateur");
                    OnPropertyChanged("IdUtilisateur0");
                }
            }
        }

        /// <summary>
        /// Non-nullable view of the same selection, which reads null as 0.
        /// </summary>
        public int IdUtilisateur0
        {
            get { return m_IdUtilisateur.GetValueOrDefault(); }
            set
            {
                // Maps 0 back to null, so setting 0 clears the selection; for example, 5 stores 5
                // and 0 stores null.
                int? id = value == default(int) ? null : value;
                if (id != m_IdUtilisateur)
                {
                    m_IdUtilisateur = id;
                    OnPropertyChanged("IdUtilisateur");
                    OnPropertyChanged("IdUtilisateur0");
                }
            }
        }

        /// <summary>
        /// Keeps the given list reference; the readonly field is never replaced afterwards.
        /// </summary>
        public UtilisateurPickerViewModel(IList<IdCodeLibelle<int>> list)
        {
            m_UtilisateurList = list;
        }
    }
}
