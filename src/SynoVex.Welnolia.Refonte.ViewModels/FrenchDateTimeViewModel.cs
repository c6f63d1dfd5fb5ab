/*
 * Edits an optional date as text in day/month/year order. Setting Text reparses it into DateTime,
 * the IDataErrorInfo members report text that does not parse, and BeginEdit and CancelEdit save
 * and restore the date.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
	public class FrenchDateTimeViewModel : ViewModelBase, IDataErrorInfo, IEditableObject
	{
	    private string m_Text;
		public DateTime? DateTime { get; private set; }
        private DateTime? m_Backup;

		private const string FrenchDateFormat = "d/M/yyyy";

		public string Text
		{
			get { return m_Text; }
			set
			{
				if (value != m_Text)
				{
					m_Text = value;
		            DateTime dt;
		            // Text that fails the pattern, including blank text, sets DateTime to null, so
		            // an earlier date is never left behind.
		            if (System.DateTime.TryParseExact(m_Text, FrenchDateFormat, FrenchCulture.CultureInfo, DateTimeStyles.AllowWhiteSpaces, out dt))
		                DateTime = dt;
		            else
		                DateTime = null;
					OnPropertyChanged("Text");
					OnPropertyChanged("DateTime");
				}
			}
		}

        public FrenchDateTimeViewModel(DateTime? dateTime)
        {
            // Only the date is set here; Text stays null until BeginEdit builds it.
            DateTime = dateTime;
        }

		public string Error
		{
			get
			{
				var builder = new StringBuilder();
				builder.AppendLineIf(this["Text"]);
				return builder.ToString();
			}
		}

		public string this[string columnName]
		{
			get
			{
                DateTime dt;
				// Blank text is not reported as an error, even though it produces a null DateTime.
				if (columnName == "Text" && m_Text.IsNonWhiteSpace() && !System.DateTime.TryParseExact(m_Text, FrenchDateFormat, FrenchCulture.CultureInfo, DateTimeStyles.AllowWhiteSpaces, out dt))
					return "Format invalide";
				return "";
			}
		}

		// Interface IEditableObject

		public void BeginEdit()
		{
            m_Backup = DateTime;
            Text = ToText(DateTime);
		}

		public void CancelEdit()
		{
			// Restores the text from the saved date, then the saved date itself, and announces both.
			Text = ToText(m_Backup);
			// Assigned after Text because the Text setter reparses and does nothing when the text
			// is unchanged; this line makes the saved date win in both cases.
			DateTime = m_Backup;
			OnPropertyChanged("DateTime");
		}

		public void EndEdit()
		{
		}

		private static string ToText(DateTime? date)
		{
			return date.HasValue ? date.Value.ToString(FrenchDateFormat, FrenchCulture.CultureInfo) : "";
		}
	}
}
