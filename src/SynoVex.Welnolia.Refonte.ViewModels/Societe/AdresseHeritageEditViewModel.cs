/*
 * Edits the inheritance settings of an address. Consolider reads and writes the wrapped
 * AdresseHeritage directly and raises a change only when the value really changes. The base class
 * builds the inheritance tree from the Inclure and Exclure collections, so the field is set before
 * that call.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.MoyenDeLiaison;

namespace SynoVex.Welnolia.Refonte.ViewModels.Societe
{
	public class AdresseHeritageEditViewModel : HeritageEditViewModelBase
	{
		#region Fields

		private readonly AdresseHeritage m_AdresseHeritage;

		#endregion

		#region Properties

		public bool Consolider
		{
			get
			{
				return m_AdresseHeritage.Consolider;
			}
			set
			{
				if (value != m_AdresseHeritage.Consolider)
				{
					m_AdresseHeritage.Consolider = value;
					OnPropertyChanged("Consolider");
				}
			}
		}

		#endregion

		#region Constructor

		public AdresseHeritageEditViewModel(AdresseHeritage adresseHeritage, SocieteConstellation societeConstellation)
			: base(societeConstellation, false)
		{
			m_AdresseHeritage = adresseHeritage;
			ConstructTreeViewModel(m_AdresseHeritage.Inclure, m_AdresseHeritage.Exclure, false, false);
		}

		#endregion
	}
}
