/*
 * Wraps one Lien for editing. Scalar fields write straight through to the Lien. Roles, the address
 * and the telecoordonnées are held as an observable copy or as child models built by ModelFactory.
 * Those copies reach the Lien only when GetData runs, so the returned Lien is current only after
 * that call; ContactContactableLienModel calls it for its child. AdresseDe is read once from the
 * Lien and never written back.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Contact;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.MoyenDeLiaison;
using SynoVex.Welnolia.Refonte.Models.MoyenDeLiaison;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.Constants.Global;

namespace SynoVex.Welnolia.Refonte.Models.Contact
{
	public class ContactLienModel : ObservableObject
	{
		#region Fields

		/// <summary>
		/// The wrapped Lien; GetData returns this same instance after writing the held copies into
		/// it.
		/// </summary>
		private Lien m_ContactLien;
		private EntiteReferenceLibelle m_AdresseDe;
		private AdresseModel m_AdresseModel;

		#endregion Fields

		/// <summary>
		/// Read-only: the link identity comes from the stored Lien and cannot be edited through
		/// this model.
		/// </summary>
		public int? IdLien
		{
			get { return m_ContactLien.IdLien; }
		}

		/// <summary>
		/// A separate copy of the Lien's role Ids. Additions and removals stay here until GetData
		/// hands them back.
		/// </summary>
		public ObservableCollection<short> IdRoleCollection { get; private set; }

		public short IdFonction
		{
			get { return m_ContactLien.IdFonction; }
			set
			{
				if (value != m_ContactLien.IdFonction)
				{
					m_ContactLien.IdFonction = value;
					OnPropertyChanged("IdFonction");
				}
			}
		}

		public Statut Statut
		{
			get { return m_ContactLien.Statut; }
			set
			{
				if (value != m_ContactLien.Statut)
				{
					m_ContactLien.Statut = value;
					OnPropertyChanged("Statut");
				}
			}
		}

		public DateTime? ActifDebut
		{
			get { return m_ContactLien.ActifDebut; }
			set
			{
				if (value != m_ContactLien.ActifDebut)
				{
					m_ContactLien.ActifDebut = value;
					OnPropertyChanged("ActifDebut");
				}
			}
		}

		public DateTime? ActifFin
		{
			get { return m_ContactLien.ActifFin; }
			set
			{
				if (value != m_ContactLien.ActifFin)
				{
					m_ContactLien.ActifFin = value;
					OnPropertyChanged("ActifFin");
				}
			}
		}

		public DateTime? AbsentDebut
		{
			get { return m_ContactLien.AbsentDebut; }
			set
			{
				if (value != m_ContactLien.AbsentDebut)
				{
					m_ContactLien.AbsentDebut = value;
					OnPropertyChanged("AbsentDebut");
				}
			}
		}

		public DateTime? AbsentFin
		{
			get { return m_ContactLien.AbsentFin; }
			set
			{
				if (value != m_ContactLien.AbsentFin)
				{
					m_ContactLien.AbsentFin = value;
					OnPropertyChanged("AbsentFin");
				}
			}
		}

		public string Commentaire
		{
			get { return m_ContactLien.Commentaire; }
			set
			{
				if (value != m_ContactLien.Commentaire)
				{
					m_ContactLien.Commentaire = value;
					OnPropertyChanged("Commentaire");
				}
			}
		}

		public AdresseModel AdresseModel
		{
			get { return m_AdresseModel; }
			set
			{
				if (value != m_AdresseModel)
				{
					m_AdresseModel = value;
					OnPropertyChanged("AdresseModel");
				}
			}
		}

		/// <summary>
		/// Held in its own field; setting it leaves the Lien untouched.
		/// </summary>
		public EntiteReferenceLibelle AdresseDe
		{
			get { return m_AdresseDe; }
			set
			{
				if (value != m_AdresseDe)
				{
					m_AdresseDe = value;
					OnPropertyChanged("AdresseDe");
				}
			}
		}

		public ObservableCollection<TelecoordonneeModel> TelecoordonneeModelList { get; private set; }

		#region IDataErrorInfo

		public string Error
		{
			get { return null; }
		}

		public string this[string columnName]
		{
			get { return null; }
		}

		#endregion IDataErrorInfo

		#region Business Logic

		public Lien GetData()
		{
			IdRoleCollection.AssignTo(m_ContactLien.IdRoleCollection);

			// A null AdresseModel, for example after the setter clears it, writes a null Adresse
			// instead of dereferencing the model.
			m_ContactLien.Adresse = m_AdresseModel == null ? null : m_AdresseModel.GetData();

			// The Select is deferred, so each telecoordonnée model's GetData runs while AssignTo
			// consumes the sequence.
			TelecoordonneeModelList
				.Select(tcm => tcm.GetData())
				.AssignTo(m_ContactLien.TelecoordonneeList);

			return m_ContactLien;
		}

		#endregion Business Logic
		internal ContactLienModel(Lien contactLien, ModelFactory modelFactory)
		{
			// Rejected up front because every property and GetData dereference m_ContactLien.
			if (contactLien == null)
			{
				throw new ArgumentNullException("contactLien");
			}

			m_ContactLien = contactLien;
			// Copies the Ids into a new collection, so the Lien's own collection is not changed
			// until GetData.
			IdRoleCollection = new ObservableCollection<short>(contactLien.IdRoleCollection);
			m_AdresseDe = m_ContactLien._EntiteAdresseHierarchie;
			// GetData copes with a null AdresseModel, so a missing address is allowed to stay null
			// here.
			m_AdresseModel = modelFactory.GetModel(m_ContactLien.Adresse);

			var telecoordonneeCollection = m_ContactLien.TelecoordonneeList.Select(tc => modelFactory.GetModel(tc));
			TelecoordonneeModelList = new ObservableCollection<TelecoordonneeModel>(telecoordonneeCollection);
		}
	}
}
