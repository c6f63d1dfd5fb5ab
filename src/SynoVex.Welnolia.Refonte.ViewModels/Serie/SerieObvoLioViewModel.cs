/*
 * Shows the ObvoLio link of one series and lets the user split it. Reload fetches the link record
 * through the series service, derives display texts from it (which side holds the authority form,
 * whether Welnolia data exists, the UNIMARC text or a fallback message) and raises change
 * notifications. The constructor runs Reload once and then wires the split command. Subdiviser
 * asks for confirmation with a message matching the chosen direction, calls the split service with
 * the series reference id and the direction flag, then raises FicheChanged so the owner can
 * refresh. The IDataErrorInfo members report no errors.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Serie;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using SynoVex.Utility.WCF;

namespace SynoVex.Welnolia.Refonte.ViewModels.Serie
{
	public class SerieObvoLioViewModel : ViewModelBase, IDataErrorInfo, INotifyFicheChanged
	{
		LiaisonObvoLio m_ObvoLio;
		SerieData m_SerieData;
		string m_Unimarc;
		bool m_SubdiviserVersWelnolia;


		public ICommand SubdiviserCommand { get; private set; }

		public LiaisonObvoLio Data
		{
			get { return m_ObvoLio; }
		}

		public string FormeAutortite
		{
			get
			{
				// Returns the label of the side that holds the authority form.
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
				if (!m_ObvoLio.HasWelnoliaData) return "Non";
				else return "Oui";
			}
		}

		public string Unimarc
		{
			get
			{
				return m_Unimarc;
			}
		}
		public bool IsObvoLio
		{
			get
			{
				// True when the link carries a non-empty ObvoLio number; IsSubdivisable builds on
				// this.
				return !string.IsNullOrEmpty(m_ObvoLio.NoObvoLio);
			}
		}
		/// <summary>
		/// A split is offered only when a national-library number exists and the authority form is
		/// Welnolia.
		/// </summary>
		public bool IsSubdivisable
		{
			get
			{
				return IsObvoLio && m_ObvoLio.IsFormeAutoriteWelnolia;
			}
		}

		#region INotifyFicheChanged
		/// <summary>
		/// Starts with an empty handler so SignalFicheChanged can invoke the event without a null
		/// check, even when nothing has subscribed.
		/// </summary>
		public event FicheChangedEventHandler FicheChanged = (_, __) => { };
		#endregion

		public SerieObvoLioViewModel(SerieData serieData)
		{
			m_SerieData = serieData;
			Reload();

			SubdiviserCommand = new DelegateCommand(Subdiviser);
			// Set after Reload so that the default direction is toward Welnolia. It is not reset
			// when a later reload happens.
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
				if (m_SubdiviserVersWelnolia != value)
				{
					m_SubdiviserVersWelnolia = value;
					OnPropertyChanged("SubdiviserVersWelnolia");
				}
			}
		}

		public void Reload()
		{
			using (var service = ServiceFactory.CreateService<ISerieDomainService>())
			{
				m_ObvoLio = service.Proxy.GetSerieObvoLio(m_SerieData.IdSerie);
			}
			m_Unimarc = m_ObvoLio._Unimarc;
			// A null or empty UNIMARC text is replaced by a readable message, so the view never
			// shows a blank field.
			if (string.IsNullOrEmpty(m_Unimarc)) m_Unimarc = "Pas de fiche ObvoLio disponible";

			// Bound views re-read the derived properties after the link record is replaced.
			OnPropertyChanged("NiveauLiaisonObvoLioAllowed");
			OnPropertiesChanged("Data");
			OnPropertiesChanged("FormeAutortite");
			OnPropertiesChanged("DonneeWelnolia");
			OnPropertiesChanged("Unimarc");
			OnPropertiesChanged("IsObvoLio");
		}
		public void Subdiviser()
		{
			string message;
			if (SubdiviserVersWelnolia)
			{
				message = "Vous allez subdiviser cette fiche. Les enregistrements seront rattachés à la fiche Welnolia. L'identifiant actuel sera celui de la fiche Welnolia\r\nÊtes-vous sûr ?";
			}
			else
			{
				message = "Vous allez subdiviser cette fiche. Les enregistrements seront rattachés à la fiche ObvoLio. L'identifiant actuel sera celui de la fiche ObvoLio.\r\nÊtes-vous sûr ?";
			}
			// Any reply other than Yes, including closing the box, returns before the service is
			// called.
			if (UIVisualizerService.ShowQuestion(MessageBoxReply.Yes | MessageBoxReply.No, message, "Subdivision") != MessageBoxReply.Yes)
				return;

			using (var service = ServiceFactory.CreateService<IObvoLioDomainService>())
			{
				// Passes the series' entity reference id rather than IdSerie; the flag selects
				// which record the entries are attached to.
				service.Proxy.SubdivisionSerie(m_SerieData.EntiteReferenceLibelle.EntiteReference.Id, SubdiviserVersWelnolia);
			}
			// Raised only after the service call returns; if that call throws, no change is
			// signalled.
			SignalFicheChanged(new SerieChangedExtraInfo { Change = SerieChangedExtraInfo.ChangeType.ObvoLio });
		}
		#region IDataErrorInfo
		public string Error
		{
			// Both members return null, so this view model never reports a validation error.
			get { return null; }
		}
		public string this[string columnName]
		{
			get
			{
				return null;
			}
		}
		#endregion
	}
}
