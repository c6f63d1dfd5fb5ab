/*
 * Checks the UNIMARC Reader against records built byte by byte in the test. Record lays out the
 * label, the directory and the fields. TrickleStream feeds them in short reads, so the reader has
 * to gather one record across several Read calls. Next moves to the following record and returns
 * false after the last; field getters then read the current record.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using SynoVex.Welnolia.Refonte.DataLayer.ObvoLio.Unimarc;
using Xunit;

namespace SynoVex.Welnolia.Refonte.DataLayer.Tests
{
    /// <summary>The ObvoLio UNIMARC record reader (ObvoLio.Unimarc.Reader).</summary>
    public class UnimarcReaderTests
    {
        /// <summary>A stream that hands over at most a few bytes a Read, as a network or unzipping stream may.</summary>
        private sealed class TrickleStream : MemoryStream
        {
            private readonly int m_Piece;

            public TrickleStream(byte[] bytes, int piece) : base(bytes)
            {
                m_Piece = piece;
            }

            /// <summary>
            /// Capping count makes each Read return at most m_Piece bytes, so a reader that expects
            /// one Read to fill its buffer would get a cut record.
            /// </summary>
            public override int Read(byte[] buffer, int offset, int count) => base.Read(buffer, offset, Math.Min(count, m_Piece));
        }

        /// <summary>One UNIMARC record: the 24-byte label, a directory entry a field, then the fields, each ended by the field separator.</summary>
        private static byte[] Record(params (string Tag, string Data)[] fields)
        {
            // Lengths come from the UTF-8 bytes with the field separator counted, since the
            // directory holds byte lengths.
            var datas = fields.Select(f => Encoding.UTF8.GetBytes(f.Data + "\x1E")).ToArray();
            var directory = new StringBuilder();
            var offset = 0;
            for (var i = 0; i < fields.Length; i++)
            {
                // Each directory entry is 12 characters: 3 for the tag, 4 for the length and 5 for
                // the start within the data.
                directory.Append(fields[i].Tag).Append(datas[i].Length.ToString("D4")).Append(offset.ToString("D5"));
                offset += datas[i].Length;
            }
            // Data starts after the 24-byte label, the directory and its separator. For the first
            // test's fields (14 and 11 bytes) the directory is 24 characters, so data starts at 49
            // and the length is 49 + 25 + 1 = 75, the last byte being the 0x1D record end.
            var dataOffset = 24 + directory.Length + 1;
            var length = dataOffset + offset + 1;
            var head = Encoding.ASCII.GetBytes(length.ToString("D5") + "nx  a22" + dataOffset.ToString("D5") + "   45  " + directory + "\x1E");
            return head.Concat(datas.SelectMany(d => d)).Concat(new byte[] { 0x1D }).ToArray();
        }

        [Fact]
        public void ARecordIsReadWholeWhenTheStreamHandsItOverInSmallPieces()
        {
            // The 75-byte record arrives in 15 pieces of 5. Field 200 holds two blank indicators,
            // then the subfield mark and code a before its value.
            var reader = new Reader(new TrickleStream(Record(("001", "FRBNF12345678"), ("200", "  \x1F" + "aDupont")), 5));

            Assert.True(reader.Next());
            Assert.Equal("FRBNF12345678", reader.GetNRString(1));
            Assert.Equal("Dupont", reader.GetNRSubZone(200, ' ', ' ', 'a'));
            Assert.False(reader.Next());
        }

        [Fact]
        public void ANonRepeatableFieldGivenTwiceIsRejectedRatherThanReadFromItsFirstOccurrence()
        {
            // Next still succeeds; the rejection only comes when field 001, read as
            // non-repeatable, is asked for.
            var reader = new Reader(new MemoryStream(Record(("001", "FRBNF11111111"), ("001", "FRBNF22222222"))));

            Assert.True(reader.Next());
            Assert.Throws<InvalidDataException>(() => reader.GetNRString(1));
        }
    }
}
