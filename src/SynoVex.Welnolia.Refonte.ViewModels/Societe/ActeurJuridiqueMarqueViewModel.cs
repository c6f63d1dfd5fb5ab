/*
 * Shows one acteur juridique's fonds tree and its brand purchases and sales, and lets the user
 * create or buy a brand. The constructor calls Reload, whose implementation fetches the fonds data
 * and the buy/sale records through the societe service. The records are split into purchases,
 * where this actor is the destination, and sales, where it is the source. A confirmed dialog sets
 * one pending-change field and calls Save, and SaveImplementation reads and clears that field to
 * build the change notice. If fetching throws, the three displayed properties are set to null.
 */
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ActeurJuridique;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Societe;
using SynoVex.Welnolia.Refonte.Models;
using SynoVex.Welnolia.Refonte.Models.Societe;
using SynoVex.Welnolia.Refonte.ViewModels.Velralor;
using SynoVex.Welnolia.Refonte.ViewModels.Marque;
using SynoVex.Welnolia.Refonte.ViewModels.Societe;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace SynoVex.Welnolia.Refonte.ViewModels.Societe
{
	public class ActeurJuridiqueMarqueViewModel : FichePartEditViewModelBase
	{
		/// <summary>
		/// Display row flattened from a RachatMarqueData; src chooses whether the row shows the
		/// source actor (true) or the destination actor (false).
		/// </summary>
		public class LocalRachatMarqueData
		{
			public EntiteReferenceLibelle ActeurJuridique { get; set; }

			public EntiteReferenceLibelle Marque { get; set; }

			public string SegmentsISBN { get; set; }

			public DateTime Date { get; set; }

			public LocalRachatMarqueData(RachatMarqueData rmd, bool src)
			{
				// When the actor does not exist locally, the id stays 0 and the label gets " (" +
				// NoCalipse(id) + ")" appended using the record's id, so the row still shows which
				// actor it was.
				int acteurJuridiqueId = 0;
				string acteurJuridiqueLibelle;
				if (src)
				{
					acteurJuridiqueLibelle = rmd.ActeurJuridiqueSrc.Libelle;
					if (rmd.ActeurJuridiqueSrcExists)
					{
						acteurJuridiqueId = rmd.ActeurJuridiqueSrc.Id;
					}
					else
					{
						acteurJuridiqueLibelle = acteurJuridiqueLibelle + " (" + Constants.Societe.ActeurJuridique.NoCalipse(rmd.ActeurJuridiqueSrc.Id) + ")";
					}
				}
				else
				{
					acteurJuridiqueLibelle = rmd.ActeurJuridiqueDst.Libelle;
					if (rmd.ActeurJuridiqueDstExists)
					{
						acteurJuridiqueId = rmd.ActeurJuridiqueDst.Id;
					}
					else
					{
						acteurJuridiqueLibelle = acteurJuridiqueLibelle + " (" + Constants.Societe.ActeurJuridique.NoCalipse(rmd.ActeurJuridiqueDst.Id) + ")";
					}
				}
				EntiteReference reference = EntiteReference.NewForActeurJuridique(acteurJuridiqueId);
				ActeurJuridique = new EntiteReferenceLibelle(reference, acteurJuridiqueLibelle);
				// Same rule for the brand: MarqueExists false keeps id 0 and suffixes the label
				// with NoCalipse of the record's brand id.
				int marqueId = 0;
				string marqueLibelle = rmd.Marque.Libelle;
				if(rmd.MarqueExists)
				{
					marqueId = rmd.Marque.Id;
				}
				else
				{
					marqueLibelle = marqueLibelle + " (" + Constants.Societe.Marque.NoCalipse(rmd.Marque.Id) + ")";
				}
				Marque = new EntiteReferenceLibelle(EntiteReference.NewForMarque(marqueId), marqueLibelle);
				// Segment ids are joined into one display string with ", " between them.
				SegmentsISBN = rmd.SegmentISBNList.IdsToString(", ");
				Date = rmd.Date;
			}
		}

        /// <summary>
        /// Set once in the constructor; used as the filter for reloads, as the owner of created
        /// brands and as the buyer in purchases.
        /// </summary>
        int m_IdActeurJuridique;

		private FondsNodeViewModel m_FondsNodeViewModel = null;
	    public FondsNodeViewModel FondsNodeViewModel
	    {
			get { return m_FondsNodeViewModel; }
		    set
		    {
			    if (value != m_FondsNodeViewModel)
			    {
				    m_FondsNodeViewModel = value;
					OnPropertyChanged("FondsNodeViewModel");
				}
			}
	    }

        public ActeurJuridiqueMarqueViewModel(int idActeurJuridique, bool canHaveMarquesLiées)
        {
            m_IdActeurJuridique = idActeurJuridique;

            // The canExecute lambdas capture the constructor flag, so both commands stay enabled
            // or disabled for this instance's whole lifetime.
            CreationMarqueCommand = new DelegateCommand(CreationMarque, () => canHaveMarquesLiées);
			RachatMarqueCommand = new DelegateCommand(RachatMarque, () => canHaveMarquesLiées);

            Reload();
        }

		public ICommand CreationMarqueCommand { get; private set; }

		public ICommand RachatMarqueCommand { get; private set; }

		private List<LocalRachatMarqueData> m_RachatMarqueDataList = null;
		public List<LocalRachatMarqueData> RachatMarqueDataList
        {
			get { return m_RachatMarqueDataList; }
            set
            {
                if(value != m_RachatMarqueDataList)
                {
                    m_RachatMarqueDataList = value;
                    OnPropertyChanged("RachatMarqueDataList");
                }
            }
		}

		private List<LocalRachatMarqueData> m_VenteMarqueDataList = null;
		public List<LocalRachatMarqueData> VenteMarqueDataList
		{
			get { return m_VenteMarqueDataList; }
			set
			{
				if (value != m_VenteMarqueDataList)
				{
					m_VenteMarqueDataList = value;
					OnPropertyChanged("VenteMarqueDataList");
				}
			}
		}

		public override string Error { get { return null; } }

		/// <summary>
		/// Per-column validation is not provided; reading this indexer throws.
		/// </summary>
		public override string this[string columnName] { get { throw new NotImplementedException(); } }

		/// <summary>
		/// Creation is checked before purchase; with neither pending, NotSupportedException is
		/// thrown.
		/// </summary>
		protected override System.EventArgs SaveImplementation()
		{
			if (m_VelralorCreationMarque != null)
			{
				ICollection<EntiteReference> ers;
				using (var proxy = ServiceFactory.CreateService<SynoVex.Welnolia.Refonte.ServiceContracts.ISocieteDomainService>())
				{
					ers = proxy.Proxy.CreateVelralorMarque(m_VelralorCreationMarque);
				}
				// Cleared before returning so a later Save does not send the creation again.
				m_VelralorCreationMarque = null;
				// Single throws unless exactly one returned reference has the Marque entity type;
				// its id is reported as the added brand.
				return new FicheChangedExtraInfo { Change = FicheChangedExtraInfo.ChangeType.AddedMarque, IdAddedMarque = ers.Where(er => er.IdTypeEntite == Constants.Global.TypeEntite.IdMarque).Single().Id };
			}
			else if (m_ActeurJuridiqueRachatMarque)
			{
				m_ActeurJuridiqueRachatMarque = false;
				return new FicheChangedExtraInfo { Change = FicheChangedExtraInfo.ChangeType.RachatMarque };
			}
			else
				throw new NotSupportedException();
		}

		/// <summary>
		/// Always returns true, even when the catch runs; any exception from the service or the
		/// model building empties the view instead of propagating.
		/// </summary>
		protected override bool ReloadImplementation()
        {
			try
			{
				FondsActeurJuridiqueData fondsData;
				List<RachatMarqueData> rachatMarqueDataList;
				using (var proxy = ServiceFactory.CreateService<SynoVex.Welnolia.Refonte.ServiceContracts.ISocieteService>())
				{
					fondsData = proxy.Proxy.GetFondsData(m_IdActeurJuridique);
					rachatMarqueDataList = proxy.Proxy.GetRachatMarqueDataListForActeurJuridique(m_IdActeurJuridique);
				}
				FondsActeurJuridiqueModel fonds = new StrongReferenceModelFactory().GetModel(fondsData, m_IdActeurJuridique);
				FondsNodeViewModel = FondsNodeViewModelFactory.Build(fonds);
				FondsNodeViewModel.IsExpanded = true;
				// A record whose source and destination are both this actor would appear in both
				// lists.
				RachatMarqueDataList = rachatMarqueDataList.Where(rmd => rmd.ActeurJuridiqueDst.Id == m_IdActeurJuridique).Select(rmd => new LocalRachatMarqueData(rmd, true)).ToList();
				VenteMarqueDataList = rachatMarqueDataList.Where(rmd => rmd.ActeurJuridiqueSrc.Id == m_IdActeurJuridique).Select(rmd => new LocalRachatMarqueData(rmd, false)).ToList();
			}
			catch
			{
				FondsNodeViewModel = null;
				RachatMarqueDataList = null;
				VenteMarqueDataList = null;
			}
			return true;
		}

		protected override void ClearImplementation()
        {
			FondsNodeViewModel = null;
			RachatMarqueDataList = null;
			VenteMarqueDataList = null;
			m_VelralorCreationMarque = null;
        }
		#region Create Marque

		private VelralorCreationMarque m_VelralorCreationMarque = null;

		private void CreationMarque()
		{
			// cm is given to the form through cm.Marque and is kept for saving only when the
			// dialog returns true; on cancel it is discarded.
			VelralorCreationMarque cm = new VelralorCreationMarque { IdActeurJuridique = m_IdActeurJuridique };
			FormulaireMarqueViewModel fmVM = new FormulaireMarqueViewModel(cm.Marque);
			var res = EditDialogViewModel.ExecuteDialog("FormulaireMarque", fmVM, "Création d'une nouvelle marque");
			if (res == true)
			{
				m_VelralorCreationMarque = cm;
				Save();
			}
		}

		#endregion // Create Marque

		#region Rachat Marque

		/// <summary>
		/// Set only after the server accepts a purchase; consumed and reset by SaveImplementation.
		/// </summary>
		private bool m_ActeurJuridiqueRachatMarque = false;

		private void RachatMarque()
		{
			MarquePickerViewModel mpVM = new MarquePickerViewModel(null, true);
			mpVM.List.OpenLink += new CommonListViewModel.OpenLinkDelegate(OpenLinkCommand.PopupSynthese);
			var res = (mpVM).ExecuteDialog("MarquePicker", "ExtendibleDialogWindow", "Choix de marque");
			// Returns quietly on cancel or when no brand was checked in the picker.
			if (res != true || mpVM.List.CheckedListData == null)
				return;
			int idAd = mpVM.List.CheckedListData.EntiteReference.Id;

			RachatMarqueImpact rmi;
			using (var proxy = ServiceFactory.CreateService<SynoVex.Welnolia.Refonte.ServiceContracts.IActeurJuridiqueDomainService>())
			{
				// The server computes the impact of this actor buying the chosen brand before
				// anything is applied.
				rmi = proxy.Proxy.GetActeurJuridiqueRachatMarqueImpact(m_IdActeurJuridique, idAd);
			}
			ActeurJuridiqueRachatMarqueImpactViewModel rmiVM = new ActeurJuridiqueRachatMarqueImpactViewModel(rmi);

			// Re-shows the impact dialog after each rejected apply and exits only on cancel or
			// success; the error message treats a false result from the apply call as a wrong
			// password.
			while (true)
			{
				res = rmiVM.ExecuteDialog("ActeurJuridiqueRachatMarqueImpact", "PlainDialogWindow", "Rachat d'une marque");
				if (res != true)
					return;

				using (var proxy = ServiceFactory.CreateService<SynoVex.Welnolia.Refonte.ServiceContracts.IActeurJuridiqueDomainService>())
				{
					res = proxy.Proxy.ApplyActeurJuridiqueRachatMarque(rmi.ActeurJuridiqueRachatMarque);
				}

				if (res == true)
				{
					m_ActeurJuridiqueRachatMarque = true;
					Save();
					return;
				}

				UIVisualizerService.Show(MessageBoxKind.Error, MessageBoxReply.OK, "Mot de passe incorrect", "aucune modification effectuée");
			}
		}

		#endregion // Rachat Marque
	}
}
