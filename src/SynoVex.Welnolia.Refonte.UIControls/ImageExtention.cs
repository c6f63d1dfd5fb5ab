/*
 * Converts a System.Drawing image into a WPF BitmapImage by encoding it as PNG into a memory
 * stream and then decoding that stream.
 */
using System.Drawing;
using System.Windows.Media.Imaging;

namespace SynoVex.Welnolia.Refonte.UIControls
{
    public static class ImageExtention
    {
        public static BitmapImage GetMediaImage(this Image img)
        {
            var pngStream = new System.IO.MemoryStream();
            img.Save(pngStream, System.Drawing.Imaging.ImageFormat.Png);
            // Save leaves the stream position at the end, so the position is rewound to let the
            // decoder read from the start.
            pngStream.Position = 0;

            BitmapImage image = new BitmapImage();
            image.BeginInit();
            image.StreamSource = pngStream;
            image.CreateOptions = BitmapCreateOptions.PreservePixelFormat;
            image.EndInit();
            return image;
        }
    }
}
