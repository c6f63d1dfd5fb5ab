/*
 * Checks SystemeService.Spellcheck, which returns XML of sentences and their errors, against a
 * hunspell dictionary loaded once through a Lazy and shared by both tests.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using SynoVex.Welnolia.Refonte.AppLayer.Services;
using WeCantSpell.Hunspell;
using Xunit;

namespace SynoVex.Welnolia.Refonte.AppLayer.Tests
{
    /// <summary>The summary's spell check over the French dictionary that .ci/run installs (Debian's hunspell-fr), as App.config names it.</summary>
    public class SpellcheckTests
    {
        private static readonly Lazy<WordList> s_Dictionnaire = new Lazy<WordList>(() => WordList.CreateFromFiles("/usr/share/hunspell/fr_FR.dic"));

        private const string Texte = "L'enfant regarde la sourris du grenier.";

        [Fact]
        public void AnUnknownWordIsOneSpellErrorAtItsOffsetsWithTheWordThenSuggestions()
        {
            var error = XElement.Parse(SystemeService.Spellcheck(Texte, s_Dictionnaire.Value, new string[0]))
                .Element("sentences").Elements().Single().Element("errors").Elements("error").Single();

            Assert.Equal("spell", (string)error.Attribute("type"));
            // Start and end are offsets into the text with end exclusive, so end minus start is
            // the word's length.
            Assert.Equal("sourris", Texte.Substring((int)error.Attribute("start"), (int)error.Attribute("end") - (int)error.Attribute("start")));
            var alternatives = error.Element("alternatives").Elements().Select(a => a.Value).ToList();
            // The first alternative repeats the word itself; the suggestions follow it.
            Assert.Equal("sourris", alternatives[0]);
            Assert.Contains("souris", alternatives.Skip(1));
        }

        [Fact]
        public void AWordOfTheUsersDictionaryIsAccepted()
        {
            // The user entry differs in case from the word in the text and is still accepted.
            var result = XElement.Parse(SystemeService.Spellcheck(Texte, s_Dictionnaire.Value, new[] { "Sourris" }));

            Assert.Empty(result.Descendants("error"));
        }
    }
}
