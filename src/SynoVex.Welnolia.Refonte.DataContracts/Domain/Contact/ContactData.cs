using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.DataContracts.Data;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Contact
{
	/// <summary>
	/// 
	/// </summary>
	[DataContract]
	public class ContactLienContact
	{
		/// <summary>
		/// 
		/// </summary>
		public ContactLienContact(){
			//On utilise des IDs nullable car l'attribution de l'ID se fera lors de l'appel 
			//de la proc stockée pour être le plus proche de l'ordre de la séquence.
			IdContact = null;
			// Civility and link type start at 0 rather than a chosen value; the caller sets them
			// before the contact is sent for creation.
			IdCivilite = 0;
			// First and last name start as empty strings, not null, so a new contact serializes
			// with text fields present.
			Prenom = "";
			Nom = "";
			IdTypeLienContact = 0;
		}

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public Nullable<Int32> IdContact { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public byte IdCivilite { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public string Prenom { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public string Nom { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public Int16 IdTypeLienContact { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public Boolean IsReverse { get; set; }
	}

	/// <summary>
	/// 
	/// </summary>
	[DataContract]
	public class ContactLienAndContactableCollection : DomainBase
	{
		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public int IdContact { get; private set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public ICollection<LienWithContactable> ContactableLienCollection { get; set; }

		/// <summary>
		/// 
		/// </summary>
		/// <param name="idContact"></param>
		internal ContactLienAndContactableCollection(int idContact)
		{
			// The contact id can be set only here, internally; clients receive it as read-only,
			// with a private setter, and cannot retarget the collection.
			IdContact = idContact;
		}
	}

	/// <summary>
	/// 
	/// </summary>
	[DataContract]
	public class LienWithContact
	{
		/// <summary>
		/// 
		/// </summary>
		public LienWithContact()
		{
			// A client-built link starts with a new Lien whose IdLien is null, so the server
			// treats it as a link to create.
			Lien = new Lien();
		}

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public Nullable<Int32> IdContact { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public byte IdCivilite { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public string Prenom { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public string Nom { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public Lien Lien { get; private set; }

		/// <summary>
		/// 
		/// </summary>
		/// <param name="idContact"></param>
		/// <param name="lien"></param>
		internal LienWithContact(Int32 idContact, Lien lien)
		{
			// Server-side constructor for an existing link: the contact id is always set, and the
			// Lien passed in is kept by reference, not copied.
			IdContact = idContact;
			Lien = lien;
		}
	}


	/// <summary>
	/// 
	/// </summary>
	[DataContract]
	public class LienWithContactable
	{
		/// <summary>
		/// 
		/// </summary>
		public LienWithContactable()
		{
			// As in LienWithContact, a client-built instance always carries a fresh Lien with no
			// id, never a null one.
			Lien = new Lien();
		}

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public EntiteReferenceLibelle Contactable { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public Lien Lien { get; private set; }

		/// <summary>
		/// 
		/// </summary>
		/// <param name="contactable"></param>
		/// <param name="lien"></param>
		internal LienWithContactable(EntiteReferenceLibelle contactable, Lien lien)
		{
			// Contactable is settable afterwards, but Lien can only be replaced through this
			// internal constructor.
			Contactable = contactable;
			Lien = lien;
		}
	}

	/// <summary>
	/// 
	/// </summary>
	[DataContract]
	public class ContactLienContactCollection : DomainBase
	{
		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public int IdContact { get; private set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public ICollection<ContactLienContact> LienContactCollection { get; set; }

		/// <summary>
		/// 
		/// </summary>
		/// <param name="idContact"></param>
		internal ContactLienContactCollection(int idContact)
		{
			// The owning contact is fixed at construction; only the collection of links can be
			// replaced by the client.
			IdContact = idContact;
		}
	}

	/// <summary>
	/// 
	/// </summary>
	[DataContract]
	public class ContactMerge : DomainBase
	{
		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public int ThisIdContact { get; private set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public int OtherIdContact { get; private set; }

		/// <summary>
		/// Sera retourné pour pouvoir supprimer l'autre contact.
		/// </summary>
		[DataMember]
		public int OtherVersion { get; private set; }

		/// <summary>
		/// Sera retourné pour pouvoir supprimer l'autre contact.
		/// </summary>
		[DataMember]
		public DateTime OtherQuandMiseAJour { get; private set; }

		/// <summary>
		/// Sera retourné pour pouvoir supprimer l'autre contact.
		/// </summary>
		[DataMember]
		public int OtherIdUtilisateurMiseAJour { get; private set; }

		/// <summary>
		/// 
		/// </summary>
		/// <param name="version"></param>
		/// <param name="miseAJourQuand"></param>
		/// <param name="miseAJourQui"></param>
		internal void ServerSetOtherGestion(int version, DateTime miseAJourQuand, int miseAJourQui)
		{
			// Server-only step after a merge: the version, update date and updating user of the
			// other contact are copied here so the caller can then delete that contact with
			// matching concurrency data.
			OtherVersion = version;
			OtherQuandMiseAJour = miseAJourQuand;
			OtherIdUtilisateurMiseAJour = miseAJourQui;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="thisIdContact"></param>
		/// <param name="otherIdContact"></param>
		internal ContactMerge(int thisIdContact, int otherIdContact)
		{
			// The contact kept is ThisIdContact and the one absorbed is OtherIdContact; swapping
			// the two arguments reverses the merge.
			ThisIdContact = thisIdContact;
			OtherIdContact = otherIdContact;
		}
	}

	/// <summary>
	/// 
	/// </summary>
	[DataContract]
	public class ContactSignaletique : DomainBase
	{
		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public int IdContact { get; private set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public byte IdCivilite { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public string Prenom { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public string Nom { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public string Commentaire { get; set; }

		/// <summary>
		/// 
		/// </summary>
		/// <param name="idContact"></param>
		internal ContactSignaletique(int idContact)
		{
			// Identity is fixed at construction; civility, names and comment stay editable.
			IdContact = idContact;
		}
	}

	/// <summary>
	/// 
	/// </summary>
	[DataContract]
	public class LienPropreList : DomainBase
	{
		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public EntiteReference Contactable { get; private set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public IList<LienWithContact> LienWithContactList { get; private set; }

		/// <summary>
		/// 
		/// </summary>
		/// <param name="contactable"></param>
		/// <param name="lienWithContactList"></param>
		internal LienPropreList(EntiteReference contactable, IList<LienWithContact> lienWithContactList)
		{
			// The list is stored by reference, so later changes to the caller's list show through
			// this object.
			Contactable = contactable;
			LienWithContactList = lienWithContactList;
		}
	}
}
