/*
 * Wraps one Libelle for editing: each property reads and writes the model directly and raises a
 * change only when the value differs. IDataErrorInfo checks the required forms, with the
 * normalised form required only when ForMarque is set. IEditableObject snapshots the four model
 * fields on BeginEdit and writes them back on CancelEdit.
 */
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Societe;
using SynoVex.Utility;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;

using System.Collections.Generic;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.ViewModels.Societe
{
	public class LibelleViewModel : ViewModelBase, IDataErrorInfo, IEditableObject
	{
		#region Fields

		private Libelle m_ModelBackup;
		private bool m_ForMarque;

		#endregion

		#region Properties

		public IList<IdLibelle<byte>> TypeLibelleList
		{
			get;
			private set;
		}

		public IList<IdLibelle<int>> LocalitePaysList
		{
			get;
			private set;
		}

		public bool ForMarque
		{
			get
			{
				return m_ForMarque;
			}
			set
			{
				if (value != m_ForMarque)
				{
					m_ForMarque = value;
					OnPropertyChanged("ForMarque");
				}
			}
		}

		#endregion

		#region IDataErrorInfo members

		public byte IdTypeLibelle
		{
			get
			{
				return LibelleModel.IdTypeLibelle;
			}
			set
			{
				if (value != LibelleModel.IdTypeLibelle) 
				{
					LibelleModel.IdTypeLibelle = value;
					OnPropertyChanged("IdTypeLibelle");
					// IsTypeLibelleParallele is derived from the type id, so it is notified here
					// as well.
					OnPropertyChanged("IsTypeLibelleParallele");
				}
			}
		}

		public bool IsTypeLibelleParallele
		{
			get
			{
				return IdTypeLibelle == Constants.Societe.TypeLibelle.IdParallele;
			}
		}

		public string FormeLongue
		{
			get
			{
				return LibelleModel.FormeLongue;
			}
			set
			{
				if (value != LibelleModel.FormeLongue)
				{
					LibelleModel.FormeLongue = value;
					OnPropertyChanged("FormeLongue");
				}
			}
		}

		public string FormeNormee
		{
			get
			{
				return LibelleModel.FormeNormee;
			}
			set
			{
				if (value != LibelleModel.FormeNormee)
				{
					LibelleModel.FormeNormee = value;
					OnPropertyChanged("FormeNormee");
				}
			}
		}

		public int IdLocalitePays
		{
			get
			{
				return LibelleModel.IdLocalitePays;
			}
			set
			{
				if (value != LibelleModel.IdLocalitePays) 
				{
					LibelleModel.IdLocalitePays = value;
					OnPropertyChanged("IdLocalitePays");
				}
			}

		}

		public string Error
		{
			get
			{
				// Only the four validated column names are passed, so the indexer's throwing
				// default is never reached from here.
				return IDataErrorInfoExtensions.ConcatenatedColumnErrors(this, new[] { "IdTypeLibelle", "FormeLongue", "FormeNormee", "IdLocalitePays" });
			}
		}

		public string this[string columnName] 
		{
			get
			{
				switch (columnName)
				{
					case "FormeLongue":
						if (!StringUtils.IsNullOrWhiteSpace(FormeLongue))
							return null;
						else
							return "FormeLongue est obligatoire";
					case "FormeNormee":
						// A null or blank normalised form is accepted when ForMarque is false; for
						// example, an empty one is rejected only when ForMarque is true.
						if (ForMarque && StringUtils.IsNullOrWhiteSpace(FormeNormee))
							return "FormeNormee est obligatoire";
						else
							return null;
					case "IdTypeLibelle":
					case "IdLocalitePays":
						return null;
					default:
						// Any other column name throws.
						throw new System.NotImplementedException();
				}
			}
		}

		#endregion

		#region IEditableObject members

		public void BeginEdit()
		{
			// The snapshot is a separate Libelle, so later edits to the model leave it unchanged;
			// ForMarque is not saved in it.
			m_ModelBackup = new Libelle { IdTypeLibelle = LibelleModel.IdTypeLibelle, FormeLongue = LibelleModel.FormeLongue, FormeNormee = LibelleModel.FormeNormee, IdLocalitePays = LibelleModel.IdLocalitePays };
		}

		public void CancelEdit()
		{
			// BeginEdit must have run first, otherwise the backup is null. Restoring through the
			// setters raises a change notification for each field that differs.
			IdTypeLibelle = m_ModelBackup.IdTypeLibelle;
			FormeLongue = m_ModelBackup.FormeLongue;
			FormeNormee = m_ModelBackup.FormeNormee;
			IdLocalitePays = m_ModelBackup.IdLocalitePays;
		}
		/// <summary>
		/// There is nothing to commit, since edits were already written straight into the model.
		/// </summary>
		public void EndEdit()
		{
		}

		#endregion

		#region Constructor

		public LibelleViewModel(Libelle libelleModel, IList<IdLibelle<byte>> typeLibelleList, IList<IdLibelle<int>> localitePaysList, bool forMarque)
		{
			LibelleModel = libelleModel;
			TypeLibelleList = typeLibelleList;
			LocalitePaysList = localitePaysList;
			ForMarque = forMarque;
		}

		#endregion

		#region Model objects

		internal Libelle LibelleModel
		{
			get;
			private set;
		}

		#endregion
	}
}
