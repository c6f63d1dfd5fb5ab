/*
 * Draws Code 39 barcodes with GDI+. Draw turns the text into a string of narrow ('0') and wide
 * ('1') elements. It wraps the text in '*' start and stop characters and puts a one-element gap
 * between characters. It then paints an optional header, the bars as alternating black and white
 * rectangles, and an optional footer showing the text. GenerateImage makes a white bitmap,
 * subtracts the header and footer heights from the bar height, and calls Draw. The instance owns
 * its two fonts and disposes them when they are replaced or when the barcode is disposed.
 */
namespace SynoVex.Utility
{

    using System;
    using System.Drawing;
    using System.Drawing.Imaging;

    /// <summary>
    /// Utility class for drawing Code 39 barcodes.
    /// </summary>
    public sealed class Barcode : IDisposable {

        #region encoding

        /// <summary>
        /// Each character's position in this string is its index into Coded39Char, so the two must
        /// stay in the same order and have the same length.
        /// </summary>
        private const string Alphabet39 = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%*";

        /// <summary>
        /// Code 39 column sequences (wide == '1') for each alphabet character.
        /// </summary>
        private static readonly string[] Coded39Char = new string[] {
            "000110100", // '0'
            "100100001", // '1'
            "001100001", // '2'
            "101100000", // '3'
            "000110001", // '4'
            "100110000", // '5'
            "001110000", // '6'
            "000100101", // '7'
            "100100100", // '8'
            "001100100", // '9'
            "100001001", // 'A'
            "001001001", // 'B'
            "101001000", // 'C'
            "000011001", // 'D'
            "100011000", // 'E'
            "001011000", // 'F'
            "000001101", // 'G'
            "100001100", // 'H'
            "001001100", // 'I'
            "000011100", // 'J'
            "100000011", // 'K'
            "001000011", // 'L'
            "101000010", // 'M'
            "000010011", // 'N'
            "100010010", // 'O'
            "001010010", // 'P'
            "000000111", // 'Q'
            "100000110", // 'R'
            "001000110", // 'S'
            "000010110", // 'T'
            "110000001", // 'U'
            "011000001", // 'V'
            "111000000", // 'W'
            "010010001", // 'X'
            "110010000", // 'Y'
            "011010000", // 'Z'
            "010000101", // '-'
            "110000100", // '.'
            "011000100", // ' '
            "010101000", // '$'
            "010100010", // '/'
            "010001010", // '+'
            "000101010", // '%'
            "010010100"  // '*'
        };

        /// <summary>
        /// Added to the sequence for each character.
        /// </summary>
        private const string InterCharacterGap = "0";

        #endregion

        /// <summary>
        /// Determines code position within the graphics container.
        /// </summary>
        public enum Align { Left, Center, Right }

        /// <summary>
        /// Determines bar thickness.
        /// </summary>
        public enum Weight { Small = 1, Medium = 2, Large = 3 }

        /// <summary>
        /// A wide element is three times the weight in pixels. For example, with Medium weight a
        /// narrow element is 2 px and a wide one is 6 px.
        /// </summary>
        private const double WideToNarrowRatio = 3.0;
        private Align m_Align = Align.Center;
        private Weight m_Weight = Weight.Small;
        private string m_Header = null;
        /// <summary>
        /// These default fonts are owned by this instance and released in Dispose.
        /// </summary>
        private Font m_HeaderFont = new Font("Courier", 18);
        private Font m_FooterFont = new Font("Courier", 8);
        private bool m_ShowFooter = true;

        public string Header {
            get { return m_Header; }
            set { m_Header = value; }
        }

        public bool ShowFooter {
            get { return m_ShowFooter; }
            set { m_ShowFooter = value; }
        }

        public Align CodeAlign {
            get { return m_Align; }
            set { m_Align = value; }
        }
        public Weight CodeWeight {
            get { return m_Weight; }
            set { m_Weight = value; }
        }
        public Font HeaderFont {
            set {
                // Assigning a font hands ownership to the barcode. The previous font is disposed
                // here, and the new one is disposed on the next assignment or in Dispose.
                if (m_HeaderFont != null) { m_HeaderFont.Dispose(); }
                m_HeaderFont = value;
            }
        }
        public Font FooterFont {
            set {
                if (m_FooterFont != null) { m_FooterFont.Dispose(); }
                m_FooterFont = value;
            }
        }

