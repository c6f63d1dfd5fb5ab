/*
 * Wraps one title details model and keeps a copy of the text its GetTitreNorme returns. The copy
 * changes only when UpdateTitreNorme reads it again from the model.
 */
using SynoVex.Utility.ViewModels;
using SynoVex.Welnolia.Refonte.Models;
using SynoVex.Welnolia.Refonte.DataContracts;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement.BlocTitreRevueParts
{
    public class LocalTitreDetailsViewModel : ObservableObject
    {
        #region Variables

        private string m_TitreNorme;

        #endregion

        #region Constructors

        public LocalTitreDetailsViewModel(TitreDetailsModel titreDetailsModel)
        {
            Model = titreDetailsModel;
            TitreNorme = titreDetailsModel.GetTitreNorme();
        }

        #endregion

        #region Properties

        public TitreDetailsModel Model { get; private set; }

        public string TitreNorme
        {
            get
            {
                return m_TitreNorme;
            }
            private set
            {
                if (value != m_TitreNorme)
                {
                    m_TitreNorme = value;
                    OnPropertyChanged("TitreNorme");
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Call after the model has been edited. The setter raises a change notification only when
        /// the recomputed text differs from the stored copy.
        /// </summary>
        public void UpdateTitreNorme()
        {
            TitreNorme = Model.GetTitreNorme();
        }

        #endregion
    }
}
