/*
 * Edits one common-noun form entry. Its text properties write straight into a
 * MatiereFormeNomCommunData model and raise notifications for themselves and for FormeNormee.
 * FormeNormee assembles the heading from the entry element, rejected term, date range and
 * qualifier each time it is read. Validation requires an entry element and forbids an end date
 * without a start date; CanClose depends on Error being empty. BeginEdit keeps a copy of the five
 * fields for CancelEdit, and EndEdit clears FormeAuLong.
 */
using System.Text;

using SynoVex.Welnolia.Refonte.DataContracts.Domain.Matiere;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.ViewModels.Matiere
{
	public class FormeNomCommunViewModel : FormesListViewModel.FormeViewModel, System.ComponentModel.IDataErrorInfo, System.ComponentModel.IEditableObject
	{
		#region Constructeur
		public FormeNomCommunViewModel(FormeBaseData model, FormesListViewModel parentViewModel = null)
			: base(model, parentViewModel)
		{
			// Runs after the base constructor, so the entry field is flagged as focused from the
			// start.
			FocusMainField();
		}
		#endregion Constructeur

		#region Propriétés
		public MatiereFormeNomCommunData ExtModel
		{
			// The cast throws InvalidCastException if the model passed in is not the common-noun
			// data type.
			get { return (MatiereFormeNomCommunData)Model; }
		}

		public string ElementEntree
		{
			get { return ExtModel.ElementEntree; }
			set
			{
				// Notifies only on a real change; FormeNormee follows because it reads this field.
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

		public string DateDebut
		{
			get { return ExtModel.DateDebut; }
			set
			{
				if (ExtModel.DateDebut != value)
				{
					ExtModel.DateDebut = value;
					OnPropertyChanged("DateDebut");
					OnPropertyChanged("FormeNormee");
				}
			}
		}

		public string DateFin
		{
			get { return ExtModel.DateFin; }
			set
			{
				if (ExtModel.DateFin != value)
				{
					ExtModel.DateFin = value;
					OnPropertyChanged("DateFin");
					OnPropertyChanged("FormeNormee");
				}
			}
		}

		public string Qualificatif
		{
			get { return ExtModel.Qualificatif; }
			set
			{
				if (ExtModel.Qualificatif != value)
				{
					ExtModel.Qualificatif = value;
					OnPropertyChanged("Qualificatif");
					OnPropertyChanged("FormeNormee");
				}
			}
		}

		/// <summary>
		/// Forme normalisée en fonction du contenu des autres propriétés
		/// </summary>
		public override string FormeNormee
		{
			get
			{
				StringBuilder sb = new StringBuilder();

				sb.Append(ElementEntree);
				sb.AppendWithSeparatorIf(", ", TermeRejete);

				// FormeAuLong stands in only when the leading fields produced nothing; the date
				// and qualifier group is still appended after it.
				if (sb.Length == 0 && !string.IsNullOrEmpty(FormeAuLong))
				{
					sb.Append(FormeAuLong);
				}

				bool lAppendingParentheses = false;
				// DateDebut, DateFin and Qualificatif are read through .Length, so a null in any
				// of them throws here.
				if (DateDebut.Length != 0)
				{
					sb.Append(" (").Append(DateDebut);
					lAppendingParentheses = true;

					// DateFin is written only after a DateDebut. For example, 1914 and 1918 give "
					// (1914-1918". DateFin alone is omitted, and the indexer flags it.
					if (DateFin.Length != 0)
					{
						sb.Append("-").Append(DateFin);
					}
				}

				if (Qualificatif.Length != 0)
				{
					// Qualificatif opens the group when no date did, otherwise it joins with " ;
					// ". For example, "1914" plus "conflit" ends as " (1914 ; conflit)".
					if (!lAppendingParentheses)
					{
						sb.Append(" (");
					}
					else
					{
						sb.Append(" ; ");
					}
					sb.Append(Qualificatif);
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
		/// <summary>
		/// Retourne True si le client peut etre fermé et qu'il n'y a aucune erreur
		/// </summary>
		public override bool CanClose()
		{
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
				string lMessage = this["ElementEntree"];
				if (!string.IsNullOrEmpty(lMessage))
				{
					sb.AppendLine(lMessage);
				}
				// Only ElementEntree and DateFin have rules in the indexer, so these two columns
				// are queried.
				lMessage = this["DateFin"];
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
					sb.AppendLine("L'élément d'entrée est un champ obligatoire");

				// An end date that passes StringUtils.IsNonWhiteSpace while the start date does
				// not yields this message.
				if (columnName == "DateFin" && StringUtils.IsNonWhiteSpace(DateFin) && !StringUtils.IsNonWhiteSpace(DateDebut))
					sb.AppendLine("Introduisez une date de début en premier lieu");

				return sb.ToString();
			}
		}
		#endregion Validation

		#region IEditableObject members
		private string m_BackupElementEntree;
		private string m_BackupTermeRejete;
		private string m_BackupDateDebut;
		private string m_BackupDateFin;
		private string m_BackupQualificatif;

		public void BeginEdit()
		{
			// Snapshots raw model values; a second BeginEdit replaces the first snapshot.
			m_BackupElementEntree = ExtModel.ElementEntree;
			m_BackupTermeRejete = ExtModel.TermeRejete;
			m_BackupDateDebut = ExtModel.DateDebut;
			m_BackupDateFin = ExtModel.DateFin;
			m_BackupQualificatif = ExtModel.Qualificatif;
		}

		public void EndEdit()
		{
			// Committing clears FormeAuLong, so FormeNormee stops falling back to it.
			Model.FormeAuLong = null;
		}

		public void CancelEdit()
		{
			// Writes the snapshot to the model without going through the setters, so no change
			// notifications are raised here.
			ExtModel.ElementEntree = m_BackupElementEntree;
			ExtModel.TermeRejete = m_BackupTermeRejete;
			ExtModel.DateDebut = m_BackupDateDebut;
			ExtModel.DateFin = m_BackupDateFin;
			ExtModel.Qualificatif = m_BackupQualificatif;
		}
		#endregion IEditableObject members
	}
}
