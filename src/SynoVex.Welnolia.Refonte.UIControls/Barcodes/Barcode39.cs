/*
 * Renders a Code 39 bitmap. BarCode39Settings holds the bar widths, height, margins and font size.
 * Barcode39.Paint sizes a white bitmap from those settings, has SynoVex.Utility.Barcode draw the
 * bars in the band below TopMargin, and centres the code text under them when DrawText is set. The
 * caller owns the returned Image.
 */
using System;
using System.Drawing;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.UIControls.Barcodes
{
    public class BarCode39Settings
    {
        public int Height { get; set; }
        public int BarCodeToTextGapHeight { get; set; }
        public float FontSize { get; set; }
        public int NarrowWidth { get; set; }
        /// <summary>
        /// Used only to size the bitmap; the drawer is given NarrowWidth cast to Barcode.Weight.
        /// </summary>
        public int WideWidth { get; set; }
        public bool DrawText { get; set; }
        public int TopMargin { get; set; }
        public int BottomMargin { get; set; }
    }

    /// <summary>
    /// Code 39 image drawn by SynoVex.Utility.Barcode (start and stop characters added), with the
    /// code written under the bars when DrawText is set.
    /// </summary>
    public class Barcode39
    {
        private readonly string m_Code;
        private readonly BarCode39Settings m_Settings;

        public Barcode39(string code, BarCode39Settings settings)
        {
            m_Code = code;
            m_Settings = settings;
        }

        public Image Paint()
        {
            var settings = m_Settings;
            // Each character has 3 wide and 6 narrow elements, with a narrow gap between characters.
            var characters = m_Code.Length + 2;
            // For code "ABC" with WideWidth 3 and NarrowWidth 1: characters = 5, so the width is 5
            // × (9 + 6) + 4 × 1 = 79 pixels.
            var width = characters * (3 * settings.WideWidth + 6 * settings.NarrowWidth) + (characters - 1) * settings.NarrowWidth;
            using (var font = new Font("Courier", settings.FontSize))
            using (var barcode = new Barcode { CodeAlign = Barcode.Align.Left, CodeWeight = (Barcode.Weight)settings.NarrowWidth, ShowFooter = false })
            {
                // The text band is the gap plus the rounded-up font height, and it is 0 when no
                // text is drawn.
                var textHeight = settings.DrawText ? settings.BarCodeToTextGapHeight + (int)Math.Ceiling(font.GetHeight()) : 0;
                var bitmap = new Bitmap(width, settings.TopMargin + settings.Height + textHeight + settings.BottomMargin);
                using (var graphics = Graphics.FromImage(bitmap))
                {
                    graphics.Clear(Color.White);
                    barcode.Draw(graphics, m_Code, new Point(0, settings.TopMargin), new Size(width, settings.Height));
                    if (settings.DrawText)
                    {
                        var textWidth = graphics.MeasureString(m_Code, font).Width;
                        // The text is centred horizontally and drawn at TopMargin + Height + gap,
                        // just under the bars.
                        graphics.DrawString(m_Code, font, Brushes.Black, (width - textWidth) / 2, settings.TopMargin + settings.Height + settings.BarCodeToTextGapHeight);
                    }
                }
                return bitmap;
            }
        }
    }
}
