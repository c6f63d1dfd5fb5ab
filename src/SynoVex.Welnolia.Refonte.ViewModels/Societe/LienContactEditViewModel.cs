/*
 * Edits one contact link in place: every property reads and writes the wrapped Lien directly.
 * BeginEdit snapshots the link's fields, CancelEdit writes the snapshot back and rebuilds the role
 * selector, and EndEdit has nothing to do because edits are already on the link. Role choices come
 * from the shared contact role list, and changes to them are forwarded as IdRoleSet changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Contact;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Societe
{
	public class LienContactEditViewModel : ViewModelBase, IDataErrorInfo, IEditableObject
	{
		#region private members
		/// <summary>
		/// Snapshot fields filled by BeginEdit. Until BeginEdit runs they hold default values
		/// (null, 0, null), which CancelEdit would write to the link.
		/// </summary>
		private ICollection<short> m_IdRoleCollectionBackup;
		private short m_IdFonctionBackup;
		private Statut m_StatutBackup;
		private DateTime? m_ActifDebutBackup;
		private DateTime? m_ActifFinBackup;
		private DateTime? m_AbsentDebutBackup;
		private DateTime? m_AbsentFinBackup;
		private string m_CommentaireBackup;

		private readonly Lien m_ContactLien;
		private CheckedIdCollectionViewModelShort m_IdRoleSet;
		#endregion

		#region public members
		public CheckedIdCollectionViewModelShort IdRoleSet
		{
			get
			{
				return m_IdRoleSet;
			}
			// Unhooks the old selector before hooking the new one, so a replaced selector stops
			// raising IdRoleSet changes for this view model.
			private set
			{
				if (m_IdRoleSet != null)
				{
					m_IdRoleSet.PropertyChanged -= IdRoleSet_PropertyChanged;
				}

				m_IdRoleSet = value;
				if (m_IdRoleSet != null)
				{
					m_IdRoleSet.PropertyChanged += IdRoleSet_PropertyChanged;
				}
				OnPropertyChanged("IdRoleSet");
			}
		}

		/// <summary>
		/// Each field property below follows the same pattern: get and set go straight to the Lien,
		/// and setting an equal value raises no notification.
		/// </summary>
		public short IdFonction
		{
			get
			{
				return m_ContactLien.IdFonction;
			}
			set
			{
				if (value != m_ContactLien.IdFonction)
				{
					m_ContactLien.IdFonction = value;
					OnPropertyChanged("IdFonction");
				}
			}
		}

		public IList<IdLibelle<short>> FonctionList { get; private set; }

		public Statut Statut
		{
			get
			{
				return m_ContactLien.Statut;
			}
			set
			{
				if (value != m_ContactLien.Statut)
				{
					m_ContactLien.Statut = value;
					OnPropertyChanged("Statut");
				}
			}
		}

		public IList<IdLibelle<Statut>> StatutList { get; private set; }

		public DateTime? ActifDebut
		{
			get
			{
				return m_ContactLien.ActifDebut;
			}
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
			get
			{
				return m_ContactLien.ActifFin;
			}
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
			get
			{
				return m_ContactLien.AbsentDebut;
			}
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
			get
			{
				return m_ContactLien.AbsentFin;
			}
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
			get
			{
				return m_ContactLien.Commentaire;
			}
			set
			{
				if (value != m_ContactLien.Commentaire)
				{
					m_ContactLien.Commentaire = value;
					OnPropertyChanged("Commentaire");
				}
			}
		}
		#endregion

		#region IDataErrorInfo Members

		public string Error
		{
			get
			{
				return null;
			}
		}

		public string this[string columnName]
		{
			get
			{
				return null;
			}
		}
		#endregion

		#region IEditableObject Members

		public void BeginEdit()
		{
			// ToList copies the roles, so later changes to the live collection do not reach the
			// backup.
			m_IdRoleCollectionBackup = m_ContactLien.IdRoleCollection.ToList();
			m_IdFonctionBackup = m_ContactLien.IdFonction;
			m_StatutBackup = m_ContactLien.Statut;
			m_ActifDebutBackup = m_ContactLien.ActifDebut;
			m_ActifFinBackup = m_ContactLien.ActifFin;
			m_AbsentDebutBackup = m_ContactLien.AbsentDebut;
			m_AbsentFinBackup = m_ContactLien.AbsentFin;
			m_CommentaireBackup = m_ContactLien.Commentaire;
		}

		/// <summary>
		/// Writes to the Lien directly, then raises property-change notifications and binds
		/// IdRoleSet to the restored collection.
		/// </summary>
		public void CancelEdit()
		{
			// The role collection object is replaced rather than updated, which is why
			// BindIdRoleSet must run again: the old selector was built on the previous collection.
			m_ContactLien.IdRoleCollection = m_IdRoleCollectionBackup;
			m_ContactLien.IdFonction = m_IdFonctionBackup;
			m_ContactLien.Statut = m_StatutBackup;
			m_ContactLien.ActifDebut = m_ActifDebutBackup;
			m_ContactLien.ActifFin = m_ActifFinBackup;
			m_ContactLien.AbsentDebut = m_AbsentDebutBackup;
			m_ContactLien.AbsentFin = m_AbsentFinBackup;
			m_ContactLien.Commentaire = m_CommentaireBackup;

			BindIdRoleSet();
			OnPropertyChanged("IdFonction");
			OnPropertyChanged("Statut");
			OnPropertyChanged("ActifDebut");
			OnPropertyChanged("ActifFin");
			OnPropertyChanged("AbsentDebut");
			OnPropertyChanged("AbsentFin");
			OnPropertyChanged("Commentaire");
		}

		/// <summary>
		/// Nothing to commit, because the setters already wrote into the Lien; the snapshot is
		/// simply left in place.
		/// </summary>
		public void EndEdit()
		{ }
		#endregion

		#region constructor
		public LienContactEditViewModel(Lien lienContact)
		{
			m_ContactLien = lienContact;

			var instanceData = InstanceData.Instance;

			// BindIdRoleSet reads m_ContactLien, so the link must be stored before this call.
			BindIdRoleSet();
			FonctionList = instanceData.Contact.FonctionList;
			StatutList = instanceData.Global.StatutData.List;
		}
		#endregion

		/// <summary>
		/// Binds the role choices to the link's current role collection; role id 0 is excluded
		/// from the choices.
		/// </summary>
		private void BindIdRoleSet()
		{
			var roleList = InstanceData.Instance.Contact.RoleList.Where(cr => cr.Id != 0).ToList();
			// A new selector is created on each call and assigned through the IdRoleSet setter,
			// which moves the event handler to it.
			IdRoleSet = new CheckedIdCollectionViewModelShort(m_ContactLien.IdRoleCollection, roleList, true)
			{
				MaxContentLibelles = Int32.MaxValue
			};
		}

		/// <summary>
		/// Relays IdCollection changes as an IdRoleSet change so bindings on IdRoleSet re-read the
		/// checked roles. Other property changes of the selector are ignored.
		/// </summary>
		private void IdRoleSet_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "IdCollection")
			{
				OnPropertyChanged("IdRoleSet");
			}
		}

	}
}
