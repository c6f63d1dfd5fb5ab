/*
 * Edits one date as day, month and year text fields plus BC and uncertain flags, kept in step with
 * a Date string. Every field setter calls BuildDate, which runs FormatDate to validate and
 * assemble the string, then raises change notifications for Date and Text; Init goes the other
 * way, parsing Date into the fields. The indexer and Error feed WPF validation through
 * IDataErrorInfo, BeginEdit and CancelEdit save and restore Date, and a null Date makes Text show
 * ObvoLioDate. CanBePartial decides which incomplete dates are accepted.
 */
using System;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using System.ComponentModel;
using SynoVex.Utility.ViewModels.Commands;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
	public class ObvoLioDateViewModel: ViewModelBase, IDataErrorInfo, IEditableObject
	{
		private string	m_Backup;

		private bool	m_CanBeUncertain;
		private bool	m_CanBeBC;
		private bool	m_CanBePartial;

		private string	m_Day;
		private string	m_Month;
		private string	m_Year;
		private bool	m_IsUncertain;
		private bool	m_IsBC;

		public ICommand	ForceObvoLioValueCommand { get; set; }

		public string Text
		{
			get { return Date != null ? DateUtils.ToDisplayDateString(Date) : DateUtils.ToDisplayDateString(ObvoLioDate); }
		}

		public string	Day
		{
			get { return m_Day; }
			set
			{
				if (value != m_Day)
				{
					m_Day = value;
					// All three fields are re-announced because each field's validation message
					// depends on the other two, so the view re-queries their errors.
					OnPropertyChanged("Day");
					OnPropertyChanged("Month");
					OnPropertyChanged("Year");
					BuildDate();
				}
			}
		}

		public string	Month
		{
			get { return m_Month; }
			set
			{
				if (value != m_Month)
				{
					m_Month = value;
					OnPropertyChanged("Day");
					OnPropertyChanged("Month");
					OnPropertyChanged("Year");
					BuildDate();
				}
			}
		}

		public string Year
		{
			get { return m_Year; }
			set
			{
				if (value != m_Year)
				{
					m_Year = value;
					OnPropertyChanged("Day");
					OnPropertyChanged("Month");
					OnPropertyChanged("Year");
					BuildDate();
				}
			}
		}

		public bool		IsUncertain
		{
			get { return m_IsUncertain; }
			set
			{
				if (value != m_IsUncertain)
				{
					m_IsUncertain = value;
					OnPropertyChanged("IsUncertain");
					BuildDate();
				}
			}
		}

		public bool		IsBC
		{
			get { return m_IsBC; }
			set
			{
				if (value != m_IsBC)
				{
					m_IsBC = value;
					OnPropertyChanged("IsBC");
					BuildDate();
				}
			}
		}


		public bool CanBeUncertain
		{
			get { return m_CanBeUncertain; }
			set
			{
				if (value != m_CanBeUncertain)
				{
					m_CanBeUncertain = value;
					OnPropertyChanged("CanBeUncertain");
				}
			}
		}

		public bool CanBeBC
		{
			get { return m_CanBeBC; }
			set
			{
				if (value != m_CanBeBC)
				{
					m_CanBeBC = value;
					OnPropertyChanged("CanBeBC");
				}
			}
		}

		public bool CanBePartial
		{
			get { return m_CanBePartial; }
			set
			{
				if (value != m_CanBePartial)
				{
					m_CanBePartial = value;
					OnPropertyChanged("CanBePartial");
				}
			}
		}


		/// <summary>
		/// Date holds a '-' or space, eight characters YYYYMMDD with spaces for a missing day or
		/// month, then a '?' or space; e.g. 5/3/1950 uncertain gives " 19500305?".
		/// </summary>
		public string	Date { get; private set; }
		public string	ObvoLioDate { get; private set; }

		public ObvoLioDateViewModel(string date, string obvolioDate=null)
		{
			ForceObvoLioValueCommand = new DelegateCommand(ForceObvoLioValue, () => CanForceObvoLioValue);

			Date = date;
			ObvoLioDate = obvolioDate;

			// Set before Init so partial stored dates, such as year-only ones, are accepted when
			// the fields are rebuilt.
			CanBeUncertain = true;
			CanBeBC = true;
			CanBePartial = true;

			Init();
		}

		/// <summary>
		/// Clearing Date makes Text show ObvoLioDate instead; the final null overrides the empty string
		/// that BuildDate leaves when the fields are emptied.
		/// </summary>
		private void ForceObvoLioValue()
		{
			Day = "";
			Month = "";
			Year = "";
			IsUncertain = false;
			IsBC = false;
			Date = null;
			OnPropertyChanged("Date");
			OnPropertyChanged("Text");
		}

		private bool CanForceObvoLioValue
		{
			get { return Date != null; }
		}

		public string Error
		{
			// All-empty fields make FormatDate return an empty string, which counts as valid.
			get { return (FormatDate() != null) ? "" : "Date invalide"; }
		}

		public string this[string columnName]
		{
			get
			{
				switch(columnName)
				{
					case "Day":
						var	day = m_Day.Trim();

						if (!IsValidOrEmpty(day, 1, 31))
						{
							return "Jour invalide";
						}

						if (!CanBePartial && (day.Length == 0))
						{
							if (!StringUtils.IsNullOrWhiteSpace(m_Month) || !StringUtils.IsNullOrWhiteSpace(m_Year))
							{
								return "Le jour du mois est obligatoire";
							}
						}
						
						break;

					case "Month":
						var	month = m_Month.Trim();

						if (!IsValidOrEmpty(month, 1, 12))
						{
							return "Mois invalide";
						}

						// An empty month is refused if a day is given, and also with a year alone
						// when partial dates are off.
						if (month.Length == 0)
						{
							if (!StringUtils.IsNullOrWhiteSpace(m_Day))
							{
								return "Le mois est obligatoire si le jour est donné";
							}
							
							if (!CanBePartial && !StringUtils.IsNullOrWhiteSpace(m_Year))
							{
								return "Le mois est obligatoire";
							}
						}
						break;

					case "Year":
						var	year = m_Year.Trim();

						if (CanBePartial)
						{
							// Trailing dots mark unknown year digits, e.g. "19..", and are
							// accepted only for partial dates.
							year = year.TrimEnd('.');
						}

						if (!IsValidOrEmpty(year, 1, 9999))
						{
							return "Année invalide";
						}

						if (year.Length == 0)
						{
							if (!StringUtils.IsNullOrWhiteSpace(m_Day) || !StringUtils.IsNullOrWhiteSpace(m_Month))
							{
								return "L'année est obligatoire si le jour ou le mois sont donnés";
							}
						}
						break;
				}

				return null;
			}
		}

		public void BeginEdit()
		{
			m_Backup = Date ;
		}

		public void CancelEdit()
		{
			Date = m_Backup;
			Init();
		}

		public void EndEdit()
		{
		}

		private void Init()
		{
			bool bc, uncertain;

			// s is read with the layout FormatDate produces: sign at 0, year at 1 to 4, month at 5
			// to 6, day at 7 to 8.
			var s = DateUtils.Cleanup(Date, out bc, out uncertain);
			if (string.IsNullOrEmpty(s))
			{
				Day = "";
				Month = "";
				Year = "";
				IsUncertain = false;
				IsBC = false;
				return;
			}

			// Every assignment below calls BuildDate, so Date passes through intermediate values
			// until the last field is set.
			var year = s.Substring(1, 4).Replace(' ', '.');
			// Spaces in the year become dots, e.g. "19  " reads back as "19..", and a fully
			// unknown year becomes empty; leading zeros are dropped, so "0005" becomes "5".
			Year = (year == "....") ? "" : year.TrimStart('0');
			Month = s.Substring(5, 2).TrimStart('0').TrimEnd();
			Day = s.Substring(7, 2).TrimStart('0').TrimEnd();
			IsUncertain = uncertain;
			IsBC = bc;
		}

		private bool IsValidOrEmpty(string s, int min, int max)
		{
			if (s.Length == 0)
			{
				return true;
			}

			int value;
			if (!int.TryParse(s,out value))
			{
				return false;
			}

			return value >= min && value <= max;
		}

		private void BuildDate()
		{
			var date = FormatDate() ?? "";
			// A null Date stays null for empty or invalid input, keeping Text on ObvoLioDate;
			// otherwise invalid input sets Date to an empty string.
			if ((Date != null) || !string.IsNullOrEmpty(date))
			{
				Date = date;
			}

			OnPropertyChanged("Date");
			OnPropertyChanged("Text");
		}

		private string FormatDate()
		{
			if ((m_Day == null) || (m_Month == null) || (m_Year == null))
			{
				return null;
			}

			var	strDay = m_Day.Trim();
			var	strMonth = m_Month.Trim();
			var	strYear = m_Year.Trim();

			if (!IsValidOrEmpty(strDay, 1, 31))
			{
				return null;
			}
			if (!IsValidOrEmpty(strMonth, 1, 12))
			{
				return null;
			}
			// Dots in the year are allowed only when the month is empty and partial dates are on.
			if (CanBePartial && (strMonth.Length == 0))
			{
				if (!IsValidOrEmpty(strYear.TrimEnd('.'), 1, 9999))
				{
					return null;
				}
			}
			else if (!IsValidOrEmpty(strYear, 1, 9999))
			{
				return null;
			}

			var	bc = m_IsBC ? '-' : ' ';
			var	uncertain = m_IsUncertain ? '?' : ' ';

			if ((strDay.Length == 0) && (strMonth.Length == 0) && (strYear.Length == 0))
			{
				return "";
			}

			string	date;

			if (strDay.Length == 0)
			{
				if (!CanBePartial)
				{
					return null;
				}

				if (strMonth.Length == 0)
				{
					if (!CanBePartial)
					{
						return null;
					}
					if (strYear.Length > 4)
					{
						return null;
					}
					if (CanBePartial)
					{
						strYear = strYear.Replace('.', ' ');
					}

					// Year-only example: "19.." becomes "19  ", padded to four characters, plus
					// four spaces for month and day.
					date = strYear.PadLeft(4, '0') + "    ";
				}
				else
				{
					if ((strYear.Length == 0) || (strYear.Length > 4))
					{
						return null;
					}
					if (strMonth.Length > 2)
					{
						return null;
					}

					date = strYear.PadLeft(4, '0') + strMonth.PadLeft(2, '0') + "  ";
				}
			}
			else
			{
				// A day needs both month and year; the length limits catch inputs such as "007"
				// that parse within range.
				if ((strDay.Length > 2) || (strMonth.Length == 0) || (strMonth.Length > 2) || (strYear.Length == 0) || (strYear.Length > 4))
				{
					return null;
				}

				date = strYear.PadLeft(4, '0') + strMonth.PadLeft(2, '0') + strDay.PadLeft(2, '0');
			}

			// Pour l'instant, on ne force pas si l'utilisateur tape un date < 1900
			// Cela peut arriver accidentellement lorsqu'on est en train de remplir les champs,
			// alors qu'il n'y a pas de raison de planter.
			if (!IsBC && (strDay.Length != 0) && (date.CompareTo("1900") >= 0) && 
				(int.Parse(strDay) > DateTime.DaysInMonth(int.Parse(strYear), int.Parse(strMonth))))
			{
				// Reached for a day past the month's end from 1900 on, e.g. 29/2/1900: "19000229"
				// sorts at or after "1900" and February 1900 has 28 days.
				return null;
			}

			// E.g. day 5, month 3, year 1950, BC, certain gives "-19500305 ".
			return bc + date + uncertain;
		}
	}
}
