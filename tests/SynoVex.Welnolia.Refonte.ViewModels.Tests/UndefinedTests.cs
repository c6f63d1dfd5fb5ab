/*
 * Checks the helpers that put an undefined entry first in a choice list and map a single chosen id
 * to and from a criteria set, where an empty set means undefined.
 */
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.DataContracts;
using Xunit;

namespace SynoVex.Welnolia.Refonte.ViewModels.Tests
{
    /// <summary>Single-choice combo boxes bound to a criteria set, with an "undefined" entry first.</summary>
    public class UndefinedTests
    {
        [Fact]
        public void ChoosingTheUndefinedEntry_EmptiesTheCriteria()
        {
            var choices = Undefined.GetListWithUndefinedLibelle(new List<IdLibelle<short>> { new IdLibelle<short>(3, "Poche") }, "«Tous»");
            var criteria = new HashSet<short>();

            // Index 1 is the first real entry, Poche with id 3, since the undefined entry sits at
            // index 0.
            Undefined.SetSingleValue(criteria, choices[1].Id);
            Assert.Equal(new short[] { 3 }, criteria);
            Assert.Equal(3, Undefined.GetSingleValue(criteria));

            // Choosing the undefined entry clears the set, and reading an empty set gives back the
            // undefined sentinel.
            Undefined.SetSingleValue(criteria, choices[0].Id);
            Assert.Empty(criteria);
            Assert.Equal("«Tous»", choices[0].Libelle);
            Assert.True(Undefined.IsUndefined(Undefined.GetSingleValue(criteria)));
        }

        [Fact]
        public void ByteChoices_UseTheirOwnSentinel()
        {
            // 0 is a real byte id here, so the byte sentinel is 255: an empty set reads back as
            // 255, which counts as undefined for byte but not for short.
            var choices = Undefined.GetListWithUndefinedLibelle(new List<IdLibelle<byte>> { new IdLibelle<byte>(0, "Aucun") }, "«Tous»");
            var criteria = new HashSet<byte>();

            Undefined.SetSingleValue(criteria, choices[1].Id);
            Assert.Equal(new byte[] { 0 }, criteria);
            Undefined.SetSingleValue(criteria, choices[0].Id);

            Assert.Empty(criteria);
            Assert.Equal(255, Undefined.GetSingleValue(criteria));
            Assert.True(Undefined.IsUndefined<byte>(255));
            Assert.False(Undefined.IsUndefined<short>(255));
        }
    }
}
