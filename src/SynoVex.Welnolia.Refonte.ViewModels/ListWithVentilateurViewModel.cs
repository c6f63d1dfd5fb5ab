/*
 * Pairs a list object with a VentilateurViewModel under the fixed title "_Liste", and adds an
 * IsSearching flag that calls OnPropertyChanged only when its value changes.
 */
using System.Collections.Generic;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
	public class ListWithVentilateurViewModel : TitledViewModel
	{
		private readonly object m_List;
		private readonly VentilateurViewModel m_Ventilateur;
		private bool m_IsSearching;

		public ListWithVentilateurViewModel(object list, VentilateurViewModel ventilateur)
		{
			m_List = list;
			m_Ventilateur = ventilateur;
			Title = "_Liste";
		}

		public object List
		{
			get { return m_List; }
		}

		public VentilateurViewModel Ventilateur
		{
			get { return m_Ventilateur; }
		}

		public bool IsSearching
		{
			get { return m_IsSearching; }
			set
			{
				if (value != IsSearching)
				{
					m_IsSearching = value;
					OnPropertyChanged("IsSearching");
				}
			}
		}
	}
}
