/*
 * Checks that a choice list is read from a class named by its full type name through a dotted
 * property path, with an undefined entry of id 0 put first.
 */
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.ViewModels.Matiere;
using Xunit;

namespace SynoVex.Welnolia.Refonte.ViewModels.Tests
{
    /// <summary>The person heading's language choices: "-" (no language, id 0) first, then the loaded languages.</summary>
    public class ListDataWithUndefinedTests
    {
        public class Tables
        {
            public static Tables Instance { get; } = new Tables();
            /// <summary>
            /// Global returns the same object, so the path Instance.Global.LangueList resolves on
            /// this class alone.
            /// </summary>
            public Tables Global { get { return this; } }
            public IList<IdLibelle<short>> LangueList { get; } = new List<IdLibelle<short>> { new IdLibelle<short>(12, "français"), new IdLibelle<short>(40, "anglais") };
        }

        [Fact]
        public void LanguageChoices_StartWithTheUndefinedEntry_ThenTheTableInOrder()
        {
            var choices = new ListDataWithUndefined()
                .GetListWithUndefined(typeof(Tables).FullName, "Instance.Global.LangueList", "-")
                .Cast<IdLibelle<short>>().ToList();

            // The table entries keep their own order, 12 then 40, after the added entry.
            Assert.Equal(new short[] { 0, 12, 40 }, choices.Select(c => c.Id));
            Assert.Equal(new[] { "-", "français", "anglais" }, choices.Select(c => c.Libelle));
        }
    }
}
