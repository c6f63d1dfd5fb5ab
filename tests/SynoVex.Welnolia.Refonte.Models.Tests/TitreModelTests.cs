/*
 * Checks SingleTitreModel: its per-column validation messages, and its change tracking with Backup
 * and Restore over the wrapped SingleTitre.
 */
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.Models;
using Xunit;
using static SynoVex.Welnolia.Refonte.DataContracts.Domain.TitreDetails;

namespace SynoVex.Welnolia.Refonte.Models.Tests
{
    // TitreDetailsModel and GroupeDeTitresModel register with WPF's PropertyChangedEventManager, which Mono doesn't implement.
    public class TitreModelTests
    {
        [Theory]
        [InlineData("", "", "", "", false, "Libelle", "libellé obligatoire")]
        [InlineData("", "", "", "", true, "Libelle", null)]
        [InlineData("Le", "", "", "", true, "Libelle", "Un terme rejeté nécessite un libelle")]
        [InlineData("", " Petit prince", "", "", false, "Libelle", "libellé ne peut pas commencer ni terminer par des espaces")]
        [InlineData("", "Petit prince", "", "conte", false, "SousTitre1", "Un sous-sous-titre nécessite un sous-titre")]
        [InlineData("", "Petit prince", "conte", "", false, "SousTitre1", null)]
        public void Title_validation_messages(string termeRejete, string libelle, string sousTitre1, string sousTitre2, bool allowEmpty, string column, string expected)
        {
            var titre = new SingleTitre { TermeRejete = termeRejete, Libelle = libelle, SousTitre1 = sousTitre1, SousTitre2 = sousTitre2 };
            // allowEmpty lets a title stay empty, but a rejected term with no title is still
            // refused. A title with a leading space is refused, and a second subtitle without a
            // first is reported on SousTitre1.
            Assert.Equal(expected, new SingleTitreModel(titre, allowEmpty)[column]);
        }

        [Fact]
        public void Title_edit_is_tracked_and_restored_from_backup()
        {
            var data = new SingleTitre { Libelle = "Petit prince" };
            var model = new SingleTitreModel(data);
            var changed = new List<string>();
            // Changed property names are collected to show that editing TermeRejete also reports
            // TitreNorme.
            model.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

            // Two snapshots are taken: clean before any edit, and edited once TermeRejete is set.
            var clean = model.Backup();
            model.TermeRejete = "Le";
            Assert.True(model.IsChanged);
            Assert.Contains(nameof(SingleTitreModel.TitreNorme), changed);
            var edited = model.Backup();
            model.SousTitre1 = "conte";

            // Restoring edited undoes the SousTitre1 edit but keeps TermeRejete and IsChanged
            // true. Restoring clean also brings IsChanged back to false.
            model.Restore(edited);
            Assert.Equal(("Le", "", true), (data.TermeRejete, data.SousTitre1, model.IsChanged));
            model.Restore(clean);
            Assert.Equal(("", "Petit prince", false), (data.TermeRejete, data.Libelle, model.IsChanged));
        }
    }
}
