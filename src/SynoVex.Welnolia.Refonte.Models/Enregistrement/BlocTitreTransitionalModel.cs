/*
 * Wraps a BlocTitre so a view can read its IdEnregistrement and edit its CreateOeuvreDerivee flag.
 * Edits are written straight into the wrapped BlocTitre, so the caller's object holds the new
 * value with no separate save step.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.Models.Enregistrement
{
    public class BlocTitreTransitionalModel : ObservableObject
    {
        #region Data

        private BlocTitre m_BlocTitre;
        #endregion

        #region Construction/Initialization

        public BlocTitreTransitionalModel(BlocTitre blocTitre)
        {
            m_BlocTitre = blocTitre;
        }
        #endregion

        #region Properties

        public int IdEnregistrement { get { return m_BlocTitre.IdEnregistrement; } }
        
        public bool CreateOeuvreDerivee
        {
            get { return m_BlocTitre.CreateOeuvreDerivee; }
            set
            {
                // The value is written and OnPropertyChanged called only on a real change, so a
                // binding that sets the same value back raises nothing.
                if (value != m_BlocTitre.CreateOeuvreDerivee)
                {
                    m_BlocTitre.CreateOeuvreDerivee = value;
                    OnPropertyChanged("CreateOeuvreDerivee");
                }
            }
        }
        #endregion
    }
}
