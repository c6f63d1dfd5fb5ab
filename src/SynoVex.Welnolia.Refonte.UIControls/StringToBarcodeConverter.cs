/*
 * Turns a bound string into a barcode image. The converter parameter picks Code 39 without text
 * ("39"), Code 39 with text ("39T") or EAN-13 ("EAN13"), and any other parameter yields null. The
 * drawn System.Drawing image is then converted to a BitmapImage. Conversion works in one direction
 * only.
 */
using SynoVex.Welnolia.Refonte.UIControls.Barcodes;
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Data;

namespace SynoVex.Welnolia.Refonte.UIControls
{
	[ValueConversion(typeof(string), typeof(System.Windows.Media.Imaging.BitmapImage))]
	public class StringToBarcodeConverter : IValueConverter
	{
		#region Implementation of IValueConverter

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null)
				return null;

			string barcodeNumber = value.ToString();
			// A converter parameter is required, because a null one throws here.
			string barcodeType = parameter.ToString();

			Image img = null;

			if (barcodeType == "39" || barcodeType == "39T")
			{
				BarCode39Settings barCode39Settings = new BarCode39Settings
				{
					Height = 30,
					BarCodeToTextGapHeight = 4,
					FontSize = 8,
					NarrowWidth = 1,
					WideWidth = 3,
					DrawText = (barcodeType == "39T"),
					BottomMargin = 0,
					TopMargin = 0
				};
				Barcode39 barcode39 = new Barcode39(barcodeNumber, barCode39Settings);
				img = barcode39.Paint();
			}
			else if (barcodeType == "EAN13")
			{
				BarcodeEan13Settings barcodeEan13Settings = new BarcodeEan13Settings
				{
					Height = 40,
					FontSize = 8,
					BarWidth = 1
				};
				BarcodeEan13 barcodeEan13 = new BarcodeEan13(barcodeNumber, null, barcodeEan13Settings);
				img = barcodeEan13.Paint();
			}

			// Null here means either the parameter matched none of the known types or Paint
			// returned null.
			if (img == null)
				return null;
			return img.GetMediaImage();
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
		#endregion
	}
}
