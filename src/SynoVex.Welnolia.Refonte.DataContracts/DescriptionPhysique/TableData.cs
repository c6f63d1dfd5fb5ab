/*
 * Bundles the physical-description reference lists into one data contract. It covers categories,
 * families, covers, binding, packaging, file formats, platforms and units, each held as id/label,
 * id/code/label or singular/plural entries. There is no constructor, so any list its producer does
 * not assign stays null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.DescriptionPhysique
{
    [DataContract]
	public class TableData
	{
		[DataMember]
		public IList<Categorie> CategorieList { get; set; }
		[DataMember]
		public IList<IdCodeLibelle<byte>> FamilleList { get; set; }
		[DataMember]
		public IList<IdLibelle<byte>> TypeCouvertureList { get; set; }
		[DataMember]
		public IList<IdLibelle<byte>> TypeMaterielCouvertureList { get; set; }
		[DataMember]
		public IList<IdLibelle<byte>> AssemblageList { get; set; }
		[DataMember]
		public IList<IdCodeLibelle<byte>> IllustrationList { get; set; }
		[DataMember]
		public IList<IdCodeLibelle<byte>> ReliureList { get; set; }
		[DataMember]
		public IList<IdLibelle<byte>> PelliculageList { get; set; }
		[DataMember]
		public IList<IdLibelle<byte>> FormatCommercialList { get; set; }
		[DataMember]
		public IList<IdLibelle<byte>> PapierBlocInterieurList { get; set; }
		[DataMember]
		public IList<IdLibelle<byte>> PackagingList { get; set; }
		/// <summary>
		/// Unlike its neighbours, PackagingDescripteur holds bare byte ids rather than labelled
		/// entries.
		/// </summary>
		[DataMember]
		public ICollection<byte> PackagingDescripteur { get; set; }
		/// <summary>
		/// FormatFichierList, LiseuseList, PlateformeMaterielleList and SystemeExploitationList key
		/// on short ids. The other lists key on byte, so their ids are limited to 0–255.
		/// </summary>
		[DataMember]
		public IList<IdLibelle<short>> FormatFichierList { get; set; }
		[DataMember]
		public IList<IdLibelle<short>> LiseuseList { get; set; }
		[DataMember]
		public IList<IdLibelle<byte>> ProtectionList { get; set; }
		[DataMember]
		public IList<IdLibelle<byte>> UtilisationList { get; set; }
		[DataMember]
		public IList<IdLibelle<byte>> LimitationList { get; set; }
		/// <summary>
		/// With no explicit Name on the DataMember, the serialized member name keeps the accented é
		/// of the property name.
		/// </summary>
		[DataMember]
		public IList<IdCodeLibelleSingulierPluriel<byte>> UnitéLimitationList { get; set; }
		[DataMember]
		public IList<IdLibelle<short>> PlateformeMaterielleList { get; set; }
		[DataMember]
		public IList<IdLibelle<byte>> SupportPhysiqueList { get; set; }
		[DataMember]
		public IList<IdLibelle<short>> SystemeExploitationList { get; set; }
		[DataMember]
		public IList<IdLibelle<byte>> SonCouleurList { get; set; }
		[DataMember]
		public IList<IdLibelle<byte>> CaracteristiqueList { get; set; }
		/// <summary>
		/// Although ReliureCalculee has no List suffix, it is also a list, whose entries carry an
		/// abbreviation.
		/// </summary>
		[DataMember]
		public IList<IdCodeLibelleAbbrev<byte>> ReliureCalculee { get; set; }
		[DataMember]
		public IList<IdCodeLibelleSingulierPluriel<byte>> UniteList { get; set; }
	}
}
