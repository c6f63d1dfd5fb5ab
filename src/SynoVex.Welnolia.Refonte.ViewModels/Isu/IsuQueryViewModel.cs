/*
 * Edits the ISU search criteria, EAN and lot, over an IsuQuery and checks them through
 * IDataErrorInfo. The EAN goes straight into the query. The lot is kept as typed text in m_Lot and
 * parsed into the query's IdLot on each change. The lot is valid only when that parse produced an
 * id, or when the text is blank.
 */
using System;
using System.ComponentModel;
using SynoVex.Welnolia.Refonte.Constants.Lot;
using SynoVex.Welnolia.Refonte.Search.Enregistrement;
using SynoVex.Utility.Extensions;
using System.Linq;

namespace SynoVex.Welnolia.Refonte.ViewModels.Isu
{
	public class IsuQueryViewModel : CommonQueryViewModelBase<IsuQuery>, IDataErrorInfo
	{
		public IsuQueryViewModel(IsuQuery isuQuery)
			: base(isuQuery)
		{
			// Seeds the lot text from an existing IdLot, so a reopened query shows the formatted
			// lot number.
			if (m_Query.IdLot.HasValue)
			{
				m_Lot = Constants.Lot.Lot.NoCalipse(m_Query.IdLot.Value);
			}
		}

		public String Ean
		{
			get { return m_Query.Ean; }
			set
			{
				if (value != m_Query.Ean)
				{
					m_Query.Ean = value;
					OnPropertyChanged("Ean");
				}
			}
		}

		public String Lot
		{
			get { return m_Lot; }
			set
			{
				if (value != m_Lot)
				{
					m_Lot = value;
					// IdLot is parsed from the text on every change. Text that does not parse
					// leaves the query without a usable id, and the "Lot" check below reports
					// that.
					m_Query.IdLot = Constants.Lot.Lot.ParseNoCalipse(m_Lot, true);
					OnPropertyChanged("Lot");
				}
			}
		}

		protected override void GetSearchExpressionText(System.Text.StringBuilder sb)
		{
			sb.AddNameQuotedValueIf("Ean Natif", Ean);

			sb.AddNameQuotedValueIf("Lot", Lot);
		}

		protected override bool HasValueInternal
		{
			get { return true; }
		}

		/// <summary>
		/// Both reinit overloads assign through the properties, so change notifications fire and
		/// IdLot is parsed again from the new text.
		/// </summary>
		protected override void ReinitInternal()
		{
			Ean = "";
			Lot = "";
		}

		protected override void ReinitInternal(IsuQuery query)
		{
			Ean = query.Ean;
			Lot = Constants.Lot.Lot.NoCalipseIf(query.IdLot);
		}

		// IDataErrorInfo implementation
		public string Error
		{
			// Combines the messages of the two checked columns, "Ean" and "Lot".
			get { return this.ConcatenatedColumnErrors("Ean", "Lot"); }
		}

		public string this[string columnName]
		{
			get
			{
				switch (columnName)
				{
					case "Ean":
					{
						var ean = Ean;
						if (String.IsNullOrEmpty(ean))
						{
							return null;
						}
						// Length is checked before the trailing '*' is removed. A 13-digit EAN
						// followed by '*' is 14 characters, so it is rejected.
						if (ean.Length > 13)
						{
							return "La longeur d'un EAN ne peut pas dépasser " + 13 + " chiffres";
						}
						// A single trailing '*' is allowed, presumably as a wildcard, and is
						// removed before the digit check. For example, "978*" passes as "978".
						if (ean[ean.Length - 1] == '*')
						{
							ean = ean.Substring(0, ean.Length - 1);
						}
						if (ean.Any(c => !Char.IsDigit(c)))
						{
							return "Seulement des chiffres sont acceptés dans un EAN";
						}

						return null;
					}
					case "Lot":
						// The lot is valid when parsing gave an id or when the text is empty or
						// whitespace. Any other text means the parse failed.
						return m_Query.IdLot.HasValue || String.IsNullOrWhiteSpace(m_Lot)
							? null
							: "N° Lot invalide";
					default:
						// Only "Ean" and "Lot" are supported. Any other column name throws.
						throw new NotImplementedException();
				}
			}
		}

		private String m_Lot;
	}
}
