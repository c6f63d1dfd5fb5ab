/*
 * Wraps a CopieNumériqueTableDesMatièresSignalétique in the shared SignalétiqueBaseModel. The only
 * behaviour it adds is an Error built from the CategorieBlob and EnregistrementLiéList columns
 * through ConcatenatedColumnErrors.
 */
using System.ComponentModel;
using SynoVex.Utility;
using SynoVex.Utility.Extensions;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Contact;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Blob;

namespace SynoVex.Welnolia.Refonte.Models.Blob
{
	public class CopieNumériqueTableDesMatièresSignalétiqueModel : SignalétiqueBaseModel<CopieNumériqueTableDesMatièresSignalétique>
	{
		#region IDataErrorInfo

		/// <summary>
		/// The column list must match names the per-column check understands, because Error only
		/// gathers what that check returns for these two names.
		/// </summary>
		public override string Error
		{
			get
			{
				return this.ConcatenatedColumnErrors("CategorieBlob", "EnregistrementLiéList");
			}
		}

		#endregion IDataErrorInfo

		public CopieNumériqueTableDesMatièresSignalétiqueModel(CopieNumériqueTableDesMatièresSignalétique copieNumériqueTableDesMatièresSignalétique)
			: base(copieNumériqueTableDesMatièresSignalétique)
		{
		}
	}
}
