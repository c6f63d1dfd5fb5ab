/*
 * Generic base for editing signalétique records that are images. It always builds an
 * ImageBlobModel from the record's image id and supplier and formats the pixel size for display.
 * Because that model always exists, the paged image viewer is always offered to the extra window.
 */
using System.Globalization;

using SynoVex.Welnolia.Refonte.Models.Blob;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Blob;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Blob;
using SynoVex.Welnolia.Refonte.Constants.Blob;
using SynoVex.Welnolia.Refonte.Shared;

namespace SynoVex.Welnolia.Refonte.ViewModels.Blob
{
	#region ImageSignalétiqueEditViewModel

	public class ImageSignalétiqueEditViewModel<TModel, TData> : SignalétiqueBaseEditViewModel<TModel, TData>
		where TModel : SignalétiqueBaseModel<TData>
		where TData : ImageSignalétique
	{
		/// <summary>
		/// Always created in the constructor, so it is never null here.
		/// </summary>
		protected readonly ImageBlobModel m_ImageBlobModel;

		public string Dimensions
		{
			get;
			private set;
		}

		public ImageSignalétiqueEditViewModel(TModel model, TypeBlob typeBlob)
			: base(model, typeBlob)
		{
			m_ImageBlobModel = new ImageBlobModel(model.Data.IdImage, model.Data._Fournisseur, ImageBlobLoader.DefaultImageBlobLoader);

			// French number formatting with no decimals and grouped thousands, so a width of 2480
			// and a height of 3508 read as "2 480 x 3 508".
			Dimensions = string.Format(FrenchCulture.CultureInfo, "{0:N0} x {1:N0}", model.Data._Width, model.Data._Height);

			// Called after m_ImageBlobModel is set, since the queued window update reads it.
			SynchronizeExtraWindowIf();
		}

		protected override bool HasContentForExtraWindow()
		{
			// True because the image model always exists, even if its bytes are not loaded yet.
			return true;
		}

		protected override object GetContentForExtraWindow()
		{
			return new PaginatingImageBlobViewModel(m_ImageBlobModel);
		}
	}

	#endregion // ImageSignalétiqueEditViewModel
}
