/*
 * Backs the panel that shows an author's link to the ObvoLio record and lets the user split that
 * record. The constructor loads the link through one of three domain services, picked by which
 * identifier the AuteurData carries. From that link it derives the display strings, the Unimarc
 * text and either a notice view model or a matching view model. Subdiviser asks for confirmation,
 * calls the ObvoLio service with the chosen direction and raises FicheChanged. A completed
 * matching raises the same event with the same change type.
 */
using System;
using System.ComponentModel;
using SynoVex.Utility.ViewModels;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Auteur;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.ViewModels.ObvoLio;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.WCF;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using System.Windows.Input;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;

namespace SynoVex.Welnolia.Refonte.ViewModels.Auteur
{
	public class AuteurObvoLioViewModel : ViewModelBase, IDataErrorInfo, INotifyFicheChanged
	{
		public ICommand SubdiviserCommand { get; private set; }

		bool m_SubdiviserVersWelnolia;

		LiaisonObvoLio m_ObvoLio;
		AuteurData m_AuteurData;
		string m_Unimarc;
		NoticeUnimarcViewModel m_NoticeUnimarcVM;
		RapprochementViewModel m_RapprochementVM;

		/// <summary>
		/// Starts with an empty delegate, so SignalFicheChanged can invoke the event with no null
		/// check even when nobody has subscribed.
		/// </summary>
		public event FicheChangedEventHandler FicheChanged = delegate { };

		public LiaisonObvoLio Data { get { return m_ObvoLio; } }
		public string FormeAutortite
		{
			get
			{
				// Returns a fixed label naming which side holds the authorised form, for display
				// only.
				if (!m_ObvoLio.IsFormeAutoriteWelnolia)
					return "ObvoLio";
				else
					return "Welnolia";
			}
		}
		public string DonneeWelnolia
		{
			get
			{
				if (!m_ObvoLio.HasWelnoliaData)
					return "Non";
				else
					return "Oui";
			}
		}
		public string Unimarc { get { return m_Unimarc; } }

		public bool IsObvoLio
		{
			get
			{
				// A null or empty NoObvoLio means the author is not linked to an ObvoLio record.
				return !String.IsNullOrEmpty(m_ObvoLio.NoObvoLio);
			}
		}
		public bool IsSubdivisable
		{
			get
			{
				// A split needs a national library number and a record whose authorised form is
				// the Welnolia one.
				return IsObvoLio && m_ObvoLio.IsFormeAutoriteWelnolia;
			}
		}
		public NoticeUnimarcViewModel NoticeUnimarcVM 
		{
			get { return m_NoticeUnimarcVM; }
		}
		public RapprochementViewModel RapprochementVM
		{
			get { return m_RapprochementVM; }
		}

		/// <summary>
		/// m_AuteurData must be assigned before Reload, which reads its identifiers to choose the
		/// service.
		/// </summary>
		public AuteurObvoLioViewModel(AuteurData auteurData)
		{
			m_AuteurData = auteurData;
			Reload();
			SubdiviserCommand = new DelegateCommand(Subdiviser);

			// Set after the command so the split defaults to keeping the Welnolia side. Because
			// the field starts false, the setter raises PropertyChanged here.
			SubdiviserVersWelnolia = true;
		}
		
		protected void SignalFicheChanged(EventArgs eventArgs)
		{
			FicheChanged(this, eventArgs);
		}

		public bool SubdiviserVersWelnolia
		{
			get
			{
				return m_SubdiviserVersWelnolia;
			}
			set
			{
				// Raises PropertyChanged only on an actual change. Setting the same value twice
				// notifies once.
				if (m_SubdiviserVersWelnolia != value)
				{
					m_SubdiviserVersWelnolia = value;
					OnPropertyChanged("SubdiviserVersWelnolia");
				}
			}
		}



