/*
 * Lazily loaded item for one stored image. Its id is the key that ImageBlobLoader fetches, and the
 * loaded bytes become a WPF BitmapDecoder exposed as the item's Content. It also keeps the image's
 * supplier so viewers can recognise scanner images.
 */
using System.IO;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Blob;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Blob
{
	#region ImagesBlobModel

	public class ImageBlobModel : LazyLoadItemModel<int, byte[], BitmapDecoder>
	{
		public int IdImage
		{
			get;
			private set;
		}

		public Fournisseur Fournisseur
		{
			get;
			private set;
		}

		public ImageBlobModel(int idImage, Fournisseur fournisseur, ImageBlobLoader imageBlobLoader)
			: base(idImage, imageBlobLoader)
		{
			IdImage = idImage;
			Fournisseur = fournisseur;
		}

		/// <summary>
		/// Takes the id and supplier from the CouvertureData, whose members are read before the
		/// body runs.
		/// </summary>
		public ImageBlobModel(CouvertureData image, ImageBlobLoader imageBlobLoader)
			: this(image.Id, image.Fournisseur, imageBlobLoader)
		{
		}

		/// <summary>
		/// Null bytes give a null Content, which viewers treat as nothing to show. Otherwise the
		/// array is wrapped in a read-only MemoryStream, and DelayCreation postpones decoding the
		/// frames until they are used.
		/// </summary>
		protected override BitmapDecoder ConvertLoad(byte[] load)
		{
			if (load == null)
			{
				return null;
			}
			return BitmapDecoder.Create(new MemoryStream(load, writable: false), BitmapCreateOptions.DelayCreation, BitmapCacheOption.Default);
		}
	}

	#endregion // ImagesBlobModel
}
