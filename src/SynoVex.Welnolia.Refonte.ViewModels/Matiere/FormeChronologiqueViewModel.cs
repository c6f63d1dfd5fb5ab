/*
 * Edits a chronological form of a subject heading: each property reads and writes straight through
 * to the MatiereFormeChronologiqueData held as the base Model, and every setter also raises
 * FormeNormee so the displayed heading is rebuilt from the entry element, the start and end dates
 * with their BC flags, and the qualifier. Validation through IDataErrorInfo requires either the
 * entry element or the start date, and CanClose refuses while that error stands. BeginEdit
 * snapshots the six model fields, CancelEdit writes them back, and EndEdit clears FormeAuLong so
 * the heading can no longer fall back to it.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.Matiere
{
	using System.ServiceModel;
	using System.Text;

	using SynoVex.Welnolia.Refonte.ClientLayer.Services;
	using SynoVex.Welnolia.Refonte.DataContracts.Combined;
	using SynoVex.Welnolia.Refonte.DataContracts.Data;
	using SynoVex.Welnolia.Refonte.DataContracts.Data.Auteur;
	using SynoVex.Welnolia.Refonte.DataContracts.Data.Matiere;
	using SynoVex.Welnolia.Refonte.DataContracts.Domain;
	using SynoVex.Welnolia.Refonte.DataContracts.Domain.Auteur;
	using SynoVex.Welnolia.Refonte.DataContracts.Domain.Matiere;
	using SynoVex.Welnolia.Refonte.DataContracts.Matiere;
	using SynoVex.Welnolia.Refonte.ServiceContracts;
	using SynoVex.Welnolia.Refonte.ViewModels.Auteur;
	using SynoVex.Utility;
	using SynoVex.Utility.ViewModels;
	using SynoVex.Utility.ViewModels.Commands;
	using SynoVex.Utility.ViewModels.ServiceInterfaces;

	using WelnoliaUtility;
	using SynoVex.Welnolia.Refonte.Shared;


	public class FormeChronologiqueViewModel : FormesListViewModel.FormeViewModel, System.ComponentModel.IDataErrorInfo, System.ComponentModel.IEditableObject
	{
		#region Variables locales

		/// <summary>
		/// Snapshot taken by BeginEdit and written back by CancelEdit; these hold nothing useful
		/// until BeginEdit has run.
		/// </summary>
		string m_BackupElementEntree;
		string m_BackupDateDebut;
		bool m_BackupDateDebutAvJC;
		string m_BackupDateFin;
		bool m_BackupDateFinAvJC;
		string m_BackupQualificatif;

		#endregion

		#region Ctor

		public FormeChronologiqueViewModel(FormeBaseData model, FormesListViewModel parentViewModel = null)
			: base(model, parentViewModel)
		{
			// On force le focus sur le premier champ de saisie de la forme
			this.FocusMainField();
		}

		#endregion

		/// <summary>
		/// Casts the shared Model on every access, so the form must have been built with
		/// MatiereFormeChronologiqueData or each property below throws an InvalidCastException.
		/// </summary>
		public MatiereFormeChronologiqueData ExtModel
		{
			get
			{
				return (MatiereFormeChronologiqueData)this.Model;
			}
		}

		public string ElementEntree
		{
			get
			{
				return this.ExtModel.ElementEntree;
			}
			set
			{
				if (this.ExtModel.ElementEntree != value)
				{
					this.ExtModel.ElementEntree = value;
					OnPropertyChanged("ElementEntree");
					// DateDebut is raised too because its validation message depends on
					// ElementEntree, so a bound view re-queries both error states.
					OnPropertyChanged("DateDebut");
					OnPropertyChanged("FormeNormee");
				}
			}
		}

		private bool m_IsElementEntreeFocused;

		public bool IsElementEntreeFocused
		{
			get { return m_IsElementEntreeFocused; }
			set
			{
				if (value != m_IsElementEntreeFocused)
				{
					m_IsElementEntreeFocused = value;
					OnPropertyChanged("IsElementEntreeFocused");
				}
			}
		}

		/// <summary>
		/// Forcer le focus sur le champ principale
		/// </summary>
		public override void FocusMainField()
		{
			this.IsElementEntreeFocused = true;
		}

		public string DateDebut
		{
			get
			{
				return this.ExtModel.DateDebut;
			}
			set
			{
				if (this.ExtModel.DateDebut != value)
				{
					this.ExtModel.DateDebut = value;
					OnPropertyChanged("DateDebut");
					// Mirrors the ElementEntree setter: the either-or rule ties the two fields'
					// error states together.
					OnPropertyChanged("ElementEntree");
					OnPropertyChanged("FormeNormee");
				}
			}
		}

		public bool DateDebutAvJC
		{
			get
			{
				return this.ExtModel.DateDebutAvJC;
			}
			set
			{
				if (this.ExtModel.DateDebutAvJC != value)
				{
					this.ExtModel.DateDebutAvJC = value;
					OnPropertyChanged("DateDebutAvJC");
					OnPropertyChanged("FormeNormee");
				}
			}
		}

		public string DateFin
		{
			get
			{
				return this.ExtModel.DateFin;
			}
			set
			{
				if (this.ExtModel.DateFin != value)
				{
					this.ExtModel.DateFin = value;
					OnPropertyChanged("DateFin");
					OnPropertyChanged("FormeNormee");
				}
			}
		}

		public bool DateFinAvJC
		{
			get
			{
				return this.ExtModel.DateFinAvJC;
			}
			set
			{
				if (this.ExtModel.DateFinAvJC != value)
				{
					this.ExtModel.DateFinAvJC = value;
					OnPropertyChanged("DateFinAvJC");
					OnPropertyChanged("FormeNormee");
				}
			}
		}

		public string Qualificatif
		{
			get
			{
				return this.ExtModel.Qualificatif;
			}
			set
			{
				if (this.ExtModel.Qualificatif != value)
				{
					this.ExtModel.Qualificatif = value;
					OnPropertyChanged("Qualificatif");
					OnPropertyChanged("FormeNormee");
				}
			}
		}

		public override string FormeNormee
		{
			get
			{
				var SB = new StringBuilder();
				// An entry element, when present, replaces the whole date part of the heading.
				if (ElementEntree.Length != 0)
				{
					SB.Append(ElementEntree);
				}
				else
				{
					// Dates only: start 500, end 300, both BC gives "500-300 av. J.-C."; start 300
					// BC with no end and end not BC gives "300 av. J.-C.-....", because the suffix
					// follows the start date when only the start is BC.
					SB.Append(DateDebut);
					if (DateDebutAvJC && !DateFinAvJC)
					{
						SB.Append(" av. J.-C.");
					}
					if (DateDebut.Length != 0)
					{
						if (DateFin.Length != 0)
						{
							SB.Append("-").Append(DateFin);
						}
						else
						{
							SB.Append("-....");
						}
						if (DateDebutAvJC && DateFinAvJC)
						{
							SB.Append(" av. J.-C.");
						}
					}
				}
				// Fallback used only when neither the element nor the dates produced text; the
				// qualifier and subdivision are still added after it.
				if (SB.Length == 0 && !string.IsNullOrEmpty(FormeAuLong))
				{
					SB.Append(FormeAuLong);
				}
				// A qualifier q is appended as " (q)" after whatever text came before, even when
				// that text is empty.
				if (Qualificatif.Length != 0)
				{
					SB.Append(" (").Append(Qualificatif).Append(")");
				}

				// Subdivisions always come last, after the qualifier.
				AddSubdivision(SB);

				return SB.ToString();
			}
		}

		public override bool CanClose()
		{
			return string.IsNullOrEmpty(Error);
		}

		/// <summary>
		/// Concatenates the per-field messages for the two checked fields, one per line; an empty
		/// string means the form is valid.
		/// </summary>
		public string Error
		{
			get
			{
				var SB = new StringBuilder();

				string cS;
				cS = this["ElementEntree"];
				if (!string.IsNullOrEmpty(cS))
				{
					SB.AppendLine(cS);
				}

				cS = this["DateDebut"];
				if (!string.IsNullOrEmpty(cS))
				{
					SB.AppendLine(cS);
				}

				return SB.ToString();
			}
		}

		public string this[string columnName]
		{
			get
			{
				var SB = new StringBuilder();

				// Both fields report the same message when both are blank or whitespace, so
				// filling either one clears both; any other column name yields an empty string.
				if ((columnName == "ElementEntree") && (!ElementEntree.IsNonWhiteSpace()) && (!DateDebut.IsNonWhiteSpace()))
				{
					SB.AppendLine("L'élément d'entrée ou la date de début sont obligatoires");
				}

				if ((columnName == "DateDebut") && (!ElementEntree.IsNonWhiteSpace()) && (!DateDebut.IsNonWhiteSpace()))
				{
					SB.AppendLine("L'élément d'entrée ou la date de début sont obligatoires");
				}

				return SB.ToString();
			}
		}

		public void BeginEdit()
		{
			m_BackupElementEntree = ExtModel.ElementEntree;
			m_BackupDateDebut = ExtModel.DateDebut;
			m_BackupDateDebutAvJC = ExtModel.DateDebutAvJC;
			m_BackupDateFin = ExtModel.DateFin;
			m_BackupDateFinAvJC = ExtModel.DateFinAvJC;
			m_BackupQualificatif = ExtModel.Qualificatif;
		}

		/// <summary>
		/// Only clears FormeAuLong; the field edits already live in the model.
		/// </summary>
		public void EndEdit()
		{
			this.Model.FormeAuLong = null;
		}

		public void CancelEdit()
		{
			// Restores the model directly rather than through the setters, so no PropertyChanged
			// is raised here.
			ExtModel.ElementEntree = m_BackupElementEntree;
			ExtModel.DateDebut = m_BackupDateDebut;
			ExtModel.DateDebutAvJC = m_BackupDateDebutAvJC;
			ExtModel.DateFin = m_BackupDateFin;
			ExtModel.DateFinAvJC = m_BackupDateFinAvJC;
			ExtModel.Qualificatif = m_BackupQualificatif;
		}
	}
}