		public void Reload()
		{
			// Checks the identifiers in this order and uses the first one set. If none is set,
			// m_ObvoLio stays as it was and is null on the first load, so the dereference below would
			// throw.
			if (m_AuteurData.IdPersonne.HasValue)
			{
				// Each branch opens a service holder only for the one call, and the using block
				// disposes it straight away.
				using (ServiceHolder<IPersonneDomainService> holder = ServiceFactory.CreateService<IPersonneDomainService>())
				{
                    m_ObvoLio = holder.Proxy.GetPersonneObvoLio(m_AuteurData.IdPersonne.Value);
				}
			}
			else if (m_AuteurData.IdCollectivite.HasValue)
			{
				using (ServiceHolder<ICollectiviteDomainService> holder = ServiceFactory.CreateService<ICollectiviteDomainService>())
				{
                    m_ObvoLio = holder.Proxy.GetCollectiviteObvoLio(m_AuteurData.IdCollectivite.Value);
				}
			}
			else if (m_AuteurData.IdCongres.HasValue)
			{
				using (ServiceHolder<ICongresDomainService> holder = ServiceFactory.CreateService<ICongresDomainService>()) 
				{
                    m_ObvoLio = holder.Proxy.GetCongresObvoLio(m_AuteurData.IdCongres.Value);
				}
			}

            m_Unimarc = m_ObvoLio._Unimarc;
			// An empty or null Unimarc text is replaced by a fixed message, so the Unimarc
			// property never returns empty after a load.
			if (String.IsNullOrEmpty(m_Unimarc))
				m_Unimarc = "Pas de fiche ObvoLio disponible";

			// Only one of the two child view models is built per call. A record with an IdNotice
			// gets the notice view. Without one, it gets a matching view on the author's reference
			// entity, and the other field keeps whatever value it already had.
			if (!String.IsNullOrEmpty(m_ObvoLio.IdNotice))
				m_NoticeUnimarcVM = new NoticeUnimarcViewModel(m_ObvoLio.IdNotice);
			else
			{
				m_RapprochementVM = new RapprochementViewModel(m_AuteurData.EntiteReferenceLibelle.EntiteReference);
				// A completed matching is forwarded as an ObvoLio FicheChanged, the same signal a
				// split sends.
				m_RapprochementVM.RapprochementDone += RapprochementVM_RapprochementDone;
			}



			// Notifies every derived property because all of them read m_ObvoLio, which was just
			// replaced. IsSubdivisable is not in this list.
			OnPropertiesChanged("Data");
			OnPropertiesChanged("FormeAutortite");
			OnPropertiesChanged("DonneeWelnolia");
			OnPropertiesChanged("Unimarc");
			OnPropertiesChanged("IsObvoLio");
			OnPropertiesChanged("NoticeUnimarcVM");
			OnPropertiesChanged("RapprochementVM");
		}

		private void RapprochementVM_RapprochementDone(object sender, EventArgs e)
		{
			SignalFicheChanged(new AuteurChangedExtraInfo() { Change = AuteurChangedExtraInfo.ChangeType.ObvoLio });
		}

		public void Subdiviser()
		{
			string message;
			// The two messages differ only in which record, Welnolia or ObvoLio, keeps the linked
			// records and the current identifier.
			if (SubdiviserVersWelnolia)
			{
				message = "Vous allez subdiviser cette fiche. Les enregistrements seront rattachés à la fiche Welnolia. L'identifiant actuel sera celui de la fiche Welnolia\r\n" +
									"Êtes-vous sûr ?";
			}
			else
			{
                message = "Vous allez subdiviser cette fiche. Les enregistrements seront rattachés à la fiche ObvoLio. L'identifiant actuel sera celui de la fiche ObvoLio.\r\n" +
									"Êtes-vous sûr ?";
			}

			MessageBoxReply reply = UIVisualizerService.ShowQuestion(MessageBoxReply.YesNo, message, "Subdivision");

			// Any reply other than Yes ends here with no service call and no event.
			if (reply == MessageBoxReply.Yes)
			{
				using (ServiceHolder<IObvoLioDomainService> holder = ServiceFactory.CreateService<IObvoLioDomainService>())
				{
					// Sends the reference entity's Id and the direction flag. This method does not
					// call Reload afterwards.
					holder.Proxy.SubdivisionAuteur(m_AuteurData.EntiteReferenceLibelle.EntiteReference.Id, SubdiviserVersWelnolia);
				}

				SignalFicheChanged(new AuteurChangedExtraInfo() { Change = AuteurChangedExtraInfo.ChangeType.ObvoLio });

				
			}

		}
		#region IDataErrorInfo

		/// <summary>
		/// Both IDataErrorInfo members return null, so this view model never reports a validation
		/// error.
		/// </summary>
		public string Error { get { return null; } }

		public string this[string columnName] { get { return null; } }

		#endregion
	}

	/// <summary>
	/// Event data for FicheChanged. This class only ever sends ObvoLio, and IdAuteur is left null.
	/// </summary>
	class AuteurChangedExtraInfo : EventArgs
	{
		public enum ChangeType
		{
			Signaletique,
			Forme,
			Indexation,
			Information,
			Lien,
			ObvoLio,
			CompareMerge,
			CompareMergedFully,
			CompareMergedFullyToOther
		}
		public ChangeType Change;
		/// <summary>
		/// Left null by every sender in this file.
		/// </summary>
		public int? IdAuteur;
	}
}
