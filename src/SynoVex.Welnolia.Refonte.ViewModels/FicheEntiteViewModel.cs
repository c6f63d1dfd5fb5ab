/*
 * Extends the fiche view model with the entity reference it shows and a deleted flag. Both setters
 * call OnPropertyChanged only when the value actually changes, and only subclasses can replace the
 * reference.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.Shared;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
	public abstract class FicheEntiteViewModel : FicheViewModel
	{
		private EntiteReference m_EntiteReference;
		private bool m_IsDeleted;

		protected FicheEntiteViewModel(EntiteReference entiteReference)
		{
            EntiteReference = entiteReference;
		}

		// Entite

		public EntiteReference EntiteReference
		{
			get { return m_EntiteReference; }
            protected set
			{
				if (value != m_EntiteReference)
				{
					m_EntiteReference = value;
					OnPropertyChanged("EntiteReference");
				}
			}
		}

		public bool IsDeleted
		{
			get { return m_IsDeleted; }
			set
			{
				if (value != m_IsDeleted)
				{
					m_IsDeleted = value;
					OnPropertyChanged("IsDeleted");
				}
			}
		}
	}
}