        public void Draw(Graphics graphics, string code, Point topLeft, Size size) {
            if (graphics == null) {
                throw new ArgumentNullException("graphics");
            }
            if (code == null) {
                throw new ArgumentNullException("code");
            }
            // Start character.
            string sequence = Coded39Char[Alphabet39.IndexOf('*')];
            // Prepare each character of the supplied code.
            foreach (char c in code) {
                // '*' is rejected because it is reserved for start and stop. Characters outside
                // the alphabet, including lowercase letters, also throw.
                int i = Alphabet39.IndexOf(c);
                if (i == -1 || c == '*') {
                    throw new ArgumentException("Invalid bar code text", "code");
                } else {
                    // The sequence always holds at least the start character here, so a gap is
                    // always added before each character.
                    if (sequence.Length > 0) {
                        sequence += InterCharacterGap; // inter-character gap
                    }
                    sequence += Coded39Char[i];
                }
            }
            // End character.
            if (sequence.Length > 0) {
                sequence += InterCharacterGap;
            }
            sequence += Coded39Char[Alphabet39.IndexOf('*')];
            // measure header and footer
            SizeF headerSize = Header == null ? SizeF.Empty : graphics.MeasureString(Header, m_HeaderFont);
            // left positions the bars, leftCode the header and leftCodeText the footer text.
            int left, leftCode, leftCodeText;
            if (m_Align == Align.Left) {
                left = topLeft.X;
                leftCode = topLeft.X;
                leftCodeText = topLeft.X;
            } else {
                // Sums the pixel width of the whole sequence. For example, "AB" gives start, A, B
                // and stop (4 × 9 elements) plus 3 gaps, which is 39 elements. Code 39 gives each
                // character 3 wide elements, so that is 12 wide and 27 narrow, or 12×3 + 27 = 63
                // px at Small weight.
                SizeF codeSize = graphics.MeasureString(code, m_FooterFont);
                int width = 0;
                foreach (char c in sequence) {
                    if (c == '1') { // wide
                        width += (int)(WideToNarrowRatio * (int)m_Weight);
                    } else { // narrow
                        width += (int)m_Weight;
                    }
                }
                if (m_Align == Align.Center) {
                    // Centered positions are computed from size.Width alone. Right alignment
                    // subtracts topLeft.X as a right margin.
                    left = (size.Width - width) / 2;
                    leftCode = (size.Width - (int)headerSize.Width) / 2;
                    leftCodeText = (size.Width - (int)codeSize.Width) / 2;
                } else {
                    left = size.Width - width - topLeft.X;
                    leftCode = size.Width - (int)headerSize.Width - topLeft.X;
                    leftCodeText = size.Width - (int)codeSize.Width - topLeft.X;
                }

            }

            int top;
            if (Header != null) {
                // The header takes its measured height above the bars, which start directly below
                // it.
                top = (int)headerSize.Height + topLeft.Y;
                graphics.DrawString(m_Header, m_HeaderFont, Brushes.Black, leftCode, topLeft.Y);
            } else {
                top = topLeft.Y;
            }
            // draw
            bool dark = true; // first a dark bar, alternating with light ones
            // Each character has nine elements that start and end on a bar. This means the single
            // gap element always falls on a white space and each character begins dark.
            foreach (char c in sequence) {
                int width;
                if (c == '1') { // wide
                    width = (int)(WideToNarrowRatio * (int)m_Weight);
                } else { // narrow
                    width = (int)m_Weight;
                }
                graphics.FillRectangle(dark ? Brushes.Black : Brushes.White, left, top, width, size.Height);
                left += width;
                dark = !dark;
            }
            // The footer text is drawn directly under the bars, at the full bar height.
            top += size.Height;
            if (m_ShowFooter) {
                graphics.DrawString(code, m_FooterFont, Brushes.Black, leftCodeText, top);
            }
        }

        /// <summary>
        /// Creates a bitmap of the given size and draws the barcode on a white background.
        /// </summary>
        public Bitmap GenerateImage(Size size, string code) {
            // The caller owns the returned bitmap. It is disposed here only if drawing fails.
            Bitmap bitmap = new Bitmap(size.Width, size.Height, PixelFormat.Format24bppRgb);
            // draw
            try {
                using (Graphics graphics = System.Drawing.Graphics.FromImage(bitmap)) {
                    graphics.FillRectangle(Brushes.White, 0, 0, size.Width, size.Height);
                    // Bars take the height left after the header and footer, so both fit in the bitmap.
                    int barHeight = size.Height;
                    if (m_Header != null) {
                        // A header leaves less room for the bars. For example, a 100 px image with
                        // a 27 px header leaves 73 px before the footer is subtracted.
                        barHeight -= (int)graphics.MeasureString(m_Header, m_HeaderFont).Height;
                    }
                    if (m_ShowFooter && code != null) {
                        // The code != null check only avoids measuring a null string, because Draw
                        // still throws ArgumentNullException for it.
                        barHeight -= (int)Math.Ceiling(graphics.MeasureString(code, m_FooterFont).Height);
                    }
                    // A negative remainder is clamped to 0, so a too-small image gets zero-height
                    // bars instead of a negative size.
                    Draw(graphics, code, Point.Empty, new Size(size.Width, Math.Max(0, barHeight)));
                } // graphics
            } catch (Exception) {
                bitmap.Dispose();
                throw;
            }
            return bitmap;
        }

        #region IDisposable Members

        /// <summary>
        /// The fonts are disposed without being cleared, so the instance should not draw again
        /// after Dispose.
        /// </summary>
        public void Dispose() {
            if (m_HeaderFont != null) { m_HeaderFont.Dispose(); }
            if (m_FooterFont != null) { m_FooterFont.Dispose(); }
        }

        #endregion
    }
}
