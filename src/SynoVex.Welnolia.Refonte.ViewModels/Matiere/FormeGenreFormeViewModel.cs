/*
 * Edits one form entry that has five separate fields: entry element, rejected term, start date,
 * end date and qualifier. All five are stored on the wrapped model, and the class builds a display
 * string from them. Each field setter writes straight into the model and also raises FormeNormee,
 * so the composed string refreshes whenever a part changes. Validation through IDataErrorInfo
 * decides CanClose, and BeginEdit, EndEdit and CancelEdit snapshot, commit or restore the five
 * fields around an edit. BeginEdit must run before CancelEdit, because CancelEdit copies back
 * whatever the backup fields hold.
 */
using System.ComponentModel;
using System.Text;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Matiere;
using SynoVex.Welnolia.Refonte.UIControls;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Matiere;

namespace SynoVex.Welnolia.Refonte.ViewModels.Matiere
{
	public class FormeGenreFormeViewModel : FormesListViewModel.FormeViewModel, IDataErrorInfo, IEditableObject
	{
		public FormeGenreFormeViewModel(FormeBaseData model, FormesListViewModel parentViewModel = null) : base(model, parentViewModel)
		{
            // Setting IsElementEntreeFocused at construction lets a bound view put focus on the
            // entry element as soon as the item is created.
            FocusMainField();
		}
		/// <summary>
		/// The cast throws InvalidCastException when the model given to the constructor is not
		/// MatiereFormeGenreFormeData, and every field accessor below depends on it.
		/// </summary>
		public MatiereFormeGenreFormeData ExtModel { get { return (MatiereFormeGenreFormeData)Model; } }

        public string ElementEntree
		{
            get { return ExtModel.ElementEntree; }
			set
			{
                if (ExtModel.ElementEntree != value)
				{
                    ExtModel.ElementEntree = value;
                    OnPropertyChanged("ElementEntree");
					// FormeNormee is derived from this field, so its change is announced too;
					// every field setter raises the same pair of notifications.
					OnPropertyChanged("FormeNormee");
				}
			}
		}

        /// <summary>
        /// BeginEdit fills this snapshot and CancelEdit writes it back; the other m_Backup fields
        /// follow the same rule.
        /// </summary>
        private string m_BackupElementEntree;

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
        private string m_BackupTermeRejete;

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
        private string m_BackupDateDebut;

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
        private string m_BackupDateFin;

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
        private string m_BackupQualificatif;

		public override string FormeNormee
		{
			get
			{
				// Example: ElementEntree "X", DateDebut "1900", DateFin "1950" and Qualificatif
				// "q" give "X (1900-1950 ; q)" before AddSubdivision runs. With only Qualificatif
				// set the result is "X (q)", and a DateFin without a DateDebut is left out.
				var sb = new StringBuilder();
                sb.Append(ElementEntree);
				sb.AppendWithSeparatorIf(", ", TermeRejete);

                // FormeAuLong is used only as a fallback, when neither ElementEntree nor
                // TermeRejete added any text.
                if (sb.Length == 0 && !string.IsNullOrEmpty(FormeAuLong))
                    sb.Append(FormeAuLong);

				bool hasBraces = false;
				// Length is read directly on these strings, so DateDebut, DateFin and Qualificatif
				// must not be null.
				if (DateDebut.Length > 0)
				{
					sb.Append(" (").Append(DateDebut);
					hasBraces = true;
					if (DateFin.Length > 0)
						sb.Append("-").Append(DateFin);
				}
				if (Qualificatif.Length > 0)
				{
					// hasBraces tells whether the dates already opened a parenthesis, so the
					// qualifier either opens one itself or joins with " ; ".
					if (!hasBraces)
						sb.Append(" (");
					else sb.Append(" ; ");
					sb.Append(Qualificatif);
					hasBraces = true;
				}
				if (hasBraces)
					sb.Append(")");
				AddSubdivision(sb);
				return sb.ToString();
			}
		}
		public override bool CanClose() { return string.IsNullOrEmpty(Error); }

		#region IDataErrorInfo implementation
		/// <summary>
		/// Collects only the ElementEntree and DateFin messages from the indexer, one per line; an
		/// empty string means the item is valid.
		/// </summary>
		public string Error
		{
			get
			{
				var sb = new StringBuilder();
                string error = this["ElementEntree"];
				if (!string.IsNullOrEmpty(error))
					sb.AppendLine(error);
				error = this["DateFin"];
				if (!string.IsNullOrEmpty(error))
					sb.AppendLine(error);
				return sb.ToString();
			}
		}

		/// <summary>
		/// Any other column gets an empty string. ElementEntree must contain non-white-space text,
		/// and DateFin may be filled only once DateDebut is.
		/// </summary>
		public string this[string columnName]
		{
			get
			{
				var sb = new StringBuilder();
				if (columnName == "ElementEntree" && !StringUtils.IsNonWhiteSpace(ElementEntree))
					sb.AppendLine("L'élément d'entrée est un champ obligatoire");
				if (columnName == "DateFin" && StringUtils.IsNonWhiteSpace(DateFin) && !StringUtils.IsNonWhiteSpace(DateDebut))
					sb.AppendLine("Introduisez une date de début en premier lieu");
				return sb.ToString();
			}
		}

		public void BeginEdit()
		{
            m_BackupElementEntree = ExtModel.ElementEntree;
			m_BackupTermeRejete = ExtModel.TermeRejete;
			m_BackupDateDebut = ExtModel.DateDebut;
			m_BackupDateFin = ExtModel.DateFin;
			m_BackupQualificatif = ExtModel.Qualificatif;
		}

		public void EndEdit()
		{
			// Clearing FormeAuLong on commit stops FormeNormee from falling back to it afterwards.
			Model.FormeAuLong = null;
		}

		public void CancelEdit()
		{
            ExtModel.ElementEntree = m_BackupElementEntree;
			ExtModel.TermeRejete = m_BackupTermeRejete;
			ExtModel.DateDebut = m_BackupDateDebut;
			ExtModel.DateFin = m_BackupDateFin;
			ExtModel.Qualificatif = m_BackupQualificatif;
		}
		#endregion
	}
}
