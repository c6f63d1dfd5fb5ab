/*
 * Wraps a CopieNumériqueArgumentaireSignalétique in the shared SignalétiqueBaseModel. Its Error
 * reports the CategorieBlob and EnregistrementLiéList columns through ConcatenatedColumnErrors,
 * the same pair the other blob signalétique models use.
 */
using System.ComponentModel;
using SynoVex.Utility;
using SynoVex.Utility.Extensions;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Blob;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Contact;

namespace SynoVex.Welnolia.Refonte.Models.Blob
{
	public class CopieNumériqueArgumentaireSignalétiqueModel : SignalétiqueBaseModel<CopieNumériqueArgumentaireSignalétique>
	{
		#region IDataErrorInfo

		/// <summary>
		/// Any column not named in this call never shows up in the object-level error, whatever the
		/// per-column checks return.
		/// </summary>
		public override string Error
		{
			get
			{
				return this.ConcatenatedColumnErrors("CategorieBlob", "EnregistrementLiéList");
			}
		}

		#endregion IDataErrorInfo

		public CopieNumériqueArgumentaireSignalétiqueModel(CopieNumériqueArgumentaireSignalétique copieNumériqueArgumentaireSignalétique)
			: base(copieNumériqueArgumentaireSignalétique)
		{
		}
	}
}
