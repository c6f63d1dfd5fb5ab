namespace SynoVex.Utility {

    /// <summary>
    /// Utility methods for doing binary coded decimals.
    /// </summary>
    public static class BCD {

        /// <summary>
        /// Converts 0-9999 to a BCD representation.
        /// </summary>
        public static int Convert0To9999ToBCD(int i) {
            int ii = i / 10; // removes last digit
            int iii = ii / 10; // removes last digit
            int iiii = iii / 10; // removes last digit
            // Each carry of ten gains 6 per nibble place. E.g. 1234 + 6·123 + 96·12 + 1536·1 =
            // 4660 = 0x1234. Inputs outside 0-9999 give no valid BCD.
            return i + 6 * ii + 6 * 16 * iii + 6 * 16 * 16 * iiii;
        }

        /// <summary>
        /// Converts from BCD representation to 0-9999.
        /// </summary>
        public static int Convert0To9999FromBCD(int i) {
            int ii = i >> 4; // removes last digit
            int iii = ii >> 4; // removes last digit
            int iiii = iii >> 4; // removes last digit
            // Reverse of the above, e.g. 0x1234 = 4660: 4660 − 6·291 − 60·18 − 600·1 = 1234.
            return i - 6 * ii - 6 * 10 * iii - 6 * 100 * iiii;
        }
    }
}
