using System.Drawing;
using System.Linq;

namespace SynoVex.Welnolia.Refonte.UIControls.Barcodes
{
    public class BarcodeEan13Settings
    {
        public int Height { get; set; }
        public float FontSize { get; set; }
        public int BarWidth { get; set; }
    }

    /// <summary>
    /// EAN-13 image: 12 digits (the check digit is added) or 13 with a right check digit, else no
    /// image. The title, when given, is written above the bars and the digits under them.
    /// </summary>
    public class BarcodeEan13
    {
        /// <summary>Left-hand odd-parity (L) patterns; R is their complement, G the reverse of R.</summary>
        private static readonly string[] s_LeftOdd = { "0001101", "0011001", "0010011", "0111101", "0100011", "0110001", "0101111", "0111011", "0110111", "0001011" };

        /// <summary>Parity of the six left digits (G marked), chosen by the first digit.</summary>
        private static readonly string[] s_FirstDigitParity = { "LLLLLL", "LLGLGG", "LLGGLG", "LLGGGL", "LGLLGG", "LGGLLG", "LGGGLL", "LGLGLG", "LGLGGL", "LGGLGL" };

        /// <summary>Quiet zone each side, in modules; the first digit is written in the left one.</summary>
        private const int QuietZone = 9;

        private readonly string m_Code;
        private readonly string m_Title;
        private readonly BarcodeEan13Settings m_Settings;

        public BarcodeEan13(string code, string title, BarcodeEan13Settings settings)
        {
            m_Code = code;
            m_Title = title;
            m_Settings = settings;
        }

        /// <summary>The 13 digits with the right check digit, or null when the code is not an EAN-13.</summary>
        internal static string Complete(string code)
        {
            if (code == null || !code.All(char.IsDigit) || (code.Length != 12 && code.Length != 13))
                return null;
            // Weights 1 and 3 alternate from the left over the first 12 digits.
            var sum = code.Take(12).Select((c, i) => (c - '0') * (i % 2 == 0 ? 1 : 3)).Sum();
            var check = (char)('0' + (10 - sum % 10) % 10);
            if (code.Length == 13 && code[12] != check)
                return null;
            return code.Substring(0, 12) + check;
        }

        /// <summary>The 95 modules ('1' dark) of the 13 digits.</summary>
        internal static string Modules(string digits)
        {
            var parity = s_FirstDigitParity[digits[0] - '0'];
            var modules = "101";
            for (var i = 1; i <= 6; i++)
            {
                var odd = s_LeftOdd[digits[i] - '0'];
                modules += parity[i - 1] == 'L' ? odd : new string(Complement(odd).Reverse().ToArray());
            }
            modules += "01010";
            for (var i = 7; i <= 12; i++)
                modules += Complement(s_LeftOdd[digits[i] - '0']);
            return modules + "101";
        }

        private static string Complement(string pattern)
        {
            return new string(pattern.Select(c => c == '1' ? '0' : '1').ToArray());
        }

        public Image Paint()
        {
            var digits = Complete(m_Code);
            if (digits == null)
                return null;
            var barWidth = m_Settings.BarWidth;
            var modules = Modules(digits);
            using (var font = new Font("Courier", m_Settings.FontSize))
            {
                var textHeight = (int)System.Math.Ceiling(font.GetHeight());
                var top = m_Title == null ? 0 : textHeight;
                var bitmap = new Bitmap((modules.Length + 2 * QuietZone) * barWidth, top + m_Settings.Height + textHeight);
                using (var graphics = Graphics.FromImage(bitmap))
                {
                    graphics.Clear(Color.White);
                    if (m_Title != null)
                        graphics.DrawString(m_Title, font, Brushes.Black, QuietZone * barWidth, 0);
                    for (var i = 0; i < modules.Length; i++)
                        if (modules[i] == '1')
                            graphics.FillRectangle(Brushes.Black, (QuietZone + i) * barWidth, top, barWidth, m_Settings.Height);
                    // First digit left of the bars, then each half under its six digits.
                    var textTop = top + m_Settings.Height;
                    graphics.DrawString(digits.Substring(0, 1), font, Brushes.Black, 0, textTop);
                    graphics.DrawString(digits.Substring(1, 6), font, Brushes.Black, (QuietZone + 3) * barWidth, textTop);
                    graphics.DrawString(digits.Substring(7, 6), font, Brushes.Black, (QuietZone + 50) * barWidth, textTop);
                }
                return bitmap;
            }
        }
    }
}
