using SynoVex.Welnolia.Refonte.Constants.Systeme;
using System;
using System.Runtime.Serialization;
using System.Xml.Linq;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX
{
	/// <summary>
	/// Classe indiquant les informations d'un fichier ONIX lu
	/// </summary>
	[DataContract]
	public class ONIXFichierInfo
	{
		/// <summary>
		/// SenderIdentifier du header
		/// </summary>
		[DataMember]
		public string SenderIdentifier { get; set; }

		/// <summary>
		/// Id du distributeur (null si ce n'est pas encore le cas)
		/// </summary>
		[DataMember]
		public int? IdDistributeur { get; set; }

		/// <summary>
		/// Header ONIX du document
		/// </summary>
		[DataMember]
		public XElement ONIX { get; set; }

		/// <summary>
		/// SenderName du header
		/// </summary>
		[DataMember]
		public string SenderName { get; set; }

		/// <summary>
		/// ContactName du header
		/// </summary>
		[DataMember]
		public string ContactName { get; set; }

		/// <summary>
		/// EmailAddress du header
		/// </summary>
		[DataMember]
		public string EmailAddress { get; set; }

		/// <summary>
		/// SentDateTime du header
		/// </summary>
		[DataMember]
		public DateTime? SentDateTime { get; set; }

		/// <summary>
		/// Erreur lors de la lecture du document ONIX
		/// </summary>
		[DataMember]
		public string Error { get; set; }
	}
}
