/*
 * View model for the import search form. Each property writes straight into the wrapped
 * ImportQuery and raises a change notification only when the value differs. The file text is
 * parsed into the query's file id, and the supplier picker lists only suppliers flagged ONIX.
 * Enter runs the search through a callback set by the owning screen. The two Reinit overloads
 * either clear the form or refill it from a saved query.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.Search.ImportONIX;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Welnolia.Refonte.Constants.ImportsFichiers;

namespace SynoVex.Welnolia.Refonte.ViewModels.ImportONIX
{
	public class ImportQueryViewModel : CommonQueryViewModel<ImportQuery>
	{
		private bool m_IsFichierTextBoxFocused;
		public ICommand EnterCommand { get; private set; }

		public Action RequestSearch { get; set; }


		public ImportQueryViewModel(ImportQuery query)
			: base(query, false)
		{
			EnterCommand = new DelegateCommand(Enter);

			FournisseurCollection = new CheckedIdCollectionViewModel<Fournisseur>(m_Query.FournisseurCollection,
				ClientLayer.InstanceData.Instance.Systeme.Fournisseur.List
					.Where(fil => fil.ONIX)
					.Select(fil => IdLibelle.New(fil.Id, fil.Libelle))
					.ToList(), false)
			{
				MaxContentLibelles = int.MaxValue
			};
		}

		public bool IsFichierTextBoxFocused
		{
			get { return m_IsFichierTextBoxFocused; }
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
					// The text is kept as typed, and the query receives only its parsed file id;
					// assigning the same text again does not parse it again.
					m_Query.IdFichier = FichierONIX.ParseNoCalipse(m_Fichier, true);
					OnPropertyChanged("Fichier");
				}
			}
		}

		public string EAN
		{
			get { return m_Query.EAN; }
			set
			{
				if (value != m_Query.EAN)
				{
					m_Query.EAN = value;
					OnPropertyChanged("EAN");
				}
			}
		}
		public bool RechercheEANPapier
		{
			get { return m_Query.RechercheEANPapier; }
			set
			{
				if (value != m_Query.RechercheEANPapier)
				{
					m_Query.RechercheEANPapier = value;
					OnPropertyChanged("RechercheEANPapier");
				}
			}
		}
		public bool RechercheEANNumerique
		{
			get { return m_Query.RechercheEANNumerique; }
			set
			{
				if (value != m_Query.RechercheEANNumerique)
				{
					m_Query.RechercheEANNumerique = value;
					OnPropertyChanged("RechercheEANNumerique");
				}
			}
		}

		public CheckedIdCollectionViewModel<Fournisseur> FournisseurCollection { get; private set; }

		public DateTime? MinQuandImport
		{
			get
			{
				return m_Query.QuandImport.Min;
			}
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
			get
			{
				return m_Query.QuandImport.Max;
			}
			set
			{
				if (value != m_Query.QuandImport.Max)
				{
					m_Query.QuandImport.Max = value;
					OnPropertyChanged("MaxQuandImport");
				}
			}
		}

		private void Enter()
		{
			// Does nothing when no callback has been set.
			if (RequestSearch != null)
				RequestSearch();
		}

		/// <summary>
		/// The two EAN search flags are not part of this summary.
		/// </summary>
		protected override void GetSearchExpressionText(StringBuilder sb)
		{
			sb.AddNameValueIf("Fichier", Fichier);
			sb.AddNameValueIf("EAN", EAN);
			sb.AddNameQuotedValueIf("Fournisseur", FournisseurCollection);
			sb.AddNameDateRangeIf("Date entrée/saisie", MinQuandImport, MaxQuandImport);
		}

		protected override bool HasValueInternal
		{
			// The EAN search flags alone do not count as a criterion; the file counts only once
			// its text has produced an id.
			get { return m_Query.IdFichier.HasValue || FournisseurCollection.HasValue
				|| MinQuandImport.HasValue || MaxQuandImport.HasValue ||!string.IsNullOrEmpty(EAN); }
		}

		protected override void ReinitInternal()
		{
			// Goes through the setter, so the query's file id is recomputed from the empty text.
			Fichier = string.Empty;
			FournisseurCollection.Clear();
			MinQuandImport = DateTime.Now;//On a excluant ces valeurs, dans le cas où
			MaxQuandImport = DateTime.Now;
			MinQuandImport = null;	//ces valeurs étaient déjà null, on aurait pas de notification
			MaxQuandImport = null;
			EAN = string.Empty;
			RechercheEANPapier=false;
			RechercheEANNumerique=false;

		}

		protected override void ReinitInternal(ImportQuery query)
		{
			// Refills the form from a saved query and turns the file id back into display text
			// through FichierONIX; the two EAN search flags are not copied and keep their current
			// values.
			query.FournisseurCollection.AssignTo(FournisseurCollection.IdCollection);
			MinQuandImport = query.QuandImport.Min;
			MaxQuandImport = query.QuandImport.Max;
			Fichier = FichierONIX.NoCalipseIf(query.IdFichier);
			EAN = query.EAN;
		}
	}
}
