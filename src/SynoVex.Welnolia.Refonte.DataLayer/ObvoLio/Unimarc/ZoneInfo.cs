/*
 * Pairs a one-character name with a string value, fixed at construction and exposed read-only.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.ObvoLio.Unimarc
{
    /// <summary>
    /// As a struct, default(ZoneInfo) has name '\0' and a null value.
    /// </summary>
    public struct ZoneInfo
    {
        private readonly char m_Name;
        private readonly string m_Value;

        public ZoneInfo(char name, string value)
        {
            m_Name = name;
            m_Value = value;
        }

        public char Name
        {
            get { return m_Name; }
        }

        public string Value
        {
            get { return m_Value; }
        }
    }
}
