/*
 * Management record for one referenced entity. It pairs a fixed EntiteReference with a settable
 * Etat and Statut, and inherits version and lock stamps from DomainBase.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.Constants.Global;


namespace SynoVex.Welnolia.Refonte.DataContracts.Domain
{
	[DataContract]
	public class EntiteGestion : DomainBase
	{
		[DataMember]
		public EntiteReference EntiteReference { get; private set; }

		[DataMember]
		public Etat Etat { get; set; }

		[DataMember]
		public Statut Statut { get; set; }

		/// <summary>
		/// The constructor is private, so the reference is given once here and cannot be changed
		/// afterwards.
		/// </summary>
		public static EntiteGestion ServerCreate(EntiteReference entiteReference)
		{
			return new EntiteGestion(entiteReference);
		}

		private EntiteGestion(EntiteReference entiteReference)
		{
			EntiteReference = entiteReference;
		}
	}
}
