/*
 * Category reference entry for physical description: an IdCodeLibelle<short> extended with a
 * family id, an ISBD label and an indexable flag.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.DescriptionPhysique
{
	[DataContract]
	public class Categorie : IdCodeLibelle<short>
	{

		/// <summary>
		/// Because the setters are private, only this constructor and deserialization can fill the
		/// extra members.
		/// </summary>
		public Categorie(short id, byte idFamille, string code, string libelle, string libelleISBD, bool indexable)
			: base(id, code, libelle)
		{
			IdFamille = idFamille;
			LibelleISBD = libelleISBD;
			Indexable = indexable;
		}

		[DataMember]
		public byte IdFamille { get; private set; }

		[DataMember]
		public string LibelleISBD { get; private set; }

		[DataMember]
		public bool Indexable { get; private set; }

	}
}
