/*
 * Reads an encoded image from a byte array with System.Drawing and reports the first frame's size
 * and resolution, the page frame count, and the MIME type and description of the installed decoder
 * whose format GUID matches. It then selects each page frame in turn to check that every one can
 * be read. The messages from frames that fail are collected and, once the stream and image are
 * disposed, thrown together as one Exception joined with "; ".
 */
namespace SynoVex.Utility
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.IO;
	using System.Windows.Media.Imaging;

	public static class ImageTools
	{
		public class SimpleBitmapCodecInfo
		{
			public string MimeTypes { get; set; }
			public string FormatDescription { get; set; }
		}

		public class ImageProperties
		{
			public SimpleBitmapCodecInfo CodecInfo { get; set; }
			public int FrameCount { get; set; }
			public int Width { get; set; }
			public int Height { get; set; }
			public double DpiX { get; set; }
			public double DpiY { get; set; }
		}

		public static ImageProperties GetImageProperties(byte[] bytes)
		{
			var res = new ImageProperties();
			var exs = (List<string>)null;
			using (var ms = new MemoryStream(bytes))
			{
				// Image data is not validated on load; the per-frame loop below does the checking
				// instead.
				using (var image = System.Drawing.Image.FromStream(ms, false, validateImageData: false))
				{
					FrameDimension fd = FrameDimension.Page;
					int frames = image.GetFrameCount(fd);
					res.FrameCount = frames;
					// Frame 0 is selected so that the size and resolution read next belong to the
					// first frame.
					image.SelectActiveFrame(fd, 0);
					res.Width = image.Width;
					res.Height = image.Height;
					res.DpiX = image.HorizontalResolution;
					res.DpiY = image.VerticalResolution;
					ImageFormat imageFormat = image.RawFormat;
					var codecs = ImageCodecInfo.GetImageDecoders();
					ImageCodecInfo decoder = null;
					foreach (var codec in codecs)
					{
						if (codec.FormatID == imageFormat.Guid)
						{
							decoder = codec;
							break;
						}
					}
					// If no installed decoder matches the format GUID, CodecInfo stays null.
					if (decoder != null)
					{
						res.CodecInfo = new SimpleBitmapCodecInfo() { MimeTypes = decoder.MimeType, FormatDescription = decoder.FormatDescription };
					}
					// Decode each frame to make sure there are no errors
					for (int iFrame = 0; iFrame < frames; iFrame++)
					{
						try
						{
							image.SelectActiveFrame(fd, iFrame);
							int currWidth = image.Width;
							int currHeight = image.Height;
						}
						catch (Exception ex)
						{
							if (exs == null)
							{
								exs = new List<string>();
							}
							if (frames > 1)
							{
								// Frame numbers are 1-based, e.g. "Frame 2/3: message" for the
								// second of three.
								exs.Add("Frame " + (iFrame + 1) + "/" + frames + ": " + ex.Message);
							}
							else
							{
								exs.Add(ex.Message);
							}
						}
					}
				}
			}
			if (exs != null)
			{
				throw new Exception(string.Join("; ", exs.ToArray()));
			}
			return res;
		}




		const BitmapCreateOptions s_BitmapCreateOptions = BitmapCreateOptions.PreservePixelFormat | BitmapCreateOptions.DelayCreation | BitmapCreateOptions.IgnoreImageCache;
		const BitmapCacheOption s_BitmapCacheOption = BitmapCacheOption.None;


	}
}
