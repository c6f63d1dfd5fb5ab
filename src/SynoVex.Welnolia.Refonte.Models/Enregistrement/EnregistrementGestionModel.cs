/*
 * Wraps a non-null EnregistrementGestion so that its Etat can be bound and edited; the setter
 * writes straight into the wrapped object and notifies only on a real change. Validation through
 * IDataErrorInfo reports no error, either for the whole object or for any column.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
using SynoVex.Utility.ViewModels;
using System;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.Models.Enregistrement
{
    public class EnregistrementGestionModel : ObservableObject, IDataErrorInfo
    {
        #region Etat
        public Constants.Global.Etat Etat
        {
            get
            {
                return EnregistrementGestion.Etat;
            }
            set
            {
                if (value != EnregistrementGestion.Etat)
                {
                    EnregistrementGestion.Etat = value;
                    OnPropertyChanged("Etat");
                }
            }
        }
        #endregion

        #region EnregistrementGestion
        /// <summary>
        /// Exposes the very instance passed in, which therefore carries any Etat edits.
        /// </summary>
        public EnregistrementGestion EnregistrementGestion { get;private set; }
        #endregion

        #region Ctor
        internal EnregistrementGestionModel(EnregistrementGestion enregistrementGestion)
        {
            // A null argument is rejected here, so Etat can use the wrapped object without further
            // null checks.
            if (enregistrementGestion == null)
                throw new ArgumentNullException("enregistrementGestion");

            this.EnregistrementGestion = enregistrementGestion;
        }
        #endregion


        #region IDataErrorInfo Membres

        public string Error
        {
            // Null means no object-level error, and the indexer below returns null for every
            // column.
            get { return null; }
        }

        public string this[string columnName]
        {
            get { return null; }
        }

        #endregion
    }
}
