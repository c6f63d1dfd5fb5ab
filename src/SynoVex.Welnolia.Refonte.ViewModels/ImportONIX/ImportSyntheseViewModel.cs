/*
 * Holds one import's ImportData for display and raises a change notification on Data only when an
 * unequal value is assigned.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.ImportONIX
{
	public class ImportSyntheseViewModel : ViewModelBase
	{
		private ImportData m_Data;

		public ImportSyntheseViewModel(ImportData data)
		{
			m_Data = data;
		}

		public ImportData Data
		{
			get { return m_Data; }
			set
			{
				if (value != m_Data)
				{
					m_Data = value;
					OnPropertyChanged("Data");
				}
			}
		}
	}
}
