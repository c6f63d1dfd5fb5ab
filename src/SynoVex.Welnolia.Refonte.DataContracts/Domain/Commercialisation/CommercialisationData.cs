using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.DataContracts.Data;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Commercialisation
{
	/// <summary>
	/// 
	/// </summary>
	[DataContract]
	public class LienWithC14eCollection
	{
		/// <summary>
		/// 
		/// </summary>
		/// <param name="lien"></param>
		public LienWithC14eCollection(Lien lien)
		{
			// This type has no parameterless constructor, so the link must be supplied at
			// creation; C14eCollection and _HeritageExceptions start null.
			Lien = lien;
		}

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public ICollection<EntiteReferenceLibelle> C14eCollection { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public Lien Lien { get; private set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public IDictionary<EntiteReference, string> _HeritageExceptions { get; set; }
	}

	/// <summary>
	/// 
	/// </summary>
	[DataContract]
	public class LienWithC15n
	{
		/// <summary>
		/// 
		/// </summary>
		public LienWithC15n()
		{
			// A client-built instance always gets a new commercialisation link with a null id and
			// type 1.
			Lien = new Lien();
		}

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public EntiteReferenceLibelle C15n { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public Lien Lien { get; private set; }

		/// <summary>
		/// 
		/// </summary>
		/// <param name="c15n"></param>
		/// <param name="lien"></param>
		internal LienWithC15n(EntiteReferenceLibelle c15n, Lien lien)
		{
			// Server-side constructor for an existing pairing; the Lien passed in is kept as is.
			C15n = c15n;
			Lien = lien;
		}
	}

	/// <summary>
	/// Lien Commercialisation.
	/// </summary>
	[DataContract]
	public class Lien : DomainBase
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
		public byte IdType { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public  ICollection<Int16> IdReseauDeVenteInclure { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public ICollection<Int16> IdReseauDeVenteExclure { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public ICollection<Int32> IdLocaliteInclure { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public ICollection<Int32> IdLocaliteExclure { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public ICollection<Int16> IdProduitInclure { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public ICollection<Int16> IdProduitExclure { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public ICollection<Int16> IdSpecialiteInclure { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public ICollection<Int16> IdSpecialiteExclure { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public string IngresCible { get; set; }

		/// <summary>
		/// Charger un Lien existant.
		/// </summary>
		/// <param name="idLien"></param>
		internal Lien(int idLien)
		{
			// Loading constructor: the id is set, and IdType and every include or exclude
			// collection stay at their defaults, so type is 0 here, not 1.
			IdLien = idLien;
		}

		/// <summary>
		/// Créer un Lien pour la 1ere fois.
		/// </summary>
		public Lien()
		{
			//On utilise des IDs nullable car l'attribution de l'ID se fera lors de l'appel 
			//de la proc stockée pour être le plus proche de l'ordre de la séquence.
			IdLien = null;
			// A new commercialisation link defaults to type 1; every include and exclude
			// collection stays null until filled.
			IdType = 1;
		}
	}

	/// <summary>
	/// 
	/// </summary>
	[DataContract]
	public class C15nDepartementCommercial : DomainBase
	{
		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public int IdActeurJuridique { get; private set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public ICollection<LienWithC14eCollection> LienWithC14eCollection { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public string CnufDistributeur { get; set; }

		/// <summary>
		/// 
		/// </summary>
		/// <param name="idActeurJuridique"></param>
		internal C15nDepartementCommercial(int idActeurJuridique)
		{
			// The legal actor id is fixed here; the links and the distributor code can be set
			// afterwards.
			IdActeurJuridique = idActeurJuridique;
		}
	}

	/// <summary>
	/// 
	/// </summary>
	[DataContract]
	public class C15nLienHeritage
	{
		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public EntiteReferenceLibelle C15n { get; private set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public int IdLienHierarchie { get; private set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public ICollection<EntiteReference> Inclure { get; set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public ICollection<EntiteReference> Exclure { get; set; }

		/// <summary>
		/// 
		/// </summary>
		/// <param name="c15n"></param>
		/// <param name="idLienHierarchie"></param>
		internal C15nLienHeritage(EntiteReferenceLibelle c15n, int idLienHierarchie)
		{
			// The c15n and the hierarchy link are fixed at construction; only Inclure and Exclure
			// can change.
			C15n = c15n;
			IdLienHierarchie = idLienHierarchie;
		}

	}

	/// <summary>
	/// 
	/// </summary>
	[DataContract]
	public class C14eLienPropreList : DomainBase
	{
		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public EntiteReference Commercialisable { get; private set; }

		/// <summary>
		/// 
		/// </summary>
		[DataMember]
		public IList<LienWithC15n> LienWithC15nList { get; set; }

		/// <summary>
		/// 
		/// </summary>
		/// <param name="commercialisable"></param>
		/// <param name="lienWithC15nList"></param>
		internal C14eLienPropreList(EntiteReference commercialisable, IList<LienWithC15n> lienWithC15nList)
		{
			// The list is kept by reference and, unlike LienPropreList, can also be replaced later
			// through its public setter.
			Commercialisable = commercialisable;
			LienWithC15nList = lienWithC15nList;
		}
	}
}
