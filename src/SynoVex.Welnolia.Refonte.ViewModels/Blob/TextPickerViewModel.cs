/*
 * Abstract picker, marked obsolete, whose only code passes false and true to the
 * BlobPickerViewModel constructor.
 */
using System;

using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Blob;
using SynoVex.Welnolia.Refonte.Search.Blob;
using SynoVex.Utility.WCF;

namespace SynoVex.Welnolia.Refonte.ViewModels.Blob
{
	[Obsolete("No longer used")]
	public abstract class TextPickerViewModel : BlobPickerViewModel
	{
		#region MÉTHODES
		#region CONSTRUCTION
		public TextPickerViewModel()
			: base(false, true)
		{
		}
		#endregion
		#endregion

	}
}
