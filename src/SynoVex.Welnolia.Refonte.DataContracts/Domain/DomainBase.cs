/*
 * Base class for serializable domain objects that carries version, last-update and lock stamps.
 * Their setters are private, so only the internal ServerSetGestion and ServerSetLock, or
 * deserialization, can change them.
 */
using System;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using System.Runtime.Serialization;


namespace SynoVex.Welnolia.Refonte.DataContracts.Domain
{
	/// <summary>
	/// IsReference keeps object identity when serializing, so a shared instance is written once and
	/// cycles do not recurse.
	/// </summary>
	[DataContract(IsReference = true)]
	public class DomainBase
	{
		protected DomainBase()
		{
		}

		[DataMember]
		public int Version { get; private set; }

		[DataMember]
		public DateTime QuandMiseAJour { get; private set; }

		[DataMember]
		public int IdUtilisateurMiseAJour { get; private set; }

		[DataMember]
		public DateTime? QuandLocked { get; private set; }

		[DataMember]
		public int? IdUtilisateurLocked { get; private set; }

		/// <summary>
		/// Does nothing here. Subclasses override it to adjust their own members before an update.
		/// </summary>
		public virtual void PrepareForUpdate()
		{
		}

		/// <summary>
		/// Internal, so only this assembly can move the version and update stamps.
		/// </summary>
		internal void ServerSetGestion(int version, DateTime quandMiseAJour, int idUtilisateurMiseAJour)
		{
			Version = version;
			QuandMiseAJour = quandMiseAJour;
			IdUtilisateurMiseAJour = idUtilisateurMiseAJour;
		}

		internal void ServerSetLock(DateTime quandLocked, int idUtilisateurLocked)
		{
			QuandLocked = quandLocked;
			IdUtilisateurLocked = idUtilisateurLocked;
		}
	}
}
