/*
 * Wraps a ProduitSettings model for an editing form: it exposes the model's fields as
 * change-notifying properties and validates them through IDataErrorInfo. Schedule and query also
 * live on the view side, as a parsed Recurrence and a query view model, and UpdateSchedule and
 * UpdateQuerySearchExpression keep each one matched with the model. The two edit commands open
 * dialogs and push the results through those update methods only when the dialog returns true.
 * BeginEdit snapshots the editable values and CancelEdit restores them through the same setters
 * and update methods, so bound views are notified. The constructor also writes default values into
 * the model it is given.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Combined.Produit;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Enregistrement;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
using SynoVex.Welnolia.Refonte.ViewModels.LivresHebdo;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.ServiceUtilities.Scheduler;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.GridColumns;
using WelnoliaUtility;
using SynoVex.Utility.Extensions;

namespace SynoVex.Welnolia.Refonte.ViewModels.Produit
{
	public class ProduitSettingsViewModel : ViewModelBase, IEditableObject, IDataErrorInfo
	{
		/// <summary>
		/// Shared by all instances and built once in the static constructor. It is both the list
		/// offered to the user and the set that SortField validation checks against with
		/// ContainsId.
		/// </summary>
		private static readonly LibelleData<EnregistrementOrderBy> m_SortFields;

		/// <summary>
		/// Setters write straight into this instance, so changes are visible to anyone holding the
		/// same model before EndEdit is called.
		/// </summary>
		private readonly ProduitSettings m_ProduitSettings;

		/// <summary>
		/// Parsed form of the schedule. The model stores the serialized form, and UpdateSchedule
		/// writes both.
		/// </summary>
		private Recurrence m_Schedule;
		/// <summary>
		/// Null whenever the model has no query, in which case SearchExpression returns the
		/// placeholder text.
		/// </summary>
		private MulticritereQueryViewModel m_Query;
		private ICommand m_EditQueryCommand;
		private ICommand m_EditProgrammationCommand;
		/// <summary>
		/// Not stored in the model; BeginEdit and CancelEdit both reset it to false.
		/// </summary>
		private bool m_ExecuteImmediately;

		/// <summary>
		/// The backup fields are filled by BeginEdit and read back by CancelEdit.
		/// </summary>
		private string m_BackupNom;
		private bool m_BackupActif;
		private byte m_BackupIdTypeResultat;
		private Recurrence m_BackupSchedule;
		private EnregistrementQuery m_BackupQuery;
		private int m_BackupMaxItems;
		private DateTime m_BackupNextMinDateRange;
		private EnregistrementOrderBy m_BackupSortField;
		private bool m_BackupSortDescending;
		static ProduitSettingsViewModel()
		{
			// Pairs each sort key with its display label. Any key missing from this list fails
			// SortField validation.
			m_SortFields = LibelleData.New(new List<IdLibelle<EnregistrementOrderBy>>
					{
						new IdLibelle<EnregistrementOrderBy>(EnregistrementOrderBy.AuteurFormeNormee, "Auteur"),
						new IdLibelle<EnregistrementOrderBy>(EnregistrementOrderBy.DateParution, "Date de parution"),
						new IdLibelle<EnregistrementOrderBy>(EnregistrementOrderBy.Disponibilite, "Disponibilité"),
						new IdLibelle<EnregistrementOrderBy>(EnregistrementOrderBy.Distributeur, "Distributeur"),
						new IdLibelle<EnregistrementOrderBy>(EnregistrementOrderBy.EAN, "EAN"),
						new IdLibelle<EnregistrementOrderBy>(EnregistrementOrderBy.Etat, "Etat"),
						new IdLibelle<EnregistrementOrderBy>(EnregistrementOrderBy.Genre, "Genre de l'enregistrement"),
						new IdLibelle<EnregistrementOrderBy>(EnregistrementOrderBy.IdEnregistrement, "N°Calipse de l'enregistrement"),
						new IdLibelle<EnregistrementOrderBy>(EnregistrementOrderBy.ISBN, "ISBN"),
						new IdLibelle<EnregistrementOrderBy>(EnregistrementOrderBy.ISBN13, "ISBN13"),
						new IdLibelle<EnregistrementOrderBy>(EnregistrementOrderBy.MarqueLibelle, "Libellé de la marque"),
						new IdLibelle<EnregistrementOrderBy>(EnregistrementOrderBy.OeuvreCategorie, "Catégorie de l'œuvre"),
						new IdLibelle<EnregistrementOrderBy>(EnregistrementOrderBy.OeuvreGenre, "Genre de l'œuvre"),
						new IdLibelle<EnregistrementOrderBy>(EnregistrementOrderBy.OeuvreIdOeuvre, "N°Calipse de l'œuvre"),
						new IdLibelle<EnregistrementOrderBy>(EnregistrementOrderBy.OeuvreTitre, "Titre de l'œuvre"),
						new IdLibelle<EnregistrementOrderBy>(EnregistrementOrderBy.OeuvreType, "Type de l'œuvre"),
						new IdLibelle<EnregistrementOrderBy>(EnregistrementOrderBy.PrixDeVente, "Prix de vente"),
						new IdLibelle<EnregistrementOrderBy>(EnregistrementOrderBy.Public, "Public"),
						new IdLibelle<EnregistrementOrderBy>(EnregistrementOrderBy.SerieTitre, "Titre de la série"),
						new IdLibelle<EnregistrementOrderBy>(EnregistrementOrderBy.Theme, "Thème")
					});
		}

		public ProduitSettingsViewModel(ProduitSettings produitSettings)
		{
			m_ProduitSettings = produitSettings;
			// Built from the model's stored schedule. A null schedule leaves the Programmation
			// placeholder showing and fails its validation.
			m_Schedule = produitSettings.Schedule == null ? null : new Recurrence(produitSettings.Schedule);
			m_Query = produitSettings.Query == null ? null : new MulticritereQueryViewModel(produitSettings.Query);
			// Replacing a missing SortField on the passed model lets the SortField and
			// SortDescending accessors dereference it without checks.
			if (produitSettings.SortField == null)
			{
				produitSettings.SortField = new SortParam<EnregistrementOrderBy>();
			}
			// An unset date defaults to 14 days before now, with the time of day kept. For
			// example, constructing at 10:30 on day D gives D-14 at 10:30, unlike
			// EditProgrammation, which uses midnight.
			if (produitSettings.NextMinDateRange == DateTime.MinValue)
			{
				produitSettings.NextMinDateRange = DateTime.Now.AddDays(-14);
			}
		}
		/// <summary>
		/// Writes the query into the model first and then rebuilds the view model from it, so both
		/// agree. Passing null clears both.
		/// </summary>
		private void UpdateQuerySearchExpression(EnregistrementQuery query)
		{
			m_ProduitSettings.Query = query;
			if (m_ProduitSettings.Query == null)
			{
				m_Query = null;
			}
			else
			{
				m_Query = new MulticritereQueryViewModel(m_ProduitSettings.Query);
			}
			OnPropertyChanged("SearchExpression");
		}

		/// <summary>
		/// Passing null clears the model's serialized schedule as well. IsExecutableImmediately is
		/// also notified because it depends on the trigger.
		/// </summary>
		private void UpdateSchedule(Recurrence schedule)
		{
			m_Schedule = schedule;
			m_ProduitSettings.Schedule = m_Schedule == null ? null : m_Schedule.Serialize();
			OnPropertyChanged("Programmation");
			OnPropertyChanged("IsExecutableImmediately");
		}

		public ProduitSettings Model
		{
			get { return m_ProduitSettings; }
		}

		public String SearchExpression
		{
			get
			{
				if (m_Query != null)
				{
					return m_Query.RealSearchExpressionText;
				}
				// Only display text: validation checks the model's Query, not this string.
				return "A spécifier obligatoirement";	
			}
		}

		public string Programmation
		{
			get
			{
				if (m_Schedule != null)
				{
					return ScheduleWizardViewModel.GetDisplay(m_Schedule.Trigger);
				}
				return "A spécifier obligatoirement";
			}
		}

        public String Nom
        {
            get { return m_ProduitSettings.Nom; }
            set
            {
                // Like the other setters, this raises a notification only when the value actually
                // changes.
                if (value != m_ProduitSettings.Nom)
                {
                    m_ProduitSettings.Nom = value;
                    OnPropertyChanged("Nom");
                }
            }
        }

        public bool Actif
        {
            get { return m_ProduitSettings.Actif; }
            set
            {
                if (value != m_ProduitSettings.Actif)
                {
                    m_ProduitSettings.Actif = value;
                    OnPropertyChanged("Actif");
                }
            }
        }

		public IList<IdLibelle<byte>> TypeResultatList
		{
			get { return ProduitTableData.TypeResultat.List; }
		}

		public byte IdTypeResultat
		{
			get { return m_ProduitSettings.IdTypeResultat; }
			set
			{
				if (value != m_ProduitSettings.IdTypeResultat)
				{
					// The label in TypeResultat and the IsMaxItemsNeeded flag both derive from
					// this id, so they are notified with it.
					m_ProduitSettings.IdTypeResultat = value;
					OnPropertyChanged("IdTypeResultat");
					OnPropertyChanged("TypeResultat");
					OnPropertyChanged("IsMaxItemsNeeded");
				}
			}
		}

		public EnregistrementOrderBy SortField
		{
			// Relies on the constructor having ensured SortField is not null.
			get { return m_ProduitSettings.SortField.Sort; }
			set
			{
				if (value != m_ProduitSettings.SortField.Sort)
				{
					m_ProduitSettings.SortField.Sort = value;
					OnPropertyChanged("SortField");
				}
			}
		}

		public bool IsMaxItemsNeeded
		{
			// Only the random result type needs a result count; for other types MaxItems is ignored by
			// validation.
			get { return IdTypeResultat == Constants.Produit.TypeResultat.IdAleatoire;  }
		}

		/// <summary>
		/// Validated only while IsMaxItemsNeeded is true.
		/// </summary>
		public int MaxItems
		{
			get { return m_ProduitSettings.MaxItems; }
			set
			{
				if (value != m_ProduitSettings.MaxItems)
				{
					m_ProduitSettings.MaxItems = value;
					OnPropertyChanged("MaxItems");
				}
			}
		}

		/// <summary>
		/// True only for a one-time trigger dated today on the local clock, whatever the time of
		/// day. A Once at 23:00 today gives true at 08:00; a Once tomorrow gives false.
		/// </summary>
		public bool IsExecutableImmediately
		{
			get
			{
				if (m_Schedule != null && m_Schedule.Trigger is Once)
				{
					return ((Once)m_Schedule.Trigger).When.Date == DateTime.Now.Date;
				}
				return false;
			}
		}

		public bool ExecuteImmediately
		{
			get { return m_ExecuteImmediately; }
			set
			{
				if (value != m_ExecuteImmediately)
				{
					m_ExecuteImmediately = value;
					OnPropertyChanged("ExecuteImmediately");
				}
			}
		}

		public bool SortDescending
		{
			get { return m_ProduitSettings.SortField.Descending; }
			set
			{
				if (value != m_ProduitSettings.SortField.Descending)
				{
					m_ProduitSettings.SortField.Descending = value;
					OnPropertyChanged("SortDescending");
				}
			}
		}

		public DateTime NextMinDateRange
		{
			get { return m_ProduitSettings.NextMinDateRange; }
			set
			{
				if (value != m_ProduitSettings.NextMinDateRange)
				{
					m_ProduitSettings.NextMinDateRange = value;
					OnPropertyChanged("NextMinDateRange");
				}
			}
		}

		/// <summary>
		/// Start of tomorrow: on day D this is D+1 at 00:00.
		/// </summary>
		public DateTime MaxNextMinDateRange
		{
			get { return DateTime.Now.Date.AddDays(1); }
		}

		#region LibelleData
		public IList<IdLibelle<EnregistrementOrderBy>> SortFieldList
		{
			get { return m_SortFields.List; }
		}

		public string TypeResultat
		{
			get { return ProduitTableData.TypeResultat.GetLibelle(IdTypeResultat); }
		}
		#endregion

		#region Commands
		private void EditQuery()
		{
			// When no query exists yet, the picker starts from EnregistrementQuery.CreateSingle.
			// The model is updated from the view model's Model only when the dialog returns true,
			// not false or null.
			var mcritereViewModel = m_Query ?? new MulticritereQueryViewModel(EnregistrementQuery.CreateSingle());
			if (EditDialogViewModel.ExecuteDialogEx("QueryPicker",
			                                        new QueryPickerViewModel(mcritereViewModel),
			                                        string.Format("Requête du produit {0}", Nom)) == true)
			{
				UpdateQuerySearchExpression(mcritereViewModel.Model);
			}
		}

		private void EditProgrammation()
		{
			// The wizard starts from the current trigger, or from null when there is no schedule.
			var wizard = new ScheduleWizardViewModel(m_Schedule == null ? null : m_Schedule.Trigger);
			if (wizard.ExecuteDialog("ScheduleWizard", "ScheduleWizardView", string.Format("Programmation du produit {0}", Nom)) == true)
			{
				var trigger = wizard.Trigger;
				UpdateSchedule(new Recurrence { Trigger = trigger });
				// The look-back start is reset by trigger kind, always at midnight. Daily or Once
				// gives 14 days back. Weekly gives 7 times WeeksInterval days back, so interval 2
				// on day D gives D-14. Any other trigger gives one month back.
				if (trigger is Daily || trigger is Once)
				{
					NextMinDateRange = DateTime.Now.Date.AddDays(-14);
				}
				else if (trigger is Weekly)
				{
					NextMinDateRange = DateTime.Now.Date.AddDays(-7*((Weekly)trigger).WeeksInterval);
				}
				else
				{
					NextMinDateRange = DateTime.Now.Date.AddMonths(-1);
				}
			}
		}

		public ICommand EditQueryCommand
		{
			// Created on first access and then reused.
			get { return m_EditQueryCommand ?? (m_EditQueryCommand = new DelegateCommand(EditQuery)); }
		}

		public ICommand EditProgrammationCommand
		{
			get { return m_EditProgrammationCommand ?? (m_EditProgrammationCommand = new DelegateCommand(EditProgrammation)); }
		}
		#endregion

		#region IDataErrorInfo
		public string Error
		{
			get
			{
				// The indexer has no branch for NextMinDateRange, so that name always yields null.
				return this.ConcatenatedColumnErrors("Nom", "Programmation", "SearchExpression", "IdTypeResultat", "SortField", "MaxItems", "NextMinDateRange");
			}
		}

		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
			Justification = "Long list of conditions")]
		public string this[string columnName]
		{
			get
			{
				if (columnName == "Nom")
				{
					if (Nom.IsNullOrWhiteSpace())
					{
						return "Le nom du produit est obligatoire";
					}
				}
				else if (columnName == "Programmation")
				{
					// Checks the model's serialized schedule rather than m_Schedule;
					// UpdateSchedule keeps the two together.
					if (m_ProduitSettings.Schedule == null)
					{
						return "La programmation du produit est obligatoire";
					}
				}
				else if (columnName == "SearchExpression")
				{
					if (m_ProduitSettings.Query == null)
					{
						return "La requête est obligatoire";
					}
				}
				else if (columnName == "IdTypeResultat")
				{
					// Accepts only ids present in the result-type table.
					if (!ProduitTableData.TypeResultat.ContainsId(IdTypeResultat))
					{
						return "Le type de résultat est obligatoire";
					}
				} 
				else if (columnName == "SortField")
				{
					if (!m_SortFields.ContainsId(SortField))
					{
						return "L'ordre de tri est obligatoire";
					}
				}
				else if (columnName == "MaxItems")
				{
					// This is an error only for the random type with zero or a negative count.
					if (IsMaxItemsNeeded && MaxItems <= 0)
					{
						return "Le nombre de résultats désirés doit être supérieur à 0";
					}
				}
				// Unknown column names and passing checks both return null, meaning no error.
				return null;
			}
		}
		#endregion

		#region IEditableObject
		/// <summary>
		/// Each edit session starts with ExecuteImmediately unchecked. The schedule and query are
		/// cloned so that later changes to the current objects cannot alter the backup.
		/// </summary>
		public void BeginEdit()
		{
			ExecuteImmediately = false;
			m_BackupNom = Nom;
			m_BackupActif = Actif;
			m_BackupIdTypeResultat = IdTypeResultat;
			m_BackupSortField = SortField;
			m_BackupSortDescending = SortDescending;

			m_BackupSchedule = m_Schedule == null ? null : m_Schedule.Clone();
			m_BackupQuery = m_ProduitSettings.Query == null ? null : (EnregistrementQuery)m_ProduitSettings.Query.Clone();

			m_BackupMaxItems = MaxItems;
			m_BackupNextMinDateRange = NextMinDateRange;
		}

		/// <summary>
		/// Restores through the public setters so change notifications fire. Schedule and query go
		/// through the update methods, so the model and the view-side copies revert together.
		/// </summary>
		public void CancelEdit()
		{
			Nom = m_BackupNom;
			Actif = m_BackupActif;
			IdTypeResultat = m_BackupIdTypeResultat;
			SortField = m_BackupSortField;
			SortDescending = m_BackupSortDescending;
			
			UpdateSchedule(m_BackupSchedule);
			UpdateQuerySearchExpression(m_BackupQuery);

			MaxItems = m_BackupMaxItems;
			ExecuteImmediately = false;
			NextMinDateRange = m_BackupNextMinDateRange;
		}

		/// <summary>
		/// Left empty because edits are already applied to the model as they are made, so there is
		/// nothing to commit.
		/// </summary>
		public void EndEdit()
		{
		}
		#endregion
	}
}
