/*
 * Wraps an ArgumentaireSignalétique in the shared SignalétiqueBaseModel. Its object-level Error is
 * built by passing the CategorieBlob and EnregistrementLiéList column names to
 * ConcatenatedColumnErrors.
 */
using System.ComponentModel;
using SynoVex.Utility;
using SynoVex.Utility.Extensions;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Blob;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Contact;
using SynoVex.Welnolia.Refonte.Constants;

namespace SynoVex.Welnolia.Refonte.Models.Blob
{
	public class ArgumentaireSignalétiqueModel : SignalétiqueBaseModel<ArgumentaireSignalétique>
	{
		#region IDataErrorInfo

		/// <summary>
		/// Only these two columns feed the object-level error. Adding a column check elsewhere does
		/// not reach Error unless its name is listed here.
		/// </summary>
		public override string Error
		{
			get
			{
				return this.ConcatenatedColumnErrors("CategorieBlob", "EnregistrementLiéList");
			}
		}

		#endregion IDataErrorInfo

		public ArgumentaireSignalétiqueModel(ArgumentaireSignalétique argumentaireSignalétique)
			: base(argumentaireSignalétique)
		{
		}
	}
}
