/*
 * Describes a day entry with an id, a label and a Coche flag; Clone builds a fresh JourBdd that
 * copies those three values.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.SuiviProduction
{
	[DataContract]
	public class JourBdd
	{
		[DataMember]
		public int Id { get; set; }

		[DataMember]
		public string Libelle { get; set; }

		// Propriétés utiles pour la configuration de Jour ferié/Repos hebdo
		[DataMember]
		public virtual bool Coche { get; set; }

		public virtual JourBdd Clone()
		{
			return new JourBdd()
		   {
			Id = this.Id,
			Libelle = this.Libelle,
			Coche = this.Coche
		   };
		}
	}
}
