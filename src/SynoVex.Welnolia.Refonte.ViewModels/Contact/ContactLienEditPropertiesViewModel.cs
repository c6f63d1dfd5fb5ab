/*
 * Edits one contact link's roles, fonction, statut, dates and comment directly on its
 * ContactLienModel, with the choice lists taken from InstanceData. As an IEditableObject,
 * BeginEdit snapshots the eight editable values and CancelEdit writes them back. EndEdit does
 * nothing because the changes are already in the model. Validation is delegated to the model's
 * Error.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.Models.Contact;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility;
using SynoVex.Welnolia.Refonte.Constants.Global;
using System.Linq;

namespace SynoVex.Welnolia.Refonte.ViewModels.Contact
{
	public class ContactLienEditPropertiesViewModel : Utility.ViewModels.ViewModelBase, IDataErrorInfo,
		IEditableObject
	{
		/// <summary>
		/// Snapshot filled by BeginEdit. CancelEdit needs a BeginEdit first, as the role backup is
		/// null until then.
		/// </summary>
		private ICollection<short> m_IdRoleCollectionBackup;
		private short m_IdFonctionBackup;
		private Constants.Global.Statut m_StatutBackup;
		private DateTime? m_ActifDebutBackup;
		private DateTime? m_ActifFinBackup;
		private DateTime? m_AbsentDebutBackup;
		private DateTime? m_AbsentFinBackup;
		private string m_CommentaireBackup;

		public CheckedIdCollectionViewModelShort IdRoleCollection { get; private set; }
		public IList<IdLibelle<short>> FonctionList { get; private set; }
		public IList<IdLibelle<Constants.Global.Statut>> StatutList { get; private set; }

		public string Error
		{
			get { return ContactLienModel.Error; }
		}

		/// <summary>
		/// Every column gets the same text, the model's whole Error, so no column-specific message
		/// is produced.
		/// </summary>
		public string this[string columnName]
		{
			get { return ContactLienModel.Error; }
		}

		public void BeginEdit()
		{
			// ToList copies the ids, so role changes made during the edit don't alter the backup.
			m_IdRoleCollectionBackup = ContactLienModel.IdRoleCollection.ToList();
			m_IdFonctionBackup = ContactLienModel.IdFonction;
			m_StatutBackup = ContactLienModel.Statut;
			m_ActifDebutBackup = ContactLienModel.ActifDebut;
			m_ActifFinBackup = ContactLienModel.ActifFin;
			m_AbsentDebutBackup = ContactLienModel.AbsentDebut;
			m_AbsentFinBackup = ContactLienModel.AbsentFin;
			m_CommentaireBackup = ContactLienModel.Commentaire;
		}

		public void CancelEdit()
		{
			m_IdRoleCollectionBackup.AssignTo(ContactLienModel.IdRoleCollection);
			ContactLienModel.IdFonction = m_IdFonctionBackup;
			ContactLienModel.Statut = m_StatutBackup;
			ContactLienModel.ActifDebut = m_ActifDebutBackup;
			ContactLienModel.ActifFin = m_ActifFinBackup;
			ContactLienModel.AbsentDebut = m_AbsentDebutBackup;
			ContactLienModel.AbsentFin = m_AbsentFinBackup;
			ContactLienModel.Commentaire = m_CommentaireBackup;
		}

		public void EndEdit()
		{
		}

		public ContactLienModel ContactLienModel { get; private set; }

		public ContactLienEditPropertiesViewModel(ContactLienModel lienContactModel)
		{
			ContactLienModel = lienContactModel;

			var instanceData = InstanceData.Instance;

			//On ne sélectionne pas la fonction non renseigné, elle dev pss être affichée dans la liste prendre "Contact utilisateur ou Inconnu"
			var roleList = instanceData.Contact.RoleList.Where(cr => cr.Id != 0).ToList();

			// The checked collection is given the model's own IdRoleCollection and only the roles
			// whose Id is not 0.
			IdRoleCollection = new CheckedIdCollectionViewModelShort(ContactLienModel.IdRoleCollection, roleList)
			{ 
				MaxContentLibelles = int.MaxValue
			};

			FonctionList = instanceData.Contact.FonctionList;
			StatutList = instanceData.Global.StatutData.List;
		}
	}
}
