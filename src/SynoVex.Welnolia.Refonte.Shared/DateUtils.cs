/*
 * Converts dates between a ten-character stored form, a sortable form, display text and search
 * ranges. CleanupPrivate builds the stored form: an era character ('-' or ' '), eight YYYYMMDD
 * positions with blanks for unknown trailing parts, then '?' or ' ' for certainty.
 * ConvertToSortable turns the era into '<' or '>' and inverts BC year digits so that ordinal
 * string order follows time. ParseDate, GetDatePartRange and GetDateRanges work on that sortable
 * form and tag each prefix with a DatePart whose name length is the prefix length.
 * ToDisplayDateString and FromDisplayDateString translate the stored form to and from d/M/yyyy
 * text.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;

namespace SynoVex.Welnolia.Refonte.Shared
{
	public static class DateUtils
	{
		/// <summary>
		/// Era and certainty characters written at positions 0 and 9 of the stored form.
		/// </summary>
		public const char BCIndicator = '-';
		public const char ACIndicator = ' ';
		public const char UncertainDateIndicator = '?';
		public const char CertainDateIndicator = ' ';

		/// <summary>
		/// BC appears in display text either as a leading "-" or as this suffix; the lowercase copy
		/// is compared against ToLowerInvariant input.
		/// </summary>
		public const string BCDisplayPrefix = "-";
		public const string BCDisplaySuffix = " av. J.-C.";
		public const string BCDisplaySuffixLowerInvariant = " av. j.-c.";
		public const string UncertainDisplaySuffix = "?";

		/// <summary>
		/// Open ends in sortable form, nine characters without the certainty flag, used by
		/// GetDateRanges when one end of a range is missing.
		/// </summary>
		private const string MinFromDate = "<00000000";
		private const string MaxToDate = ">99999999";

		/// <summary>
		/// A missing date gives an empty string, which the other methods here treat as no date.
		/// </summary>
		public static string ToObvoLioDate(this DateTime? date)
		{
			if (!date.HasValue)
			{
				return "";
			}
			return ToObvoLioDate(date.Value);
		}

		public static string ToObvoLioDate(DateTime date)
		{
			// Packs the date as yyyymmdd, e.g. 14 July 1789 → 17890714. The positive format
			// section wraps it in spaces to give the stored form " 17890714 ". DateTime years
			// start at 1, so the negative section is not reached.
			int value = (date.Year * 10000) + (date.Month * 100) + date.Day;
			return value.ToString(" 00000000 ;-00000000 ");
		}

		/// <summary>
		/// Makes ordinal order chronological: AD dates get '&gt;' and BC dates get '&lt;', which
		/// sorts first. BC year digits become 9 minus the digit so older years sort lower, e.g.
		/// "-0500" → "&lt;9499" and "-0100" → "&lt;9899". Month and day are left as they are. Null
		/// or empty input comes back unchanged.
		/// </summary>
		public static string ConvertToSortable(string original)
		{
			if (string.IsNullOrEmpty(original))
			{
				return original;
			}

			StringBuilder b = CleanupPrivate(original);
			if (b.Length == 0)
			{
				return "";
			}

			if (b[0] == ' ')
			{
				b[0] = '>';
			}
			else
			{
				b[0] = '<';
				for (int i = 0; i < 4; i++)
				{
					// on ne peut pas inverser le ' ' sans le transformer en '&', 
					// ce qui poserait des problèmes de tri et de conditions between
					// du coup, on ne touche pas aux espaces et on s'assure en revanche de ne pas prendre 
					// de caractère en dessous ('/')
					char c = b[i + 1];
					if (c == ' ')
					{
						c = '@'; // '@' > '/'
					}
					else
					{
						c = (char) ('9' - c + '0');
					}
					b[i + 1] = c;
				}
			}
			return b.ToString();
		}

		/// <summary>
		/// Normalises any accepted input to the stored form through CleanupPrivate. Null or empty
		/// input comes back unchanged, and input with no leading digits becomes an empty string.
		/// </summary>
		public static string Cleanup(this string original)
		{
			if (string.IsNullOrEmpty(original))
			{
				return original;
			}

			return CleanupPrivate(original).ToString();
		}

		/// <summary>
		/// Same normalisation, also reporting the era and certainty read from positions 0 and 9.
		/// Both flags stay false when the result is null or empty.
		/// </summary>
		public static string Cleanup(string original, out bool isBC, out bool isUncertain)
		{
			isBC = false;
			isUncertain = false;
			if (string.IsNullOrEmpty(original))
			{
				return original;
			}

			string cleaned = CleanupPrivate(original).ToString();
			if (cleaned.Length == 0)
			{
				return cleaned;
			}

			isBC = (cleaned[0] == '-');
			isUncertain = (cleaned[9] == '?');

			return cleaned;
		}

		[DebuggerDisplay("{DatePart}:{DateValue}")]
		public class DatePartValue
		{
			public DatePartValue(DatePart datePart, string value)
			{
				DatePart = datePart;
				Value = value;
			}

			public DatePart DatePart { get; private set; }
			public string Value { get; private set; }
		}

		[DebuggerDisplay("{DatePart}:[{From},{To}]")]
		public class DatePartRange
		{
			public DatePartRange(DatePart datePart, string @from, string to)
			{
				DatePart = datePart;
				From = @from;
				To = to;
			}

			public DatePart DatePart { get; private set; }
			public string From { get; private set; }
			public string To { get; private set; }
		}

		public enum DatePart
		{
			EY,
			EYY,
			EYYY,
			EYYYY,
			EYYYYMM,
			EYYYYMMDD,
			I
		}

		public static IList<DatePartValue> ParseDate(string date)
		{
			var dateParts = new List<DatePartValue>(7);
			date = ConvertToSortable(date);
			if (date.Length == 0)
			{
				return dateParts;
			}

			if (date.EndsWith("?"))
			{
				dateParts.Add(new DatePartValue(DatePart.I, "1"));
			}
			foreach (DatePart parType in Enum.GetValues(typeof(DatePart)))
			{
				if (parType == DatePart.I)
				{
					continue;
				}

				int length = parType.ToString().Length;
				if (Char.IsDigit(date[length - 1]))
				{
					dateParts.Add(new DatePartValue(parType, date.Remove(length)));
				}
			}

			return dateParts;
		}

		/// <summary>
		/// Wraps one date as a single-value range at its own precision. The certainty character is
		/// dropped, and trailing blanks and the '@' of BC blanks are trimmed. The remaining length
		/// then picks the DatePart, e.g. "178907" → "&gt;178907" (7) → EYYYYMM. A length matching
		/// no DatePart throws ArgumentException, and empty input returns null.
		/// </summary>
		public static DatePartRange GetDatePartRange(string date)
		{
			string dateReality = ConvertToSortable(date);
			if (string.IsNullOrEmpty(dateReality))
			{
				return null;
			}
			dateReality = dateReality.Remove(9).TrimEnd(new[] {' ', '@'});

			DatePart parType;
			switch (dateReality.Length)
			{
				case 2:
					parType = DatePart.EY;
					break;
				case 3:
					parType = DatePart.EYY;
					break;
				case 4:
					parType = DatePart.EYYY;
					break;
				case 5:
					parType = DatePart.EYYYY;
					break;
				case 7:
					parType = DatePart.EYYYYMM;
					break;
				case 9:
					parType = DatePart.EYYYYMMDD;
					break;
				default:
					throw new ArgumentException();
			}

			return new DatePartRange(parType, dateReality, dateReality);
		}

		/// <summary>
		/// Covers the span between two dates with prefix ranges, as coarse as the span allows. A
		/// missing end takes the open bound; when both are missing the result is null, and when
		/// from is after to the list is empty. Both ends are cut to nine characters and padded so
		/// that a partial from starts its period and a partial to ends it, then
		/// GetDateRangesRecurse splits the span.
		/// </summary>
		public static List<DatePartRange> GetDateRanges(string fromDate, string toDate)
		{
			string fromReality = ConvertToSortable(fromDate);
			string toReality = ConvertToSortable(toDate);
			if (string.IsNullOrEmpty(fromReality) && string.IsNullOrEmpty(toReality))
			{
				return null;
			}

			if (string.IsNullOrEmpty(fromReality))
			{
				fromReality = MinFromDate;
			}
			else
			{
				fromReality = fromReality.Remove(9);
			}
			if (string.IsNullOrEmpty(toReality))
			{
				toReality = MaxToDate;
			}
			else
			{
				toReality = toReality.Remove(9);
			}

			var ranges = new List<DatePartRange>();
			// Compared before padding, so a reversed span returns an empty list rather than null.
			if (string.CompareOrdinal(fromReality, toReality) > 0)
			{
				return ranges;
			}

			// fromReality & toReality ont le même nombre de digits significatifs (min 4 = EYYY). 
			// Trais des blancs à la fin

			if (fromReality.EndsWith("       "))
			{
				fromReality = fromReality.Remove(4) + "0000000"; // EMW
			}
			else if (fromReality.EndsWith("      "))
			{
				fromReality = fromReality.Remove(4) + "000000"; // EMY
			}
			else if (fromReality.EndsWith("     "))
			{
				fromReality = fromReality.Remove(4) + "00000"; // EYYYY
			}
			else if (fromReality.EndsWith("0101") || fromReality.EndsWith("    "))
			{
				// A blank month and day, or 1 January, starts the year: ">17890101" or ">1789    "
				// → ">17890000".
				fromReality = fromReality.Remove(5) + "0000"; // EYYY
			}
			else if (fromReality.EndsWith("01") || fromReality.EndsWith("  "))
			{
				// A blank day, or the 1st, starts the month: ">178907  " → ">17890700".
				fromReality = fromReality.Remove(7) + "00"; // EYYYMM
			}

			if (toReality.EndsWith("       "))
			{
				toReality = toReality.Remove(4) + "9999999";
			}
			else if (toReality.EndsWith("      "))
			{
				toReality = toReality.Remove(4) + "999999";
			}
			else if (toReality.EndsWith("     "))
			{
				toReality = toReality.Remove(4) + "99999";
			}
			else if (toReality.EndsWith("1231") || toReality.EndsWith("    "))
			{
				// A blank month and day, or 31 December, ends the year: ">17891231" → ">17899999".
				toReality = toReality.Remove(5) + "9999";
			}
			else if (toReality.EndsWith("31") || toReality.EndsWith("  ") 
				|| toReality.EndsWith("0229") || toReality.EndsWith("0430")
				|| toReality.EndsWith("0630") || toReality.EndsWith("0930") || toReality.EndsWith("1130"))
			{
				// A blank day, the 31st, 29 February or 30 April, June, September or November ends
				// the month: ">17890630" → ">17890699". Any other day stays exact.
				toReality = toReality.Remove(7) + "99";
			}

			GetDateRangesRecurse(ranges, 0, fromReality, toReality);
			return ranges;
		}

		/// <summary>
		/// Renders the stored form as d/M/yyyy. Unknown day or month is omitted, leading zeros are
		/// dropped, and each unknown year digit shows as '.'. E.g. " 17890714 " → "14/7/1789", and
		/// "-0500    ?" → "500? av. J.-C.", or "-500?" when minusForBC is set.
		/// </summary>
		public static string ToDisplayDateString(this string date, bool minusForBC = false)
		{
			date = Cleanup(date);
			if (string.IsNullOrEmpty(date))
			{
				return "";
			}

			var sb = new StringBuilder();
			if (minusForBC && date[0] == '-')
			{
				sb.Append("-");
			}
			// Only the second digit of day and month is tested, because CleanupPrivate keeps these
			// digits in pairs.
			if (date[8] != ' ')
			{
				if (date[7] != '0')
				{
					sb.Append(date[7]);
				}
				sb.Append(date[8]);

				sb.Append('/');
			}
			if (date[6] != ' ')
			{
				if (date[5] != '0')
				{
					sb.Append(date[5]);
				}
				sb.Append(date[6]);

				sb.Append('/');
			}
			// Blanks become dots, so " 178      " shows as "178.".
			string year = date.Substring(1, 4).Replace(' ', '.');
			if (year[0] != '0')
			{
				sb.Append(year);
			}
			else if (year == "000." || year == "00.." || year == "0...")
			{
				sb.Append(year);
			}
			else if (year[1] != '0')
			{
				sb.Append(year.Substring(1));
			}
			else if (year[2] != '0')
			{
				sb.Append(year.Substring(2));
			}
			else
			{
				sb.Append(year[3]);
			}

			if (date[9] == '?')
			{
				sb.Append("?");
			}

			if (!minusForBC && date[0] == '-')
			{
				sb.Append(BCDisplaySuffix);
			}

			return sb.ToString();
		}

		public static string FromDisplayDateString(string displayDate)
		{
			return FromDisplayDateString(displayDate, allowUncertain: false);
		}

		/// <summary>
		/// Parses display text back into the stored form and returns an empty string instead of
		/// throwing for anything it rejects. BC comes from a leading "-" or a trailing " av. J.-C."
		/// in any case. A '?' is accepted only with allowUncertain, placed before or after that
		/// suffix. E.g. "14/7/1789" → " 17890714 ", and with allowUncertain "500? av. J.-C." →
		/// "-0500    ?".
		/// </summary>
		public static string FromDisplayDateString(string displayDate, bool allowUncertain)
		{
			displayDate = displayDate.Trim();
			if (string.IsNullOrEmpty(displayDate))
			{
				return "";
			}

			char bcChar = ACIndicator;
			char uncertainChar = CertainDateIndicator;
			if (displayDate.StartsWith(BCDisplayPrefix))
			{
				bcChar = BCIndicator;
				displayDate = displayDate.Substring(BCDisplayPrefix.Length).TrimStart();
			}
			string[] parts = displayDate.Split('/');
			string day, month, year;
			switch (parts.Length)
			{
				case 1:
					day = null;
					month = null;
					year = parts[0];
					break;
				case 2:
					day = null;
					month = parts[0];
					year = parts[1];
					break;
				case 3:
					day = parts[0];
					month = parts[1];
					year = parts[2];
					break;
				default:
					// Format invalide
					return "";
			}

			if (allowUncertain && year.EndsWith(UncertainDisplaySuffix))
			{
				uncertainChar = UncertainDateIndicator;
				year = year.Remove(year.Length - UncertainDisplaySuffix.Length).TrimEnd();
			}
			if (bcChar == ACIndicator && year.ToLowerInvariant().EndsWith(BCDisplaySuffixLowerInvariant))
			{
				bcChar = BCIndicator;
				year = year.Remove(year.Length - BCDisplaySuffixLowerInvariant.Length).TrimEnd();
			}
			if (allowUncertain && uncertainChar == CertainDateIndicator && year.EndsWith(UncertainDisplaySuffix))
			{ // au cas où le BC suffix n'est pas complet
				uncertainChar = UncertainDateIndicator;
				year = year.Remove(year.Length - UncertainDisplaySuffix.Length).TrimEnd();
			}

			// Cleanup valeurs nulles paramètres mois/jours
			if (day == "." || day == "..")
			{
				day = null;
			}
			if (month == "." || month == "..")
			{
				month = null;
			}

			if (month == null && day != null) // format jj/xxxx
			{
				return ""; // Format Invalide
			}

			// year ne peut pas être nul.
			if (year.Length < 1 || year.Length > 4)
			{
				return "";
			}

			// Trailing dots stand for unknown low year digits and are accepted only without a
			// month: "178." → "178 ", "17.." → "17  ", "1..." → "1   ", and "5.." → "5  ", later
			// padded to "05  ".
			if (month == null && year[year.Length - 1] == '.') // terminé par '.' : il doit OBLIGATOIREMENT avoir la fin null.
			{
				if (year.EndsWith("..."))
				{
					if (year.Length != 4)
					{
						return "";
					}
					if (!Char.IsDigit(year[0]))
					{
						return "";
					}
					char upperYearMarker = year[0];
					year = upperYearMarker.ToString() + "   ";
				}
				else if (year.EndsWith(".."))
				{
					year = year.Remove(year.Length - 2);
					if (year.Length < 1 || year.Length > 2)
					{
						return "";
					}
					int upperYear;
					if (!int.TryParse(year, out upperYear) || upperYear < 0)
					{
						return "";
					}
					year += "  ";
				}
				else
				{
					year = year.Remove(year.Length - 1);
					if (year.Length < 1 || year.Length > 3)
					{
						return "";
					}
					int upperYear;
					if (!int.TryParse(year, out upperYear) || upperYear < 0)
					{
						return "";
					}
					year = year + " ";
				}
			}
			else // année fixe (peut couvrir tout l'intervalle si tous les indicateurs de fin sont à null
			{
				int fixedYear;
				// A full year must parse as a positive integer, so "0" is rejected, as is a dotted
				// year that follows a month.
				if (!int.TryParse(year, out fixedYear) || fixedYear <= 0)
				{
					return "";
				}
			}
			// Zero-pads on the left: "12" → "0012".
			year = year.PadLeft(4, '0');

			if (month == null) // format xxxx => eyyyy
			{
				// Year only: four blanks stand for month and day.
				return bcChar + year + "    " + uncertainChar;
			}


			if (month.Length < 1 || month.Length > 2)
			{
				return "";
			}
			int monthValue;
			if (!int.TryParse(month, out monthValue) || monthValue < 1 || monthValue > 12)
			{
				return "";
			}
			month = month.PadLeft(2, '0');

			if (day == null) // format xx/xxxx
			{
				return bcChar + year + month + "  " + uncertainChar; // eyyy
			}


			if (day.Length < 1 || day.Length > 2)
			{
				return "";
			}
			int dayValue;
			// The day accepts 0 to 31 whatever the month.
			if (!int.TryParse(day, out dayValue) || dayValue < 0 || dayValue > 31)
			{
				return "";
			}
			day = day.PadLeft(2, '0');
			return bcChar + year + month + day + uncertainChar;
		}

		/// <summary>
		/// Each nullable overload here returns an empty string for a missing value; the non-null
		/// overloads format with FrenchCulture.CultureInfo.
		/// </summary>
		public static string ToDisplayWeekdayDateTime(this DateTime? dateTime)
		{
			if (!dateTime.HasValue)
			{
				return "";
			}

			return ToDisplayWeekdayDateTime(dateTime.Value);
		}

		public static string ToDisplayWeekdayDateTime(this DateTime dateTime)
		{
			return dateTime.ToString("ddd d/M/yyyy HH:mm", FrenchCulture.CultureInfo);
		}

		public static string ToDisplayWeekdayDate(this DateTime? dateTime)
		{
			if (!dateTime.HasValue)
			{
				return "";
			}

			return ToDisplayWeekdayDate(dateTime.Value);
		}

		public static string ToDisplayWeekdayDate(this DateTime dateTime)
		{
			return dateTime.ToString("ddd d/M/yyyy", FrenchCulture.CultureInfo);
		}

		public static string ToDisplayDate(this DateTime? dateTime)
		{
			if (!dateTime.HasValue)
			{
				return "";
			}

			return ToDisplayDate(dateTime.Value);
		}

		public static string ToDisplayDate(this DateTime dateTime)
		{
			return dateTime.ToString("d/M/yyyy", FrenchCulture.CultureInfo);
		}

		public static string ToDisplayDateList(this DateTime? dateTime)
		{
			if (!dateTime.HasValue)
			{
				return "";
			}
			return ToDisplayDateList(dateTime.Value);
		}

		public static string ToDisplayDateList(this DateTime date)
		{
			// Zero-padded day and month, unlike the d/M overloads above.
			return date.ToString("dd/MM/yyyy", FrenchCulture.CultureInfo);
		}

		/// <summary>
		/// Reads the stored form out of raw or stored text. The era comes from a leading '-', and
		/// any non-digit first character is skipped, so " 1789" and "-1789" both work. Up to eight
		/// digits are read, stopping at the first non-digit. No digits, or four or more digits all
		/// zero, give an empty builder. A lone month or day digit is dropped (five digits keep
		/// four, seven keep six), and blanks fill the rest, e.g. "-0500?" → "-0500    ?".
		/// </summary>
		private static StringBuilder CleanupPrivate(string original)
		{
			int inputLength = original.Length;

			bool isBC = false;
			bool prependValidChar = true;
			char firstChar = original[0];
			if (Char.IsDigit(firstChar))
			{
				prependValidChar = false;
			}
			else if (firstChar == '-')
			{
				isBC = true;
			}

			var sb = new StringBuilder(10);
			sb.Append(isBC ? '-' : ' ');

			int p = prependValidChar ? 1 : 0;

			bool foundNonZeroChar = false;
			int i;
			for (i = 0; i < 8; i++)
			{
				if (p >= inputLength)
				{
					break;
				}

				firstChar = original[p++];
				if (!Char.IsDigit(firstChar))
				{
					break;
				}

				if (firstChar != '0')
				{
					foundNonZeroChar = true;
				}
				sb.Append(firstChar);
			}
			if (i == 0)
			{ // pas de date saisie
				sb.Length = 0;
				return sb;
			}
			if (!foundNonZeroChar && i >= 4)
			{ // date entièrement à zéro
				sb.Length = 0;
				return sb;
			}

			if (i < 8)
			{
				if (i == 5 || i == 7)
				{
					i--;
					sb.Length = i + 1;
				}
				sb.Append(' ', 8 - i);
			}
			// Shorter input has its last character checked instead of position 9, so "1789?"
			// counts as uncertain.
			int index = inputLength >= 10 ? 9 : inputLength - 1;
			if (original[index] == UncertainDateIndicator)
			{
				sb.Append(UncertainDateIndicator);
			}
			else
			{
				sb.Append(CertainDateIndicator);
			}

			return sb;
		}

		/// <summary>
		/// Granularities tried in turn by GetDateRangesRecurse, coarsest first; full dates fall
		/// back to EYYYYMMDD.
		/// </summary>
		private static readonly DatePart[] partList = new[] {DatePart.EY, DatePart.EYY, DatePart.EYYY, DatePart.EYYYY, DatePart.EYYYYMM};

		/// <summary>
		/// From pos on, rounds from up and to down to whole prefixes. An end is truncated when its
		/// tail is not all '0' for from, or not all '9' for to, and then moves to the next or
		/// previous prefix. The first level where the rounded values do not cross gives the middle
		/// range, and each leftover end is split one level finer. E.g. "&gt;17850000" to
		/// "&gt;18029999" gives EYYYY 1785–1789, then EYYY "&gt;179", then EYYYY 1800–1802.
		/// </summary>
		private static void GetDateRangesRecurse(List<DatePartRange> ranges, int pos, string fromDate, string toDate)
		{
			for (; pos < partList.Length; pos++)
			{
				DatePart part = partList[pos];
				int length = part.ToString().Length;

				string newFromDate = fromDate.Remove(length);
				string newToDate = toDate.Remove(length);
				bool fromIsTruncated = !fromDate.EndsWith(MinFromDate.Substring(length));
				bool toIsTruncated = !toDate.EndsWith(MaxToDate.Substring(length));
				if (fromIsTruncated)
				{
					newFromDate = IncrementDatePart(newFromDate);
				}
				if (toIsTruncated)
				{
					newToDate = DecrementDatePart(newToDate);
				}

				if (string.CompareOrdinal(newFromDate, newToDate) <= 0)
				{
					// On peut subdiviser
					if (fromIsTruncated)
					{
						// 17410101899 => 17410101MAX, doit être subdivisé EY, EYY, EYYY, EYYYY d'abord
						string maxEnd = fromDate.Remove(length) + MaxToDate.Substring(length);
						GetDateRangesRecurse(ranges, pos + 1, fromDate, maxEnd);
					}

					// Added between the two recursive calls so the list stays in chronological
					// order.
					ranges.Add(new DatePartRange(part, newFromDate, newToDate));

					if (toIsTruncated)
					{
						string minEnd = toDate.Remove(length) + MinFromDate.Substring(length);
						GetDateRangesRecurse(ranges, pos + 1, minEnd, toDate);
					}
					return;
				}
			}

			// On ne peut pas subdiviser : on garde toutes les propriétés de "<00000000" à ">99999999"

			ranges.Add(new DatePartRange(DatePart.EYYYYMMDD, fromDate, toDate));
		}

		/// <summary>
		/// Reads the prefix as a number with '&lt;' as 2, '&gt;' as 3 and '@' as 9, so a carry out
		/// of the BC digits flips the era: "&lt;9" → 29 + 1 = 30 → "&gt;0", and "&gt;17" → 318 →
		/// "&gt;18". A carry past "&gt;9" leaves a leading 4 and throws InvalidOperationException.
		/// </summary>
		private static string IncrementDatePart(string date)
		{
			string datePart = date[0] == '<' ? "2" + date.Substring(1) : "3" + date.Substring(1);
			int v = int.Parse(datePart.Replace('@', '9'));
			v++;
			datePart = v.ToString();
			switch (datePart[0])
			{
				case '2':
					return "<" + datePart.Substring(1);
				case '3':
					return ">" + datePart.Substring(1);
				default:
					throw new InvalidOperationException();
			}
		}

		/// <summary>
		/// Mirror of IncrementDatePart: "&gt;0" → 30 − 1 = 29 → "&lt;9", and going below "&lt;0"
		/// throws. When the prefix holds '@', which sorts just above '9', replacing it with '9' is
		/// taken as the decrement itself.
		/// </summary>
		private static string DecrementDatePart(string date)
		{
			string datePart = date[0] == '<' ? "2" + date.Substring(1) : "3" + date.Substring(1);
			int v = int.Parse(datePart.Replace('@', '9'));
			if (datePart.IndexOf('@') < 0)
			{
				v--;
			}
			datePart = v.ToString();
			switch (datePart[0])
			{
				case '2':
					return "<" + datePart.Substring(1);
				case '3':
					return ">" + datePart.Substring(1);
				default:
					throw new InvalidOperationException();
			}
		}
	}
}
