/*
 * Wraps one CampagneEntry as an editable grid row. Each setter writes straight into the shared
 * entry and its MarqueData, so edits show up wherever that entry is read without any copy step.
 * BeginEdit snapshots the editable values and CancelEdit writes them back through the setters, so
 * BeginEdit must run first. Contact, Email and Telephone are derived from LienContact and are
 * re-announced whenever it changes. Contact choices are fetched from the service on first use, and
 * a lot's records can be opened in a dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Contact;
using SynoVex.Welnolia.Refonte.DataContracts.LivresHebdo;
using SynoVex.Welnolia.Refonte.Search.Enregistrement;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.WCF;

namespace SynoVex.Welnolia.Refonte.ViewModels.LivresHebdo
{
	public class CampagneLineViewModel : ViewModelBase, IEditableObject
	{
		/// <summary>
		/// Shared with the parent list's data, so changes made here are what the parent later sends
		/// to the service.
		/// </summary>
		private readonly CampagneEntry m_CampagneEntry;
		private IList<LienContactData.LienContact> m_LiensContact;
		private ICommand m_ShowEnregistrements;
		private CampagneEntry.PerMarqueData m_BackupMarqueData;
		private LienContactData.LienContact m_BackupLienContact;

		public CampagneLineViewModel(CampagneEntry entry)
		{
			m_CampagneEntry = entry;
		}

		/// <summary>
		/// The entry itself is returned as the brand reference; there is no separate brand object.
		/// </summary>
		public EntiteReferenceLibelle Marque
		{
			get { return m_CampagneEntry; }
		}

		public IList<string> Segments
		{
			get { return m_CampagneEntry.Segments; }
		}

		public IList<CampagneEntry.LotEntry> Lots
		{
			get { return m_CampagneEntry.Lots; }
		}

		public string SuiviPar
		{
			get
			{
				// An entry without a follower shows an empty string rather than null.
				if (m_CampagneEntry.SuiviPar != null)
					return m_CampagneEntry.SuiviPar.Libelle;
				return string.Empty;
			}
		}

		internal CampagneEntry.PerMarqueData MarqueData
		{
			get { return m_CampagneEntry.MarqueData; }
		}

		public bool PasDeReponse
		{
			get
			{
				return m_CampagneEntry.MarqueData.PasDeReponse;
			}
			set
			{
				// Each setter raises its notification only when the value actually changes;
				// assigning the same value is silent.
				if (value != m_CampagneEntry.MarqueData.PasDeReponse)
				{
					m_CampagneEntry.MarqueData.PasDeReponse = value;
					OnPropertyChanged("PasDeReponse");
				}
			}
		}

		public bool PasDeParution
		{
			get
			{
				return m_CampagneEntry.MarqueData.PasDeParution;
			}
			set
			{
				if (value != m_CampagneEntry.MarqueData.PasDeParution)
				{
					m_CampagneEntry.MarqueData.PasDeParution = value;
					OnPropertyChanged("PasDeParution");
				}
			}
		}

		public bool PasDeIndexation
		{
			get
			{
				return m_CampagneEntry.MarqueData.PasDeIndexation;
			}
			set
			{
				if (value != m_CampagneEntry.MarqueData.PasDeIndexation)
				{
					m_CampagneEntry.MarqueData.PasDeIndexation = value;
					OnPropertyChanged("PasDeIndexation");
				}
			}
		}

		public DateTime? DateMailing
		{
			get
			{
				return m_CampagneEntry.MarqueData.DateMailing;
			}
			set
			{
				if (value != m_CampagneEntry.MarqueData.DateMailing)
				{
					m_CampagneEntry.MarqueData.DateMailing = value;
					OnPropertyChanged("DateMailing");
				}
			}
		}

		public DateTime? DateRelance
		{
			get
			{
				return m_CampagneEntry.MarqueData.DateRelance;
			}
			set
			{
				if (value != m_CampagneEntry.MarqueData.DateRelance)
				{
					m_CampagneEntry.MarqueData.DateRelance = value;
					OnPropertyChanged("DateRelance");
				}
			}
		}

		public LienContactData.LienContact LienContact
		{
			get { return m_CampagneEntry.LienContact; }
			set
			{
				// The derived Contact, Email and Telephone properties are re-announced too,
				// because they are computed from this reference and have no setters of their own.
				if (value != m_CampagneEntry.LienContact)
				{
					m_CampagneEntry.LienContact = value;
					OnPropertyChanged("LienContact");
					OnPropertyChanged("Contact");
					OnPropertyChanged("Email");
					OnPropertyChanged("Telephone");
				}
			}
		}

		public string Contact
		{
			get
			{
				if (LienContact != null)
					return LienContact.Contact.Libelle;
				return string.Empty;
			}
		}

		/// <summary>
		/// Returns the first telecoordinate of the requested type on the contact's address that has
		/// no end date. If there is no contact, or no such entry exists, it returns an empty
		/// string. Email and Telephone differ only in the type id they pass.
		/// </summary>
		private string GetActiveTelecoordonnee(short idTypeTelecoordonnee)
		{
			if (LienContact != null)
				foreach (var telecoordonnee in LienContact.Adresse.TelecoordonneeList)
					if (telecoordonnee.IdTypeTelecoordonnee == idTypeTelecoordonnee)
						if (telecoordonnee.DateValiditeFin == null)
							return telecoordonnee.Valeur;

			return string.Empty;
		}

		public string Email
		{
			get { return GetActiveTelecoordonnee(3); }
		}

		public string Telephone
		{
			get { return GetActiveTelecoordonnee(1); }
		}

		public IList<LienContactData.LienContact> LiensContact
		{
			get
			{
				// Fetched once per row and cached; later reads reuse the list without calling the
				// service again.
				if (m_LiensContact == null)
					using (ServiceHolder<ILivresHebdoService> service = ServiceFactory.CreateService<ILivresHebdoService>())
						m_LiensContact = service.Proxy.GetContactsForCampagne(Marque.EntiteReference);

				// Replaces the current contact with the fetched instance that has the same IdLien,
				// so LienContact refers to an object inside the returned list rather than a
				// separate copy. This goes through the setter, so it raises change notifications
				// on the first read of the list.
				if (LienContact != null)
					foreach (var contact in m_LiensContact)
						if (contact.IdLien == LienContact.IdLien)
						{
							LienContact = contact;
							break;
						}

				return m_LiensContact;
			}
		}

		private void Show(CampagneEntry.LotEntry lot)
		{
			// Builds a one-set query restricted by id to this brand and to the given lot. It runs
			// the search and then shows the results in a dialog.
			EnregistrementQuery query = EnregistrementQuery.CreateSingle();
			EnregistrementQuery.QueryParameters parameters = query.Parameters[0];
			parameters.Marque.UseIds = true;
			parameters.Marque.Ids.Add(Marque.EntiteReference.Id);
			parameters.IdLot = lot.IdLot;

			EnregistrementListWithVentilator list = new EnregistrementListWithVentilator(null, query);
			list.Search(query);
			EditDialogViewModel.ExecuteDialogEx("EnregistrementList", list, "Liste des enregistrements");
		}

		public ICommand ShowEnregistrements
		{
			get
			{
				if (m_ShowEnregistrements == null)
					m_ShowEnregistrements = new DelegateCommand<CampagneEntry.LotEntry>(Show, item => item != null && item.Count > 0);

				return m_ShowEnregistrements;
			}
		}

		public void BeginEdit()
		{
			// Values are copied into a new PerMarqueData object, so later edits to the live one do
			// not alter the backup. The contact is kept only as a reference.
			var item = m_CampagneEntry.MarqueData;
			m_BackupMarqueData = new CampagneEntry.PerMarqueData
			{
				DateMailing = item.DateMailing,
				DateRelance = item.DateRelance,
				PasDeIndexation = item.PasDeIndexation,
				PasDeParution = item.PasDeParution,
				PasDeReponse = item.PasDeReponse,
			};
			m_BackupLienContact = LienContact;
		}

		public void CancelEdit()
		{
			// Restores through the property setters so that bindings receive change notifications.
			// It assumes BeginEdit has already filled the backup.
			DateMailing = m_BackupMarqueData.DateMailing;
			DateRelance = m_BackupMarqueData.DateRelance;
			PasDeIndexation = m_BackupMarqueData.PasDeIndexation;
			PasDeParution = m_BackupMarqueData.PasDeParution;
			PasDeReponse = m_BackupMarqueData.PasDeReponse;
			LienContact = m_BackupLienContact;
		}

		public void EndEdit()
		{
			
		}
	}
}
