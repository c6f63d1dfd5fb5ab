using System.Drawing;
using System.Text;
using SynoVex.Welnolia.Refonte.UIControls.Barcodes;
using Xunit;

namespace SynoVex.Welnolia.Refonte.UIControls.Tests
{
    public class BarcodeEan13Tests
    {
        /// <summary>Dark (1) or light (0) for each of the 95 modules, read across the bars.</summary>
        private static string Modules(Bitmap image, int barWidth)
        {
            var modules = new StringBuilder();
            for (var i = 0; i < 95; i++)
                modules.Append(image.GetPixel((9 + i) * barWidth, 5).R < 128 ? '1' : '0');
            return modules.ToString();
        }

        [Fact]
        public void TwelveDigits_AreDrawnWithTheirCheckDigit_AndAWrongCheckDigitGivesNoImage()
        {
            var settings = new BarcodeEan13Settings { Height = 40, FontSize = 8, BarWidth = 2 };

            // 100000000000 has check digit 9; first digit 1 gives left parities L L G L G G.
            var image = (Bitmap)new BarcodeEan13("100000000000", null, settings).Paint();

            const string l0 = "0001101", g0 = "0100111", r0 = "1110010", r9 = "1110100";
            Assert.Equal("101" + l0 + l0 + g0 + l0 + g0 + g0 + "01010" + r0 + r0 + r0 + r0 + r0 + r9 + "101", Modules(image, 2));
            Assert.Null(new BarcodeEan13("1000000000008", null, settings).Paint());
            Assert.NotNull(new BarcodeEan13("1000000000009", null, settings).Paint());
        }
    }
}
