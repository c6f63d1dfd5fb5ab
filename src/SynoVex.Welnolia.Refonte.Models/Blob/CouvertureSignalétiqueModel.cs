/*
 * Wraps a CouvertureSignalétique in the shared SignalétiqueBaseModel, adding nothing but an Error
 * that combines the CategorieBlob and EnregistrementLiéList column checks through
 * ConcatenatedColumnErrors.
 */
using System.ComponentModel;
using SynoVex.Utility;
using SynoVex.Utility.Extensions;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Blob;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Contact;

namespace SynoVex.Welnolia.Refonte.Models.Blob
{
	public class CouvertureSignalétiqueModel : SignalétiqueBaseModel<CouvertureSignalétique>
	{
		#region IDataErrorInfo

		/// <summary>
		/// Same two columns as the other blob signalétique models. Only the listed names contribute
		/// to the object-level error.
		/// </summary>
		public override string Error
		{
			get
			{
				return this.ConcatenatedColumnErrors("CategorieBlob", "EnregistrementLiéList");
			}
		}

		#endregion IDataErrorInfo

		public CouvertureSignalétiqueModel(CouvertureSignalétique couvertureSignalétique)
			: base(couvertureSignalétique)
		{
		}
	}
}
