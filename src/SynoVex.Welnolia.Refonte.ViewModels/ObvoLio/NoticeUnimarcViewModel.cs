/*
 * Loads one record and its change history from the ObvoLio service and exposes three views of it:
 * the active change, the pending change and a text history of every change. Reload fetches the
 * data synchronously, fills the three properties, picks the tab to show and raises change
 * notifications. The constructor calls Reload, so building the view model already calls the
 * service, and any failure escapes the constructor.
 */
using System.ComponentModel;
using System.Linq;
using System.Text;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.Constants.ObvoLio;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ObvoLio;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.WCF;
using Elc = SynoVex.Welnolia.Refonte.ClientLayer;

namespace SynoVex.Welnolia.Refonte.ViewModels.ObvoLio
{
	public class NoticeUnimarcViewModel : ViewModelBase, IDataErrorInfo, IEditableObject
	{
		private NoticeData m_Data;

		#region Constructor

		public NoticeUnimarcViewModel(string idNotice)
		{
			Reload(idNotice);
		}
		#endregion

		#region DataBinding

		
		/// <summary>
		/// SelectedTabTag takes one of these three values, chosen at the end of Reload.
		/// </summary>
		private const string EnAttenteTabTag = "EnAttente";
		private const string ActifTabTag = "Actif";
		private const string HistoriqueTabTag = "Historique";

		private string m_SelectedTabTag;
		public string SelectedTabTag
		{
			get { return m_SelectedTabTag; }
			set
			{
				if (value != m_SelectedTabTag)
				{
					m_SelectedTabTag = value;
					OnPropertyChanged("SelectedTabTag");
				}
			}
		}

		private MouvementData m_DernierMouvementData;
		public MouvementData DernierMouvement
		{
			get { return m_DernierMouvementData; }
			set
			{
				if (m_DernierMouvementData != value)
				{
					m_DernierMouvementData = value;
					OnPropertyChanged("DernierMouvement");
				}
			}
		}

		private MouvementData m_EnAttenteMouvementData;
		public MouvementData EnAttenteMouvement
		{
			get { return m_EnAttenteMouvementData; }
			set
			{
				if (m_EnAttenteMouvementData != value)
				{
					m_EnAttenteMouvementData = value;
					OnPropertyChanged("EnAttenteMouvement");
				}
			}
		}

		private string m_HistoriqueUnimarc;
		public string HistoriqueUnimarc
		{
			get { return m_HistoriqueUnimarc; }
			set
			{
				if (m_HistoriqueUnimarc != value)
				{
					m_HistoriqueUnimarc = value;
					OnPropertyChanged("HistoriqueUnimarc");
				}
			}
		}

		public void Reload(string idNotice)
		{
			using (var service = ServiceFactory.CreateService<IObvoLioService>())
			{
				m_Data = service.Proxy.GetNoticeData(idNotice);
			}

			// The active change must appear exactly once in the change list; Single throws if it
			// is missing or repeated. A record with no active change clears DernierMouvement.
			DernierMouvement = m_Data.IdDernierMouvement != null
				? m_Data.Mouvements.Single(m => m.IdMouvement == m_Data.IdDernierMouvement.Value)
				: null;

			// Only the first change in the list is tested for a pending state. First throws if the
			// record has no changes at all.
			var lastMouvementdata = m_Data.Mouvements.First();
			EnAttenteMouvement = EtatMouvement.EnAttenteList.Contains(lastMouvementdata.IdEtat) ? lastMouvementdata : null;

			var sb = new StringBuilder();
			foreach(var mouvementdata in m_Data.Mouvements)
			{
				// For each change this writes a header line with its id, file name, file id in
				// brackets and import date as day/month/year without leading zeros. Its state
				// label, its Unimarc text and a line break follow.
				sb.AppendLine(string.Format("Mouvement {0}, Fichier {1}({2}), Import le {3}",
					mouvementdata.IdMouvement,
					mouvementdata.NomFichier,
					mouvementdata.IdFichier,
					mouvementdata.QuandImport.ToString("d/M/yyyy", FrenchCulture.CultureInfo)
					));
				sb.AppendLine("Etat : " + Elc.InstanceData.Instance.ObvoLio.GetEtatMouvement(mouvementdata.IdEtat));
				sb.Append(mouvementdata.Unimarc);				
				sb.AppendLine();

			}
			HistoriqueUnimarc = sb.ToString();

			// Pending wins over active, and the history tab is the fallback when neither exists.
			if (EnAttenteMouvement != null)
			{
				SelectedTabTag = EnAttenteTabTag;
			}
			else if (DernierMouvement != null)
			{
				SelectedTabTag = ActifTabTag;
			}
			else
			{
				SelectedTabTag = HistoriqueTabTag;
			}

			// These are raised again unconditionally because the setters stay silent when the new
			// value equals the old one, and the view must still refresh after a reload.
			OnPropertyChanged("DernierMouvement");
			OnPropertyChanged("EnAttenteMouvement");
			OnPropertyChanged("HistoriqueUnimarc");
		}
		#endregion


		#region IEditableObject Membres
		public void BeginEdit()
		{
		}

		public void CancelEdit()
		{
		}

		public void EndEdit()
		{
		}
		#endregion

		#region IDataErrorInfo Membres
		/// <summary>
		/// Reports no error for the object or for any column.
		/// </summary>
		public string Error
		{
			get { return null; }
		}

		public string this[string columnName]
		{
			get { return null; }
		}
		#endregion
	}
}
