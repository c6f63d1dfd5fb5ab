/*
 * Reads records in the UNIMARC exchange format, one at a time, from a byte stream and gives access
 * to their fields. Next reads the 24-byte label and takes the record length and the data offset
 * from it. It then reads the rest of the record into m_Buffer, checks the separators and indexes
 * the directory into m_TagInfo as tag → field positions. The accessors and ToUnimarcText read only
 * from that buffer and index, so Next must return true before any of them is used. Each call to
 * Next replaces both the buffer and the index.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace SynoVex.Welnolia.Refonte.DataLayer.ObvoLio.Unimarc
{
    public class Reader
    {
        /// <summary>
        /// Public line width for callers; the parameterless ToUnimarcText passes int.MaxValue
        /// rather than this value.
        /// </summary>
        public const int DefaultLineLength = 80;

        #region unimarc record strucutre

        /// <summary>
        /// The label holds the record length in bytes 0–4 and the data offset in bytes 12–16, both
        /// as ASCII decimal digits.
        /// </summary>
        private const int RecordLabelLength = 24;

        /// <summary>
        /// IS2 also ends the directory, which Next checks at dataOffset - 1, and it is the last
        /// byte of every field counted in its directory length.
        /// </summary>
        private const byte IS2 = 0x1E; // Information Separator 2 : séparateur de champ
        private const byte IS1 = 0x1F; // Information Separator 1 : séparateur de sous-zone
        private const byte IS3 = 0x1D; // Information Separator 3 : séparateur de record
        #endregion

        private readonly Stream m_Stream;
        /// <summary>
        /// Maps each tag to its fields in directory order, so a repeated tag gets several entries;
        /// Next clears it first.
        /// </summary>
        private readonly IDictionary<int, IList<TagInfo>> m_TagInfo = new Dictionary<int, IList<TagInfo>>();
        private System.Text.Encoding m_Encoding;
        /// <summary>
        /// Holds the whole current record, label included, so directory positions index straight
        /// into it.
        /// </summary>
        private byte[] m_Buffer;
        /// <summary>
        /// Reset to 0 at the start of every Next, so it stays 0 after end of stream even though
        /// m_Buffer keeps the previous record.
        /// </summary>
        private int m_RecordLength;

        public Reader(Stream stream, Encoding encoding)
        {
            m_Stream = stream;
            m_Encoding = encoding;
        }

        public Reader(Stream stream)
            : this(stream, System.Text.Encoding.GetEncoding("UTF-8"))
        {
        }

        /// <summary>
        /// Always throws; the bool return type is never reached.
        /// </summary>
        private bool ThrowException(string format, params object[] args)
        {
            throw new InvalidDataException(string.Format(format, args));
        }

        /// <summary>
        /// Parses count ASCII digits as a decimal number, e.g. bytes "00512" give 512; any other
        /// byte, a space included, throws.
        /// </summary>
        private int ToNumber(byte[] buffer, int index, int count)
        {
            int result = 0;
            while (count-- > 0)
            {
                byte b = buffer[index++];
                if (b >= 0x30 && b <= 0x39)
                {
                    result = result * 10 + (b - 0x30);
                }
                else
                {
                    ThrowException("Only digits expected in {0}-digit number", count);
                }
            }
            return result;
        }

        /// <summary>
        /// A directory entry is 12 bytes: a 3-digit tag, a 4-digit length and a 5-digit offset from
        /// dataOffset. For example, entry "200" "0045" "00123" with dataOffset 300 gives position
        /// 423 and length 45, and byte 467 must be IS2. The length counts the trailing separator,
        /// which is why readers subtract 1. directoryEntry is advanced past the entry so the caller
        /// can loop.
        /// </summary>
        [DebuggerStepThrough()]
        private TagInfo GetTagInfo(int dataOffset, ref int directoryEntry, out int tag)
        {
            tag = ToNumber(m_Buffer, directoryEntry, 3);
            int length = ToNumber(m_Buffer, directoryEntry + 3, 4);
            int offset = ToNumber(m_Buffer, directoryEntry + 3 + 4, 5);
            if (length <= 0)
            {
                ThrowException("Record tag {0:D3} has invalid length {0}", tag, length);
            }
            if (offset < 0 || offset >= m_RecordLength - dataOffset)
            {
                ThrowException("Record tag {0:D3} has invalid position {0}", tag, offset);
            }
            // A field must end before the last byte, which Next reserves for IS3.
            if (offset + dataOffset + length >= m_RecordLength)
            {
                ThrowException("Record tag {0:D3} has invalid position {1}/length {2}", tag, offset, length);
            }
            if (m_Buffer[offset + dataOffset + length - 1] != IS2)
            {
                ThrowException("Expected field separator in record tag {0:D3}", tag);
            }
            directoryEntry += 12;
            return new TagInfo(offset + dataOffset, length);
        }

        /// <summary>
        /// Reads until count bytes are in or the stream ends, as one Read may return fewer bytes.
        /// </summary>
        private int ReadFully(byte[] buffer, int offset, int count)
        {
            int bytesRead = 0;
            int chunk;
            // Stops early only when Read returns 0, so a short result means the stream ended.
            while (bytesRead < count && (chunk = m_Stream.Read(buffer, offset + bytesRead, count - bytesRead)) > 0)
            {
                bytesRead += chunk;
            }
            return bytesRead;
        }

        /// <summary>
        /// Returns false only when the stream ends exactly at a record boundary; a partial label or
        /// body throws InvalidDataException.
        /// </summary>
        [DebuggerStepThrough()]
        public bool Next()
        {
            // Cleared before reading so that a failed or final call leaves no entries from the
            // previous record.
            m_TagInfo.Clear();
            m_RecordLength = 0;

            byte[] header = new byte[RecordLabelLength];
            int bytesRead = ReadFully(header, 0, RecordLabelLength);
            if (bytesRead == 0) return false;
            if (bytesRead != RecordLabelLength)
            {
                ThrowException("Expected {0} bytes but could only read {1}", RecordLabelLength, bytesRead);
            }
            int dataOffset = ToNumber(header, 12, 5);
            m_RecordLength = ToNumber(header, 0, 5);
            if (m_RecordLength <= RecordLabelLength)
            {
                ThrowException("Record length must be greater than {0} but is {1}", RecordLabelLength, m_RecordLength);
            }
            if (dataOffset < RecordLabelLength)
            {
                ThrowException("Data offset must be greater than {0} but is {1}", RecordLabelLength, dataOffset);
            }
            if (dataOffset >= m_RecordLength)
            {
                ThrowException("Data offset must be less than record length {0} but is {1}", m_RecordLength, dataOffset);
            }
            // The label is copied in so that buffer indexes match the record offsets used by the
            // directory.
            m_Buffer = new byte[m_RecordLength];
            Buffer.BlockCopy(header, 0, m_Buffer, 0, RecordLabelLength);
            bytesRead = ReadFully(m_Buffer, RecordLabelLength, m_RecordLength - RecordLabelLength);
            if (bytesRead != m_RecordLength - RecordLabelLength)
            {
                ThrowException("Expected {0}-byte record, but could only read {1}", m_RecordLength - RecordLabelLength, bytesRead);
            }
            if (m_Buffer[dataOffset - 1] != IS2)
            {
                ThrowException("Expected field separator in directory");
            }
            if (m_Buffer[m_RecordLength - 1] != IS3)
            {
                ThrowException("Expected record separator");
            }
            // The directory runs from byte 24 up to its terminator at dataOffset - 1. For example,
            // dataOffset 61 gives (61 - 24 - 1) / 12 = 3 entries.
            if ((dataOffset - RecordLabelLength - 1) % 12 != 0)
            {
                ThrowException("Directory not a multiple of the entry size");
            }
            int expectedTagInfoCount = (dataOffset - RecordLabelLength - 1) / 12;
            int tagInfoCount = 0;
            // The loop stops on the IS2 byte where an entry would start. If an entry begins with
            // IS2 the loop ends early, and the count check below rejects the record.
            for (int k = RecordLabelLength; m_Buffer[k] != IS2; )
            {
                int tag;
                TagInfo tagInfo = GetTagInfo(dataOffset, ref k, out tag);
                IList<TagInfo> tagInfoList;
                if (!m_TagInfo.TryGetValue(tag, out tagInfoList))
                {
                    m_TagInfo.Add(tag, tagInfoList = new List<TagInfo>());
                }
                tagInfoList.Add(tagInfo);
                ++tagInfoCount;
            }
            if (tagInfoCount != expectedTagInfoCount)
            {
                ThrowException("Expected {0} directory entries, but found {1}", expectedTagInfoCount, tagInfoCount);
            }
            return true;
        }

        /// <summary>
        /// Returns the internal buffer itself; the next call to Next allocates a new one, so a held
        /// reference keeps the old record. Use recordLength, which is 0 after Next returns false.
        /// </summary>
        public byte[] GetCurrentRecordBytes(out int recordLength)
        {
            recordLength = m_RecordLength;
            return m_Buffer;
        }

        /// <summary>
        /// Builds a message that lists every occurrence with its text, without the trailing
        /// separator, and then throws.
        /// </summary>
        [DebuggerStepThrough()]
        private void ThrowRepeatedFieldException(int tag, IList<TagInfo> tagInfoList)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("Etiquette {0:D3} non-répétable répétée {1} fois: ", tag, tagInfoList.Count);
            bool needComma = false;
            foreach (var tagInfo in tagInfoList)
            {
                sb.AppendFormat("{0:D3} {1}", tag, m_Encoding.GetString(m_Buffer, tagInfo.m_Position, tagInfo.m_Length - 1));
                if (needComma)
                {
                    sb.Append("; ");
                }
                else
                {
                    needComma = true;
                }
            }
            throw new InvalidDataException(sb.ToString());
        }

        /// <summary>
        /// For a non-repeatable tag: throws if the tag occurs more than once. Returns empty when
        /// the tag is missing, when the first two field bytes differ from ind1/ind2 (for example
        /// '1' and ' '), or when no subfield has code c. The first matching subfield wins.
        /// </summary>
        public string GetNRSubZone(int tag, char ind1, char ind2, char c)
        {
            IList<TagInfo> tagInfoList;
            if (m_TagInfo.TryGetValue(tag, out tagInfoList))
            {
                if (tagInfoList.Count != 1)
                {
                    ThrowRepeatedFieldException(tag, tagInfoList);
                }
                var tagInfo = tagInfoList[0];
                if (ind1 != m_Buffer[tagInfo.m_Position] || ind2 != m_Buffer[tagInfo.m_Position + 1])
                {
                    return string.Empty;
                }
                foreach (ZoneInfo zoneInfo in GetSubZones(tagInfo))
                {
                    if (zoneInfo.Name == c)
                    {
                        return zoneInfo.Value;
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns null for a missing tag, whereas GetNRString and GetNRSubZone return empty.
        /// </summary>
        public string GetNRIndicators(int tag)
        {
            IList<TagInfo> tagInfoList;
            if (m_TagInfo.TryGetValue(tag, out tagInfoList))
            {
                if (tagInfoList.Count != 1)
                {
                    ThrowRepeatedFieldException(tag, tagInfoList);
                }
                var tagInfo = tagInfoList[0];
                return m_Encoding.GetString(m_Buffer, tagInfo.m_Position, 2);
            }
            return null;
        }

        /// <summary>
        /// Returns the whole field minus its trailing IS2. For tags from 010 up, that still
        /// includes the indicators and the raw IS1 subfield separators.
        /// </summary>
        public string GetNRString(int tag)
        {
            IList<TagInfo> tagInfoList;
            if (m_TagInfo.TryGetValue(tag, out tagInfoList))
            {
                if (tagInfoList.Count != 1)
                {
                    ThrowRepeatedFieldException(tag, tagInfoList);
                }
                var tagInfo = tagInfoList[0];
                return m_Encoding.GetString(m_Buffer, tagInfo.m_Position, tagInfo.m_Length - 1);
            }
            return string.Empty;
        }

        public int GetTagCounts(int tag)
        {
            IList<TagInfo> tagInfoList;
            if (m_TagInfo.TryGetValue(tag, out tagInfoList))
            {
                return tagInfoList.Count;
            }
            return 0;
        }

        /// <summary>
        /// Skips the two indicator bytes, then for each IS1 takes the next byte as the subfield
        /// code and the bytes up to the next IS1 or IS2 as the value. For example, "1 " IS1 'a'
        /// "Titre" IS1 'e' "x" IS2 yields ('a',"Titre") and ('e',"x"). Bytes before the first IS1
        /// are ignored. This is a lazy iterator that reads m_Buffer at enumeration time, so finish
        /// enumerating before calling Next again.
        /// </summary>
        private IEnumerable<ZoneInfo> GetSubZones(TagInfo tagInfo)
        {
            int k = tagInfo.m_Position + 2;
            int end = tagInfo.m_Position + tagInfo.m_Length;
            while (k < end)
            {
                if (k >= m_Buffer.Length) yield break; // if tagInfo.m_Length is not adjusted for indicators
                while (m_Buffer[k] != IS1 && m_Buffer[k] != IS2)
                {
                    ++k;
                    if (k >= end) yield break;
                    if (k >= m_Buffer.Length) yield break; // if tagInfo.m_Length is not adjusted for indicators
                }
                if (m_Buffer[k] == IS2)
                {
                    break;
                }
                ++k;
                if (k >= m_Buffer.Length) yield break; // if tagInfo.m_Length is not adjusted for indicators
                // The subfield code is exactly one byte, cast directly to char, so it is not
                // decoded by m_Encoding.
                char subzoneName = (char)m_Buffer[k++];
                int pos = k;
                int len = 0;
                while (k < end && k < m_Buffer.Length) // if tagInfo.m_Length not adjusted for indicators
                {
                    if (m_Buffer[k] == IS2 || m_Buffer[k] == IS1) break;
                    ++len;
                    ++k;
                }
                if (pos + len <= m_Buffer.Length)
                {
                    string s = m_Encoding.GetString(m_Buffer, pos, len);
                    yield return new ZoneInfo(subzoneName, s);
                }
                else
                {
                    yield break;
                }
            }
        }

        /// <summary>
        /// index selects an occurrence in directory order, starting at 0; a missing tag yields an
        /// empty sequence. Being an iterator, none of this runs until enumeration.
        /// </summary>
        public IEnumerable<ZoneInfo> GetSubZones(int tag, int index)
        {
            IList<TagInfo> tagInfoList;
            if (m_TagInfo.TryGetValue(tag, out tagInfoList))
            {
                foreach (var zoneInfo in GetSubZones(tagInfoList[index]))
                {
                    yield return zoneInfo;
                }
            }
        }

        /// <summary>
        /// Returns null when the tag is missing or index is past the last occurrence.
        /// </summary>
        public string GetIndicators(int tag, int index)
        {
            IList<TagInfo> tagInfoList;
            if (m_TagInfo.TryGetValue(tag, out tagInfoList) && index < tagInfoList.Count)
            {
                var tagInfo = tagInfoList[index];
                return m_Encoding.GetString(m_Buffer, tagInfo.m_Position, 2);
            }
            return null;
        }

        /// <summary>
        /// Returns the first subfield with code c in that occurrence, or empty.
        /// </summary>
        public string GetSubZone(int tag, int index, char c)
        {
            foreach (ZoneInfo zoneInfo in GetSubZones(tag, index))
            {
                if (zoneInfo.Name == c)
                {
                    return zoneInfo.Value;
                }
            }
            return string.Empty;
        }

        public bool ContainsTag(int tag)
        {
            return m_TagInfo.ContainsKey(tag);
        }

        /// <summary>
        /// Tags 000–009 are treated as control fields with no indicators or subfields; tags from
        /// 010 up are treated as data fields.
        /// </summary>
        private static bool isZoneTag(int tag)
        {
            return tag >= 10;
        }

        /// <summary>
        /// Re-reads the directory from m_Buffer through GetTagInfo instead of using m_TagInfo, so
        /// lines follow directory order. Each line holds the 3-digit tag, then for data fields the
        /// two indicators and "$code value" pairs, otherwise the raw text. Long values wrap onto
        /// indented continuation lines.
        /// </summary>
        [DebuggerStepThrough()]
        public string ToUnimarcText(int maxLineLength)
        {
            // Nothing is loaded before the first record or after end of stream.
            if (m_RecordLength == 0) return string.Empty;
            const int minLineLength = 32;
            maxLineLength = Math.Max(maxLineLength, minLineLength);
            // The first line is the prefix followed by the 24 label bytes taken one byte per char.
            StringBuilder sb = new StringBuilder(RecordLabelString);
            for (int k = 0; k < RecordLabelLength; ++k)
            {
                sb.Append((char)m_Buffer[k]);
            }
            sb.AppendLine();
            int dataOffset = ToNumber(m_Buffer, 12, 5);
            for (int k = RecordLabelLength; k < m_Buffer.Length;)
            {
                if (m_Buffer[k] == IS2)
                {
                    break;
                }
                int tag;
                var tagInfo = GetTagInfo(dataOffset, ref k, out tag);
                sb.AppendFormat("{0:D3}", tag);
                string data;
                int lineLength = 3;
                if (isZoneTag(tag))
                {
                    sb.Append((char)m_Buffer[tagInfo.m_Position]);
                    sb.Append((char)m_Buffer[tagInfo.m_Position + 1]);
                    lineLength += 2;
                    var sb2 = new StringBuilder();
                    foreach (var zoneInfo in GetSubZones(tagInfo))
                    {
                        sb2.AppendFormat("${0}{1}", zoneInfo.Name, zoneInfo.Value);
                    }
                    data = sb2.ToString();
                }
                else
                {
                    data = m_Encoding.GetString(m_Buffer, tagInfo.m_Position, tagInfo.m_Length - 1);
                }
                int pos = 0;
                // Each pass consumes at least 27 chars (minimum width 32 minus a prefix of at most
                // 5), so this cap only bounds the loop.
                int loopCounterRemainingChars = data.Length + 5;
                while (pos < data.Length && loopCounterRemainingChars-- > 0)
                {
                    // Word wrap: if the cut would split a word, back off to just after the last
                    // space in the chunk, or cut hard if there is none. For example, with width 32
                    // a data field (prefix 5) gets 27 chars per line.
                    int len = Math.Min(maxLineLength - lineLength, data.Length - pos);
                    if (len < data.Length - pos && data[pos + len] != ' ')
                    {
                        int initialLen = len;
                        while (len > 0 && data[pos + len - 1] != ' ')
                        {
                            --len;
                        }
                        if (len == 0) len = initialLen;
                    }
                    sb.Append(data.Substring(pos, len));
                    pos += len;
                    if (pos < data.Length)
                    {
                        sb.AppendLine();
                        // Continuation lines are indented by the prefix width, 3 for control
                        // fields and 5 for data fields, so text lines up.
                        sb.Append(new string(' ', lineLength));
                    }
                }
                sb.AppendLine();
            }
            return sb.ToString();
        }

        public string ToUnimarcText()
        {
            // With int.MaxValue as the width, every value stays on one line.
            return ToUnimarcText(int.MaxValue);
        }

        private const string RecordLabelString = "RecordLabel ";

        public override string ToString()
        {
            return ToUnimarcText();
        }

        /// <summary>
        /// Returns label byte 5 as a char; call only after Next has returned true.
        /// </summary>
        public char GetNoticeStatus()
        {
            return Convert.ToChar(m_Buffer[5]);
        }

        /// <summary>
        /// Returns label bytes 6–9 as a 4-character string.
        /// </summary>
        public string GetApplicationCodes()
        {
            var sb = new StringBuilder(4);
            sb.Append(Convert.ToChar(m_Buffer[6]));
            sb.Append(Convert.ToChar(m_Buffer[7]));
            sb.Append(Convert.ToChar(m_Buffer[8]));
            sb.Append(Convert.ToChar(m_Buffer[9]));
            return sb.ToString();
        }

        /// <summary>
        /// m_Position is the absolute buffer index of the field's first byte (the first indicator
        /// for data fields); m_Length includes the trailing IS2.
        /// </summary>
        private struct TagInfo
        {
            public readonly int m_Position;

            public readonly int m_Length;

            public TagInfo(int position, int length)
            {
                m_Position = position;
                m_Length = length;
            }
        }
    }
}
