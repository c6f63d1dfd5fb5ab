/*
 * Lets the user choose one EAN from a list that is copied into an observable collection. The first
 * entry starts selected, or none when the list is empty. IDataErrorInfo validation reports
 * SelectedIndex while it is -1, so a dialog can require a choice.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Blob
{
	public class EanPickerViewModel : ViewModelBase, IDataErrorInfo
	{
		#region CONSTRUCTION
		public EanPickerViewModel(IEnumerable<EanEntry> list)
		{
			m_List = new ObservableCollection<EanEntry>(list);
			// For an empty list the index is -1, which makes validation report the required-choice
			// error at once.
			SelectedIndex = List.Count == 0 ? -1 : 0;
		}
		#endregion

		#region PROPRIÉTÉS
		#region PUBLIC
		public ObservableCollection<EanEntry> List { get { return m_List; } }
		public int SelectedIndex
		{
			get { return m_SelectedIndex; }
			set
			{
				if (value != m_SelectedIndex)
				{
					m_SelectedIndex = value;
					OnPropertyChanged("SelectedIndex");
				}
			}
		}
		#endregion

		#region Validation
		public string Error
		{
			get { return this.ConcatenatedColumnErrors(new[] { "SelectedIndex" }); }
		}

		public string this[string columnName]
		{
			get
			{
				// Only SelectedIndex is validated; every other column name gets an empty string,
				// meaning no error.
				if (columnName == "SelectedIndex" && SelectedIndex == -1)
				{
					return "Le choix d'un EAN est obligatoire";
				}
				return String.Empty;
			}
		}
		#endregion
		#endregion

		#region PRIVÉ
		private readonly ObservableCollection<EanEntry> m_List;
		private int m_SelectedIndex;
		#endregion
	}
}
