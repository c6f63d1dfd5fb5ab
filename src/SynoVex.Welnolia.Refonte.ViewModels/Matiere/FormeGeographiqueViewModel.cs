/*
 * Edits one geographic form entry. Each text property writes straight into a
 * MatiereFormeGeographiqueData model and raises notifications for itself and for FormeNormee.
 * FormeNormee rebuilds the normalized heading from those fields on every read. For validation, the
 * indexer yields per-field messages, Error gathers them, and CanClose allows closing only when
 * Error is empty. BeginEdit snapshots the five fields so CancelEdit can restore them, while
 * EndEdit clears FormeAuLong on the model.
 */
using System.Text;

using SynoVex.Welnolia.Refonte.DataContracts.Domain.Matiere;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.ViewModels.Matiere
{
	public class FormeGeographiqueViewModel : FormesListViewModel.FormeViewModel, System.ComponentModel.IDataErrorInfo, System.ComponentModel.IEditableObject
	{
		#region Constructeur
		public FormeGeographiqueViewModel(FormeBaseData model, FormesListViewModel parentViewModel = null)
			: base(model, parentViewModel)
		{
			// Runs after the base constructor, so the entry field starts flagged as focused.
			FocusMainField();
		}
		#endregion Constructeur

		#region Propriétés
		public MatiereFormeGeographiqueData ExtModel
		{
			// The cast throws InvalidCastException if the constructor received a different
			// FormeBaseData subtype.
			get { return (MatiereFormeGeographiqueData)Model; }
		}

		public string ElementEntree
		{
			get { return ExtModel.ElementEntree; }
			set
			{
				// Notifies only on a real change; FormeNormee is raised too because its text is
				// built from this field.
				if (ExtModel.ElementEntree != value)
				{
					ExtModel.ElementEntree = value;
					OnPropertyChanged("ElementEntree");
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

		public override void FocusMainField()
		{
			IsElementEntreeFocused = true;
		}

		public string TermeRejete
		{
			get { return ExtModel.TermeRejete; }
			set
			{
				if (ExtModel.TermeRejete != value)
				{
					ExtModel.TermeRejete = value;
					OnPropertyChanged("TermeRejete");
					OnPropertyChanged("FormeNormee");
				}
			}
		}

		public string Localisation1
		{
			get { return ExtModel.Localisation1; }
			set
			{
				if (ExtModel.Localisation1 != value)
				{
					ExtModel.Localisation1 = value;
					OnPropertyChanged("Localisation1");
					OnPropertyChanged("FormeNormee");
				}
			}
		}

		public string Localisation2
		{
			get { return ExtModel.Localisation2; }
			set
			{
				if (ExtModel.Localisation2 != value)
				{
					ExtModel.Localisation2 = value;
					OnPropertyChanged("Localisation2");
					OnPropertyChanged("FormeNormee");
				}
			}
		}

		public string Designation
		{
			get { return ExtModel.Designation; }
			set
			{
				if (ExtModel.Designation != value)
				{
					ExtModel.Designation = value;
					OnPropertyChanged("Designation");
					OnPropertyChanged("FormeNormee");
				}
			}
		}

		/// <summary>
		/// Example: ElementEntree "Paris", Localisation1 "France", Designation "ville" gives "Paris
		/// (France ; ville)", followed by any subdivision. Every structured input is read through
		/// .Length, so a null field throws here.
		/// </summary>
		public override string FormeNormee
		{
			get
			{
				StringBuilder sb = new StringBuilder();

				sb.Append(ElementEntree);
				sb.AppendWithSeparatorIf(", ", TermeRejete);

				bool lAppendingParentheses = false;
				// FormeAuLong is used only when ElementEntree and TermeRejete produced nothing. It
				// is checked before the parentheses, so localisation and designation still follow
				// it.
				if (sb.Length == 0 && !string.IsNullOrEmpty(FormeAuLong))
				{
					sb.Append(FormeAuLong);
				}

				if (Localisation1.Length != 0)
				{
					sb.Append(" (").Append(Localisation1);
					lAppendingParentheses = true;

					// Localisation2 is written only inside the Localisation1 branch, so it is
					// dropped when Localisation1 is empty; the indexer reports that case.
					if (Localisation2.Length != 0)
					{
						sb.Append(" ; ").Append(Localisation2);
					}
				}

				if (Designation.Length != 0)
				{
					// Designation opens the parenthesis when no localisation did, otherwise it
					// joins with " ; ". For example, Designation "ville" alone gives " (ville)".
					if (!lAppendingParentheses)
					{
						sb.Append(" (");
					}
					else
					{
						sb.Append(" ; ");
					}
					sb.Append(Designation);
					lAppendingParentheses = true;
				}

				if (lAppendingParentheses)
				{
					sb.Append(")");
				}

				AddSubdivision(sb);

				return sb.ToString();
			}
		}
		#endregion Propriétés

		#region Validation
		public override bool CanClose()
		{
			// Closing is allowed only when Error is an empty string.
			return string.IsNullOrEmpty(Error);
		}

		/// <summary>
		/// Retourne null or empty string si pas d'erreur. Sinon retourne la liste des erreurs dans un string.
		/// </summary>
		/// <returns>Erreur ou non</returns>
		public string Error
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				// Only ElementEntree and Localisation2 have rules in the indexer, so they are the
				// only columns queried.
				string lMessage = this["ElementEntree"];
				if (!string.IsNullOrEmpty(lMessage))
				{
					sb.AppendLine(lMessage);
				}

				lMessage = this["Localisation2"];
				if (!string.IsNullOrEmpty(lMessage))
				{
					sb.AppendLine(lMessage);
				}
				return sb.ToString();
			}
		}

		/// <summary>
		/// Retourne null or empty string si pas d'erreur. Sinon retourne la liste des erreurs dans un string.
		/// </summary>
		/// <returns>Erreur ou non</returns>
		public string this[string columnName]
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				if (columnName == "ElementEntree" && !StringUtils.IsNonWhiteSpace(ElementEntree))
				{
					sb.AppendLine("L'élément d'entrée est un champ obligatoire");
				}

				// A second localisation zone filled while the first is blank, as judged by
				// StringUtils.IsNonWhiteSpace, yields this message.
				if (columnName == "Localisation2" && StringUtils.IsNonWhiteSpace(Localisation2) && !StringUtils.IsNonWhiteSpace(Localisation1))
					sb.AppendLine("Introduisez une localisation en premier lieu dans la première zone");

				return sb.ToString();
			}
		}
		#endregion Validation

		#region IEditableObject members
		private string m_BackupElementEntree;
		private string m_BackupTermeRejete;
		private string m_BackupLocalisation1;
		private string m_BackupLocalisation2;
		private string m_BackupDesignation;

		public void BeginEdit()
		{
			// Calling BeginEdit again overwrites the previous snapshot.
			m_BackupElementEntree = ExtModel.ElementEntree;
			m_BackupTermeRejete = ExtModel.TermeRejete;
			m_BackupLocalisation1 = ExtModel.Localisation1;
			m_BackupLocalisation2 = ExtModel.Localisation2;
			m_BackupDesignation = ExtModel.Designation;
		}

		public void EndEdit()
		{
			// Committing clears FormeAuLong, so FormeNormee no longer falls back to it.
			Model.FormeAuLong = null;
		}

		public void CancelEdit()
		{
			// Restores the snapshot directly on the model, bypassing the setters, so no
			// PropertyChanged is raised for these fields here.
			ExtModel.ElementEntree = m_BackupElementEntree;
			ExtModel.TermeRejete = m_BackupTermeRejete;
			ExtModel.Localisation1 = m_BackupLocalisation1;
			ExtModel.Localisation2 = m_BackupLocalisation2;
			ExtModel.Designation = m_BackupDesignation;
		}
		#endregion IEditableObject members
	}
}
