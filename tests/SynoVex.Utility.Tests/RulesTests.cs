/*
 * Checks the utility library's conversion, date, barcode, text, collection and encryption helpers
 * against values worked out by hand for each case. Most tests call a helper once and compare its
 * result. The queue tests add a second thread and wait with timeouts so that a blocked thread
 * fails the test rather than hanging it. The heap and merge tests compare against LINQ sorting of
 * the same input.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using SynoVex.Utility.Dates;
using Xunit;

namespace SynoVex.Utility.Tests
{
    public class RulesTests
    {
        /// <summary>
        /// Worked example: MCMXCIV reads as M (1000) + CM (900) + XC (90) + IV (4) = 1994. The
        /// empty row shows that an empty string converts to an empty string and still counts as
        /// Roman.
        /// </summary>
        [Theory]
        [InlineData("XIV", "14")]
        [InlineData("MCMXCIV", "1994")]
        [InlineData("MMXXV", "2025")]
        [InlineData("", "")]
        public void RomanNumeralsConvertToArabic(string roman, string arab)
        {
            Assert.Equal(arab, RomanArab.ConvertRoman2Arab(roman));
            Assert.True(RomanArab.IsRoman(roman));
        }

        /// <summary>
        /// A digit and lower-case letters are both refused, so only upper-case numeral letters
        /// pass.
        /// </summary>
        [Fact]
        public void NonRomanCharactersAreRejected()
        {
            Assert.False(RomanArab.IsRoman("X1V"));
            Assert.False(RomanArab.IsRoman("xiv"));
        }

        /// <summary>
        /// Most rows sit at a year boundary where the ISO year differs from the calendar year. For
        /// example, Sunday 2021-01-03 still belongs to week 53 of 2020, and Monday 2018-12-31
        /// already opens week 1 of 2019.
        /// </summary>
        [Theory]
        [InlineData(2020, 6, 15, 2020, 25)]
        [InlineData(2021, 1, 3, 2020, 53)]
        [InlineData(2018, 12, 31, 2019, 1)]
        [InlineData(2024, 12, 29, 2024, 52)]
        [InlineData(2024, 12, 30, 2025, 1)]
        [InlineData(2016, 1, 1, 2015, 53)]
        public void IsoWeekOfADate(int y, int m, int d, int isoYear, int isoWeek)
        {
            var week = new IsoWeek(new DateTime(y, m, d));
            Assert.Equal(isoYear, week.Year);
            Assert.Equal(isoWeek, week.Week);
            // Date is the Monday of that week.
            Assert.Equal(DayOfWeek.Monday, week.Date.DayOfWeek);
            // The gap from the Monday to the given date must be 0 to 6 days, so Date is the Monday
            // at or before that date.
            Assert.InRange((new DateTime(y, m, d) - week.Date).Days, 0, 6);
        }

        [Fact]
        public void IsoWeekCountsAndDifferences()
        {
            // 2020 is a leap year that starts on a Wednesday and 2026 starts on a Thursday, so
            // each has a 53rd ISO week. 2021 has only 52.
            Assert.Equal(53, IsoWeek.GetLastWeekNumber(2020));
            Assert.Equal(52, IsoWeek.GetLastWeekNumber(2021));
            Assert.Equal(53, IsoWeek.GetLastWeekNumber(2026));
            // Subtraction counts weeks across the year end: from 2020-W52 through W53 and 2021-W1
            // to 2021-W2 is 3.
            Assert.Equal(3, new IsoWeek(2021, 2) - new IsoWeek(2020, 52));
            // The day number follows ISO, Monday 1 to Sunday 7, whereas DayOfWeek gives Sunday 0.
            Assert.Equal(7, IsoWeek.GetDayNumber(DayOfWeek.Sunday));
        }

        /// <summary>
        /// The rows include early and late dates, among them 2038-04-25, the latest date Easter
        /// Sunday can fall on, so both ends of the range are covered.
        /// </summary>
        [Theory]
        [InlineData(2008, 3, 23)]
        [InlineData(2011, 4, 24)]
        [InlineData(2019, 4, 21)]
        [InlineData(2024, 3, 31)]
        [InlineData(2025, 4, 20)]
        [InlineData(2038, 4, 25)]
        [InlineData(1981, 4, 19)]
        [InlineData(1954, 4, 18)]
        [InlineData(2049, 4, 18)]
        public void EasterSunday(int year, int month, int day)
        {
            Assert.Equal(new DateTime(year, month, day), SpecialDays.GetEaster(year));
        }

        /// <summary>
        /// Each decimal digit takes one four-bit nibble, so 1234 becomes 0x1234. The value 907
        /// checks an inner zero digit, and 0 and 9999 are the two ends of the range.
        /// </summary>
        [Theory]
        [InlineData(0, 0x0)]
        [InlineData(1234, 0x1234)]
        [InlineData(907, 0x907)]
        [InlineData(9999, 0x9999)]
        public void BinaryCodedDecimals(int value, int bcd)
        {
            Assert.Equal(bcd, BCD.Convert0To9999ToBCD(value));
            Assert.Equal(value, BCD.Convert0To9999FromBCD(bcd));
        }

        [Fact]
        public void Code39BarcodeDrawsStartTextAndStopBars()
        {
            using (var barcode = new Barcode { CodeAlign = Barcode.Align.Left, ShowFooter = false })
            using (var image = barcode.GenerateImage(new Size(120, 10), "AB"))
            {
                // Small weight: narrow 1 px, wide 3 px; '*' A B '*' with narrow gaps.
                const string sequence = "010010100" + "0" + "100001001" + "0" + "001001001" + "0" + "010010100";
                // Builds the expected row as text: colours alternate starting with a dark bar, and
                // each '1' adds 3 pixels while each '0' adds 1. With three wide elements per
                // nine-element pattern and three one-pixel gaps, the row is 4 × 15 + 3 = 63
                // pixels, inside the 120-pixel width.
                var expected = new StringBuilder();
                bool dark = true;
                foreach (char c in sequence)
                {
                    expected.Append(dark ? '#' : '.', c == '1' ? 3 : 1);
                    dark = !dark;
                }
                var drawn = new StringBuilder();
                for (int x = 0; x < expected.Length; x++)
                {
                    // Samples the middle row (y = 5 of 10) and counts a red channel below 128 as
                    // dark.
                    drawn.Append(image.GetPixel(x, 5).R < 128 ? '#' : '.');
                }
                Assert.Equal(expected.ToString(), drawn.ToString());
                // The pixel just after the stop pattern must be light, so nothing is drawn past
                // the expected bars.
                Assert.True(image.GetPixel(expected.Length, 5).R > 128);
            }
        }

        /// <summary>
        /// Lower-case letters are outside the alphabet. '*' serves as the start and stop character
        /// in the drawn pattern, so it is refused inside the text.
        /// </summary>
        [Theory]
        [InlineData("ab")]
        [InlineData("A*B")]
        public void Code39RejectsCharactersOutsideItsAlphabet(string code)
        {
            using (var barcode = new Barcode())
            {
                Assert.Throws<ArgumentException>(() => barcode.GenerateImage(new Size(200, 40), code));
            }
        }

        [Fact]
        public void CsvFieldsAreQuotedWithQuotesDoubled()
        {
            // Disposing the writer flushes it before the bytes are read; MemoryStream.ToArray
            // still works once the stream is closed.
            var stream = new MemoryStream();
            using (var writer = new StreamWriter(stream))
            {
                // The expected text shows what each call writes. The call with true writes no
                // comma before its field, while each later SafeWriteQuoted call starts with one.
                // An empty value is written as nothing between commas. SafeWrite doubles the quote
                // but does not wrap the field in quotes.
                writer.SafeWriteQuoted("Le \"Petit\" Prince", true);
                writer.SafeWriteQuoted("");
                writer.SafeWriteQuoted("Gallimard");
                writer.Write(",");
                writer.SafeWrite("12\"5");
            }
            // TrimStart drops a byte order mark if the writer emitted one, so the comparison holds
            // either way.
            Assert.Equal("\"Le \"\"Petit\"\" Prince\",,\"Gallimard\",12\"\"5", Encoding.UTF8.GetString(stream.ToArray()).TrimStart('\uFEFF'));
        }

        [Fact]
        public void BlockingQueueHandsItemsInOrderBetweenThreads()
        {
            // With room for only 2 items, the producer's 100 enqueues must block repeatedly until
            // the consumer takes items, which tests the hand-off in both directions.
            using (var queue = new ArrayBlockingQueue<string>(2))
            {
                var producer = new Thread(() =>
                {
                    for (int i = 0; i < 100; i++) queue.Enqueue("item" + i);
                });
                producer.Start();
                var received = new List<string>();
                for (int i = 0; i < 100; i++) received.Add(queue.Dequeue());
                // Joining with a limit makes a deadlocked producer fail the test instead of
                // hanging it.
                Assert.True(producer.Join(10000));
                Assert.Equal(Enumerable.Range(0, 100).Select(i => "item" + i), received);
                Assert.Equal(0, queue.Count);
            }
        }

        [Fact]
        public void AbortWakesAWaitingConsumer()
        {
            var queue = new ArrayBlockingQueue<string>(1);
            Exception thrown = null;
            // Record.Exception captures the exception on the consumer thread; an exception thrown
            // there would otherwise never reach the test.
            var consumer = new Thread(() => thrown = Record.Exception(() => queue.Dequeue()));
            consumer.Start();
            // The pause gives the consumer time to block in Dequeue on the empty queue before
            // Abort is called.
            Thread.Sleep(100);
            queue.Abort();
            Assert.True(consumer.Join(10000));
            Assert.IsType<QueueAbortedException>(thrown);
            // After Abort, producers are refused too, not only waiting consumers.
            Assert.Throws<QueueAbortedException>(() => queue.Enqueue("late"));
        }

        [Fact]
        public void MaxSizeHeapKeepsTheLargestItems()
        {
            // The fixed seed makes the 200 values the same on every run. The capacities tried are
            // 1, 5, 9, 13 and 17.
            var random = new Random(42);
            for (int capacity = 1; capacity <= 17; capacity += 4)
            {
                var values = Enumerable.Range(0, 200).Select(_ => random.Next(1000)).ToList();
                var heap = new MaxSizeHeap<int>(capacity);
                values.ForEach(heap.Add);
                Assert.True(heap.IsFull);
                // PopAll yields the kept items smallest first. The expected list is therefore the
                // top capacity values, re-sorted ascending, with any duplicates kept.
                Assert.Equal(values.OrderByDescending(v => v).Take(capacity).OrderBy(v => v), heap.PopAll().ToList());
                Assert.True(heap.IsEmpty);
            }
        }

        [Fact]
        public void MaxSizeHeapShrinksByDroppingTheSmallest()
        {
            // With six values and a capacity of 5, the 9 is dropped and 1, 3, 5, 7 and 8 are kept.
            // Peek shows 8, the item the reversed order ranks lowest.
            var heap = new MaxSizeHeap<int>(5, Comparer<int>.Create((a, b) => b.CompareTo(a)));
            foreach (var v in new[] { 5, 1, 9, 3, 7, 8 }) heap.Add(v);
            // Reversed comparer: the heap keeps the smallest values.
            Assert.Equal(8, heap.Peek);
            // The shrink drops the two lowest-ranked items, 8 and 7, and returns the new capacity
            // 5 − 2 = 3. PopAll then yields the rest in the reversed order.
            Assert.Equal(3, heap.ShrinkCapacity(2));
            Assert.Equal(new[] { 5, 3, 1 }, heap.PopAll().ToArray());
            Assert.Throws<ArgumentException>(() => heap.GrowCapacity(3));
        }

        [Fact]
        public void SortedSequencesMergeIntoOneSortedSequence()
        {
            // An empty input is allowed, and equal values from different inputs (3, 3) are both
            // kept.
            var merged = EnumerableMerger.Merge(new[] { 1, 4, 7, 10 }, new int[0], new[] { 2, 5, 8 }, new[] { 3, 3, 6, 9 });
            Assert.Equal(new[] { 1, 2, 3, 3, 4, 5, 6, 7, 8, 9, 10 }, merged.ToArray());
            // Enumerated again from the start.
            Assert.Equal(11, merged.Count());

            // This overload orders the items by the key the selector returns, here the string
            // length.
            var byLength = EnumerableMerger.Merge((string s) => s.Length, new[] { "a", "ccc" }, new[] { "bb", "dddd" });
            Assert.Equal(new[] { "a", "bb", "ccc", "dddd" }, byLength.ToArray());
        }

        [Fact]
        public void MergingRejectsUnsortedInputAndSingleSequences()
        {
            // ToList is needed because unsorted input is found only while the merge is being
            // enumerated. Passing a single sequence is refused at once, without enumerating.
            Assert.Throws<InvalidOperationException>(() => EnumerableMerger.Merge(new[] { 1, 5, 2 }, new[] { 3 }).ToList());
            Assert.Throws<ArgumentException>(() => EnumerableMerger.Merge(new[] { 1 }));
        }

        [Fact]
        public void EncryptedTextDecryptsWithTheSamePasswordOnly()
        {
            // Non-ASCII characters must round-trip. A wrong password yields different text rather
            // than an exception, since a throw would fail the NotEqual check.
            string secret = Encryptor.Encrypt("Mot de passe: éà€ 123", "clé");
            Assert.NotEqual("Mot de passe: éà€ 123", secret);
            Assert.Equal("Mot de passe: éà€ 123", Encryptor.Decrypt(secret, "clé"));
            Assert.NotEqual("Mot de passe: éà€ 123", Encryptor.Decrypt(secret, "autre"));
        }

        [Fact]
        public void TextIsNormalizedAndIdListsAreLabelled()
        {
            // Diacritics are stripped and ligatures are spelled out as two letters.
            Assert.Equal("Oeuvres completes d'Eluard, ex aequo", StringUtils.Normalize("Œuvres complètes d'Éluard, ex æquo"));

            // Id 2 has an empty label and is skipped. With a limit of 2, the third non-empty label
            // does not fit, so ", ..." is appended. With a limit of 3, all three fit and no
            // ellipsis appears.
            var labels = new Dictionary<int, string> { { 1, "Roman" }, { 2, "" }, { 3, "Poésie" }, { 4, "Essai" } };
            Assert.Equal("Roman, Poésie, ...", StringUtils.IdsToString(new[] { 1, 2, 3, 4 }, labels, 2));
            Assert.Equal("Roman / Poésie / Essai", StringUtils.IdsToString(new[] { 1, 2, 3, 4 }, labels, " / ", 3));

            // Hex output is lower case, and upper-case input is accepted. An odd number of digits,
            // as in "abc", is refused.
            Assert.Equal("00ff10", StringUtils.ToHexadecimal(new byte[] { 0, 255, 16 }));
            Assert.Equal(new byte[] { 0, 255, 16 }, StringUtils.FromHexadecimal("00FF10"));
            Assert.Throws<ArgumentException>(() => StringUtils.FromHexadecimal("abc"));
        }
    }
}
