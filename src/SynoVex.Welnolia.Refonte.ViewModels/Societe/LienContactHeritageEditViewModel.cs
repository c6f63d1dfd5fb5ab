/*
 * Shows a contact link's heritage as a single-select constellation tree, with the link's
 * Contactable entity checked at the start. Reading the choice back is left to the base class
 * members.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Contact;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Societe
{
	public class LienContactHeritageEditViewModel : HeritageEditViewModelBase
	{
		#region private members
		private readonly LienHeritage m_LienContactHeritage;
		#endregion

		#region constructor

		public LienContactHeritageEditViewModel(LienHeritage lienContactHeritage, SocieteConstellation societeConstellation)
			: base(societeConstellation, true)
		{
			m_LienContactHeritage = lienContactHeritage;
			ConstructTreeViewModel(m_LienContactHeritage.Contactable);
		}
		#endregion

	}
}
