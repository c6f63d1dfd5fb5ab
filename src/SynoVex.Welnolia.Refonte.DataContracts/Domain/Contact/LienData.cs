using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.MoyenDeLiaison;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Contact
{
	/// <summary>
	/// 
	/// </summary>
	[DataContract]
	public class Lien
	{
		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public Nullable<Int32> IdLien { get; private set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public ICollection<Int16> IdRoleCollection { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public Int16 IdFonction { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public Statut Statut { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public DateTime? ActifDebut { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public DateTime? ActifFin { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public DateTime? AbsentDebut { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public DateTime? AbsentFin { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public string Commentaire { get; set; }

		/// <summary>
		/// Attention : en lecture ceci est null si c'est une adresse héritée.
		/// </summary>
		[DataMember]
		public Adresse Adresse { get; set; }

		/// <summary>
		/// Ceci correspond à l'entité dont provient l'adresse héritée.
		/// (en lecture seulement).
		/// </summary>
		[DataMember]
		public EntiteReferenceLibelle _EntiteAdresseHierarchie { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public IList<Telecoordonnee> TelecoordonneeList { get; set; }

		/// <summary>
		/// Créer un Lien pour la 1ere fois.
		/// </summary>
		internal Lien()
		{
			//On utilise des IDs nullable car l'attribution de l'ID se fera lors de l'appel 
			//de la proc stockée pour être le plus proche de l'ordre de la séquence.
			IdLien = null;
			// A new link starts with function 0, status Actif and an empty comment; roles, dates,
			// address and contact details stay null until set.
			IdFonction = 0;
			Statut = Statut.Actif;
			Commentaire = "";
		}

		/// <summary>
		/// Charger un Lien existant.
		/// </summary>
		/// <param name="idLien"></param>
		internal Lien(int idLien)
		{
			// Loading constructor: only the id is set, and every other member keeps its default,
			// including Statut, which is not forced to Actif here.
			IdLien = idLien;
		}
	}

	/// <summary>
	/// Lien hérité
	/// </summary>
	[DataContract]
	public class LienHeritage
	{
		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public Int32 IdContact { get; private set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public int IdLien { get; private set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public EntiteReference Contactable { get; set; }

		/// <summary>
		/// 
		/// </summary>
		/// <param name="idContact"></param>
		/// <param name="idLien"></param>
		internal LienHeritage(Int32 idContact, int idLien)
		{
			// Both ids are fixed at construction; only the inheriting Contactable can be changed
			// afterwards.
			IdContact = idContact;
			IdLien = idLien;
		}
	}
}
