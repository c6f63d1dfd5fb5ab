/*
 * Builds an editable inheritance tree for one C15nLienHeritage. The base class gets the
 * SocieteConstellation, and the constructor then fills the tree from the heritage's Inclure and
 * Exclure sets.
 */
using SynoVex.Welnolia.Refonte.ViewModels.Societe;
using SynoVex.Utility.ViewModels;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Utility;
using SynoVex.Utility.Extensions;

namespace SynoVex.Welnolia.Refonte.ViewModels.Commercialisation
{
    public class C15nLienHeritageEditViewModel : HeritageEditViewModelBase
    {
        readonly DataContracts.Domain.Commercialisation.C15nLienHeritage m_C15nLienHeritage;

        public C15nLienHeritageEditViewModel(DataContracts.Domain.Commercialisation.C15nLienHeritage c15nLienHeritage, DataContracts.Data.Societe.SocieteConstellation societeConstellation) 
            : base(societeConstellation, false)
        {
            m_C15nLienHeritage = c15nLienHeritage;
            // This has to run after the field is assigned, because it reads Inclure and Exclure
            // from the stored heritage.
            ConstructTreeViewModel(m_C15nLienHeritage.Inclure, m_C15nLienHeritage.Exclure, true, true);
        }
    }
}
