/*
 * Backs the import search form. Each bound property reads and writes the shared ImportQuery
 * directly, except the file field. That field keeps the typed text and stores its parsed form in
 * IdFichier. Enter runs RequestSearch only when a caller has assigned it. The base class relies on
 * HasValueInternal, GetSearchExpressionText and both ReinitInternal overloads to test, summarize,
 * clear or reload the form.
 */
using System;
using System.Text;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.Constants.ObvoLio;
using SynoVex.Welnolia.Refonte.Search.ObvoLio;
using SynoVex.Utility.ViewModels.Commands;

namespace SynoVex.Welnolia.Refonte.ViewModels.ObvoLio
{
	public class ImportQueryViewModel : CommonQueryViewModel<ImportQuery>
	{
		public ImportQueryViewModel(ImportQuery query)
			: base(query, false)
		{
			// The Enter command does nothing until RequestSearch is assigned.
			EnterCommand = new DelegateCommand(Enter);
		}

		public ICommand EnterCommand { get; private set; }

		public Action RequestSearch { get; set; }

		#region Public Property for XAML

		private bool m_IsFichierTextBoxFocused;
		public bool IsFichierTextBoxFocused
		{
			get
			{
				return m_IsFichierTextBoxFocused;
			}
			set
			{
				if (m_IsFichierTextBoxFocused != value)
				{
					m_IsFichierTextBoxFocused = value;
					OnPropertyChanged("IsFichierTextBoxFocused");
				}
			}
		}

		private string m_Fichier;
		public string Fichier
		{
			get { return m_Fichier; }
			set
			{
				if (value != m_Fichier)
				{
					m_Fichier = value;
					// By this point m_Fichier already holds the new value, so Fichier returns it
					// for parsing. The parsed id goes into the query, while the typed text stays
					// in m_Fichier for display.
					m_Query.IdFichier = Constants.ImportsFichiers.FichierONIX.ParseNoCalipse(Fichier, true);
					OnPropertyChanged("Fichier");
				}
			}
		}

		/// <summary>
		/// Unlike Fichier, this has no local copy; the query holds the only value.
		/// </summary>
		public string IdNotice
		{
			get { return m_Query.IdNotice; }
			set
			{
				if (value != m_Query.IdNotice)
				{
					m_Query.IdNotice = value;
					OnPropertyChanged("IdNotice");
				}
			}
		}

		public DateTime? MinQuandImport
		{
			get { return m_Query.QuandImport.Min; }
			set
			{
				if (value != m_Query.QuandImport.Min)
				{
					m_Query.QuandImport.Min = value;
					OnPropertyChanged("MinQuandImport");
				}
			}
		}

		public DateTime? MaxQuandImport
		{
			get { return m_Query.QuandImport.Max; }
			set
			{
				if (value != m_Query.QuandImport.Max)
				{
					m_Query.QuandImport.Max = value;
					OnPropertyChanged("MaxQuandImport");
				}
			}
		}

		public DateTime? MinQuandLivraison
		{
			get { return m_Query.QuandLivraison.Min; }
			set
			{
				if (value != m_Query.QuandLivraison.Min)
				{
					m_Query.QuandLivraison.Min = value;
					OnPropertyChanged("MinQuandLivraison");
				}
			}
		}

		public DateTime? MaxQuandLivraison
		{
			get { return m_Query.QuandLivraison.Max; }
			set
			{
				if (value != m_Query.QuandLivraison.Max)
				{
					m_Query.QuandLivraison.Max = value;
					OnPropertyChanged("MaxQuandLivraison");
				}
			}
		}

		#endregion

		#region Specific Implementation

		private void Enter()
		{
			if (RequestSearch != null)
				RequestSearch();
		}

		protected override void GetSearchExpressionText(StringBuilder sb)
		{
			// Builds the readable summary of the criteria with French labels, in the order file,
			// record, import dates, delivery dates.
			SearchExpressionUtils.AddNameValueIf(sb, "Fichier", Fichier);
			SearchExpressionUtils.AddNameValueIf(sb, "Notice", IdNotice);
			SearchExpressionUtils.AddNameDateRangeIf(sb, "Date import", MinQuandImport, MaxQuandImport);
			SearchExpressionUtils.AddNameDateRangeIf(sb, "Date livraison", MinQuandLivraison, MaxQuandLivraison);
		}

		protected override bool HasValueInternal
		{
			get
			{
				// Tests the parsed IdFichier, not the typed text, so text that parses to null does
				// not count. An empty IdNotice also counts as no value.
				return	m_Query.IdFichier != null ||
						MinQuandImport != null || MaxQuandImport != null ||
						MinQuandLivraison != null || MaxQuandLivraison != null ||
						!string.IsNullOrEmpty(IdNotice);
			}
		}

		protected override void ReinitInternal()
		{
			Fichier = string.Empty;

			// Each setter raises PropertyChanged only on a change. Setting the dates to now and
			// then to null therefore forces a notification even when they were already null.
			MinQuandImport = DateTime.Now;
			MaxQuandImport = DateTime.Now;

			MinQuandImport = null;
			MaxQuandImport = null;

			MinQuandLivraison = DateTime.Now;
			MaxQuandLivraison = DateTime.Now;

			MinQuandLivraison = null;
			MaxQuandLivraison = null;

			IdNotice = string.Empty;
		}

		protected override void ReinitInternal(ImportQuery query)
		{
			MinQuandImport = query.QuandImport.Min;
			MaxQuandImport = query.QuandImport.Max;
			MinQuandLivraison = query.QuandLivraison.Min;
			MaxQuandLivraison = query.QuandLivraison.Max;

			// Turns the stored id back into text. The Fichier setter then parses it again into
			// m_Query.IdFichier.
			Fichier = Constants.ImportsFichiers.FichierONIX.NoCalipseIf(query.IdFichier);

			IdNotice = query.IdNotice;
		}

		#endregion
	}
}
