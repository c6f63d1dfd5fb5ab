/*
 * Fetches image bytes for batches of image ids from the recording service, acting as the batch
 * loader behind lazily loaded image items. Two shared instances differ only in the imagette flag,
 * and both pass a total size limit of 2000000 to the service.
 */
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.WCF;

namespace SynoVex.Welnolia.Refonte.ViewModels.Blob
{
	#region ImageBlobLoader

	public class ImageBlobLoader : LazyLoadItemGroupingLoader<int, byte[]>
	{
		private bool m_Imagette;
		/// <summary>
		/// Passed unchanged to GetImageListBytes as its size limit.
		/// </summary>
		private int m_StopAfterTotalSize;

		public static ImageBlobLoader DefaultImageBlobLoader = new ImageBlobLoader( /* m_Imagette = */ false, /* m_StopAfterTotalSize = */ 2000000);
		public static ImageBlobLoader DefaultImagetteBlobLoader = new ImageBlobLoader( /* m_Imagette = */ true, /* m_StopAfterTotalSize = */ 2000000);

		public ImageBlobLoader(bool imagette, int stopAfterTotalSize)
		{
			m_Imagette = imagette;
			m_StopAfterTotalSize = stopAfterTotalSize;
		}

		/// <summary>
		/// Opens a new service proxy for each batch and disposes it when the using block ends,
		/// returning the service's map from image id to bytes.
		/// </summary>
		protected override IDictionary<int, byte[]> LoadValues(IList<int> idImageList)
		{
			using (ServiceHolder<IEnregistrementService> enregistrementService = ServiceFactory.CreateService<IEnregistrementService>())
			{
				return enregistrementService.Proxy.GetImageListBytes(idImageList, m_Imagette, m_StopAfterTotalSize);
			}
		}
	}

	#endregion // ImageBlobLoader
}
