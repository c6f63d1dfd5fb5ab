/*
 * Pairs a LienWithC15n model with a separately built LienViewModel and exposes both, plus the
 * model's C15n reference, as read-only properties. The two are stored as given; nothing checks
 * that they describe the same link.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Commercialisation;
using SynoVex.Welnolia.Refonte.ViewModels.Commercialisation;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Commercialisation
{
    /// <summary>
    /// Permet de gérer un lien avec un code 15N
    /// </summary>
    public class LienWithC15nViewModel : ViewModelBase
    {
        private LienWithC15n m_LienWithC15n;
        private LienViewModel m_LienViewModel;
        /// <summary>
        /// Read through on each access. This class raises no change notification for it.
        /// </summary>
        public EntiteReferenceLibelle C15n { get { return m_LienWithC15n.C15n; } }
        public LienViewModel LienC15n { get { return m_LienViewModel; } }
        public LienWithC15n Model { get { return m_LienWithC15n; } }
        public LienWithC15nViewModel(LienWithC15n lienWithC15n, LienViewModel lienViewModel)
        {
            m_LienWithC15n = lienWithC15n;
            m_LienViewModel = lienViewModel;
        }

    }
}
