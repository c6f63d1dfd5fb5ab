/*
 * Presents a list of ConditionRequise records for editing, with one item view model per record.
 * The outer list mirrors an IList model and keeps it in step through its add, swap and delete
 * overrides. It opens an edit dialog to add or change an entry. Each ItemViewModel writes its
 * edits straight into its record, keeps the quantity as text and builds a display label. BeginEdit
 * takes a backup that CancelEdit restores from.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts;
using static SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement.DescriptionPhysiqueData;
using SynoVex.Utility;
using SynoVex.Utility.Extensions;

namespace SynoVex.Welnolia.Refonte.ViewModels.ProfilDescriptionPhysique
{
	public class ConditionRequiseViewModel : RankedListViewModel<ConditionRequiseViewModel.ItemViewModel>, IDataErrorInfo
	{
		/// <summary>
		/// Set only by Reload, so it stays null after the parameterless constructor until Reload is
		/// called; its order matches List because Reload builds both in step.
		/// </summary>
		private IList<ConditionRequise> m_Model;

		public ConditionRequiseViewModel()
		{

		}

		public ConditionRequiseViewModel(IList<ConditionRequise> model)
		{
			Reload(model);	
		}

		protected override bool CanEdit(ItemViewModel item)
		{
			return true;
		}

		public override bool CanAdd
		{
			get { return true; }
		}

		protected override void Add()
		{
			// The new record joins the list only when the dialog returns true; a false or null
			// result discards it.
			ItemViewModel item = new ItemViewModel(this, new ConditionRequise());
			if (EditDialogViewModel.ExecuteDialog("ConditionRequise", item, "Ajout d'une condition").GetValueOrDefault())
				Add(item);
		}

		protected override void Edit(ItemViewModel item)
		{
			// The dialog edits the item's Content in place, so success only needs to signal the
			// change.
			if (EditDialogViewModel.ExecuteDialog("ConditionRequise", item, "Edition d'une condition").GetValueOrDefault())
				SignalChanged();
		}

		protected override void ModelAdd(ItemViewModel item)
		{
			m_Model.Add(item.Content);
		}

		protected override void ModelSwap(int index1, int index2)
		{
			ConditionRequise temp = m_Model[index1];
			m_Model[index1] = m_Model[index2];
			m_Model[index2] = temp;
		}

		protected override void ModelDelete(int index)
		{
			m_Model.RemoveAt(index);
		}

		/// <summary>
		/// Replaces the model reference and rebuilds List with one item per record in the same
		/// order; a null model leaves List empty.
		/// </summary>
		public void Reload(IList<ConditionRequise> model)
		{
			m_Model = model;
			List.Clear();
			if (model != null)
			{
				foreach (ConditionRequise item in model)
				{
					List.Add(new ItemViewModel(this, item));
				}
			}
		}

        #region IDataErrorInfo
        /// <summary>
        /// The list level never reports errors; validation is done per item.
        /// </summary>
        public string Error
        {
            get { return string.Empty; }
        }

        public string this[string columnName]
        {
            get { return string.Empty; }
        }
        #endregion

		public class ItemViewModel : RankedListItemViewModel<ConditionRequiseViewModel, ConditionRequise>, IDataErrorInfo, IEditableObject
		{
			/// <summary>
			/// Filled by BeginEdit and read by CancelEdit to put the record's earlier values back.
			/// </summary>
			ConditionRequise m_BackupModel;

			public ItemViewModel(ConditionRequiseViewModel parentViewModel, ConditionRequise content)
				: base(parentViewModel, content)
			{
			}

			public IList<IdLibelle<byte>> UtilisationList
			{
				get { return InstanceData.Instance.DescriptionPhysique.Utilisation.List; }
			}

			public IList<IdLibelle<byte>> LimitationList
			{
				get { return InstanceData.Instance.DescriptionPhysique.Limitation.List; }
			}

			public IList<IdCodeLibelleSingulierPluriel<byte>> UnitéLimitationList
			{
				get { return InstanceData.Instance.DescriptionPhysique.UnitéLimitation.List; }
			}

			/// <summary>
			/// Joins the set parts with " - ", e.g. a usage label and quantity 3 give
			/// "&lt;usage&gt; - 3 &lt;plural unit&gt;"; an id of 0 or a null quantity skips that
			/// part.
			/// </summary>
			public string Libelle
			{
				get
				{
					StringBuilder libSB = new StringBuilder();
					if (IdUtilisation != 0)
						libSB.Append(InstanceData.Instance.DescriptionPhysique.Utilisation.GetLibelle(IdUtilisation)).Append(" - ");
					if (IdLimitation != 0)
						libSB.Append(InstanceData.Instance.DescriptionPhysique.Limitation.GetLibelle(IdLimitation)).Append(" - ");
					if (Content.Quantité != null)
					{
						// Quantities of 1 or less, including 0 and negatives, pass true and so
						// take the singular unit label.
						bool single = (Content.Quantité <= 1);
						libSB.Append(Content.Quantité).Append(" ").Append(InstanceData.Instance.DescriptionPhysique.UnitéLimitation[IdUnitéLimitation].GetLibelle(single)).Append(" - ");
					}
					// Every part ends with the 3-character " - ", so cutting 3 characters drops
					// only the trailing separator; with no parts the result is "".
					if (libSB.Length > 0)
						libSB.Remove(libSB.Length - 3, 3);
					return libSB.ToString();
				}
			}

			/// <summary>
			/// Holds the text as typed, which can differ from Content.Quantité when it is not a
			/// number; it stays null until BeginEdit or the setter fills it.
			/// </summary>
			public string m_Quantité;
			public string Quantité
			{
				get
				{
					return m_Quantité;
				}
				set
				{
					if (value != m_Quantité) {
						m_Quantité = value;
						int tempQuantité;
						// "12" stores 12, while "", "abc" or a value beyond int range store null;
						// the raw text is kept so validation can report it.
						if (int.TryParse(Quantité, out tempQuantité))
							Content.Quantité = tempQuantité;
						else
							Content.Quantité = null;

						OnPropertyChanged("Quantité");
						// Libelle depends on the quantity, so it must be refreshed too.
						OnPropertyChanged("Libelle");
					}
				}
			}

			public byte IdUtilisation
			{
				get
				{
					return Content.IdUtilisation;
				}
				set
				{
					if (value != Content.IdUtilisation)
					{
						Content.IdUtilisation = value;
						OnPropertyChanged("IdUtilisation");
						OnPropertyChanged("Libelle");
					}
				}
			}

			public byte IdLimitation
			{
				get
				{
					return Content.IdLimitation;
				}
				set
				{
					if (value != Content.IdLimitation)
					{
						Content.IdLimitation = value;
						OnPropertyChanged("IdLimitation");
						OnPropertyChanged("Libelle");
					}
				}
			}

			public byte IdUnitéLimitation
			{
				get
				{
					return Content.IdUnitéLimitation;
				}
				set
				{
					if (value != Content.IdUnitéLimitation)
					{
						Content.IdUnitéLimitation = value;
						OnPropertyChanged("IdUnitéLimitation");
						OnPropertyChanged("Libelle");
					}
				}
			}

			#region IDataErrorInfo
			public string Error
			{
				get
				{
					return this.ConcatenatedColumnErrors("Quantité");
				}
			}

			/// <summary>
			/// Only Quantité is checked: empty text is accepted as no quantity, and text that does
			/// not parse as int returns the message.
			/// </summary>
			public string this[string columnName]
			{
				get
				{
					if (columnName == "Quantité")
					{
						if (!string.IsNullOrEmpty(Quantité))
						{
							int tempQuantité;
							if (!int.TryParse(Quantité, out tempQuantité))
								return "La quantité n'est pas un nombre";
						}
					}
					return String.Empty;
				}
			}
			#endregion

			#region IEditableObject

			public void BeginEdit()
			{
				m_BackupModel = new ConditionRequise(Content);
				// Loads the text field from the stored number so the editor shows it; a null
				// quantity becomes "".
				Quantité = (Content.Quantité != null) ? Content.Quantité.ToString() : "";
			}
			public void CancelEdit()
			{
				// Restores through the setters so change notifications fire and Libelle refreshes;
				// Quantité goes through its text setter, which parses it back into Content.
				IdUtilisation = m_BackupModel.IdUtilisation;
				IdLimitation = m_BackupModel.IdLimitation;
				Quantité = (m_BackupModel.Quantité != null) ? m_BackupModel.Quantité.ToString() : "";
				IdUnitéLimitation = m_BackupModel.IdUnitéLimitation;
			}
			/// <summary>
			/// Nothing to commit, since every setter already wrote into Content.
			/// </summary>
			public void EndEdit()
			{
			}
	
			#endregion
		}
	}
}
