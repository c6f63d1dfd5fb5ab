/*
 * Extends IdLibelle keyed by a Fournisseur value with six content flags: Couverture, digital
 * copies and XML forms of Argumentaire and TableDesMatieres, and ONIX.
 */
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.Constants;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Systeme
{
	[DataContract]
	public class FournisseurIdLibelle : IdLibelle<Constants.Systeme.Fournisseur>
	{
		[DataMember]
		public bool Couverture { get; set; }
		[DataMember]
		public bool CopieNumeriqueArgumentaire { get; set; }
		[DataMember]
		public bool CopieNumeriqueTableDesMatieres { get; set; }
		[DataMember]
		public bool XmlArgumentaire { get; set; }
		[DataMember]
		public bool XmlTableDesMatieres { get; set; }
		[DataMember]
		public bool ONIX { get; set; }

		/// <summary>
		/// Passes the fournisseur and label to the base; the flags keep their default false.
		/// </summary>
		public FournisseurIdLibelle(Constants.Systeme.Fournisseur fournisseur, string libelle)
			: base(fournisseur, libelle)
		{ }
	}
}
