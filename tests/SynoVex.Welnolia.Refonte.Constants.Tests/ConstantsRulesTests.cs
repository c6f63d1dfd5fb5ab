/*
 * Checks rules held in the constants assembly. It covers record number text, the severity order of
 * inaccessibility reasons and the code dictionaries keyed by enum ids. It also covers binding
 * derived from the physical description and the processed and rejected feed-line state lists. The
 * enum-driven tests loop over Enum.GetValues, so a new enum member is checked without adding a
 * case.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants.DescriptionPhysique;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.Constants.FluxAuto;
using Xunit;
using R = SynoVex.Welnolia.Refonte.Constants.Enregistrement.RaisonInaccessibilité;

namespace SynoVex.Welnolia.Refonte.Constants.Tests
{
    public class ConstantsRulesTests
    {
        /// <summary>
        /// "E" and "SE" prefixed numbers parse to 42 whatever allowIds is. A bare "42" is read only
        /// when allowIds is true. A non-numeric tail gives null even then.
        /// </summary>
        [Theory]
        [InlineData("E42", false, 42)]
        [InlineData("SE42", false, 42)]
        [InlineData("42", true, 42)]
        [InlineData("42", false, null)]
        [InlineData("Eabc", true, null)]
        public void A_record_number_reads_back_to_its_id(string text, bool allowIds, int? expected)
        {
            Assert.Equal(expected, Enregistrement.Enregistrement.ParseNoCalipse(text, allowIds));
        }

        [Fact]
        public void A_record_number_carries_the_box_set_prefix()
        {
            // The second argument switches the prefix from "E" to "SE".
            Assert.Equal("E42", Enregistrement.Enregistrement.NoCalipse(42, false));
            Assert.Equal("SE42", Enregistrement.Enregistrement.NoCalipse(42, true));
        }

        /// <summary>
        /// Each pair is compared in both directions, so the test also requires that swapping the
        /// arguments flips the sign.
        /// </summary>
        [Theory]
        [InlineData(R.None, R.NonValidé, -1)]                                       // accessible first
        [InlineData(R.ParutionAnnulée, R.NonValidé, -1)]                            // earlier reason weighs more
        [InlineData(R.NonValidé | R.DateEmbargoEnVigueur, R.DateEmbargoEnVigueur, 1)] // the extra reason loses
        public void Inaccessibility_reasons_sort_by_severity(R x, R y, int expected)
        {
            Assert.Equal(expected, Math.Sign(RaisonInaccessibilitéComparer.Instance.Compare(x, y)));
            Assert.Equal(-expected, Math.Sign(RaisonInaccessibilitéComparer.Instance.Compare(y, x)));
        }

        [Fact]
        public void Event_and_note_codes_follow_the_member_names()
        {
            // Event codes must equal the first four letters of the member name in lower case,
            // looked up by GetId. Note codes must equal the whole member name in lower case.
            foreach (TypeEvenement type in Enum.GetValues(typeof(TypeEvenement)))
                Assert.Equal(type.ToString().Substring(0, 4).ToLowerInvariant(), EnregistrementExtensions.TypeEvenementDict[type.GetId()]);
            foreach (TypeNote type in Enum.GetValues(typeof(TypeNote)))
                Assert.Equal(type.ToString().ToLowerInvariant(), EnregistrementExtensions.TypeNoteDict[type.GetId()]);
        }

        [Fact]
        public void Every_code_map_builds_with_distinct_codes_per_id()
        {
            // Collects every public static field declared exactly as IDictionary<,> in the
            // namespace of EnregistrementExtensions. A field declared as Dictionary<,> would not
            // be found.
            var maps = typeof(EnregistrementExtensions).Assembly.GetTypes()
                .Where(t => t.Namespace == typeof(EnregistrementExtensions).Namespace)
                .SelectMany(t => t.GetFields().Where(f => f.IsStatic && f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(IDictionary<,>)))
                .ToList();

            // Without this check, a filter matching no field would let the loop below pass without
            // testing anything.
            Assert.NotEmpty(maps);
            foreach (var field in maps)
                Assert.NotEmpty((IEnumerable) field.GetValue(null)); // a repeated id throws while the class initialises
        }

        /// <summary>
        /// The second and third cases differ only in the cover value (3 against 1), and that
        /// difference turns a blister into a case.
        /// </summary>
        [Theory]
        [InlineData(1, 0, 0, 0, 0, 13, ReliureCalculee.IdFiches)]          // cards, whatever the packaging
        [InlineData(3, 7, 0, 10, 1, 1, ReliureCalculee.IdEtui)]            // plastic blister exception
        [InlineData(1, 7, 0, 10, 1, 1, ReliureCalculee.IdBlister)]
        [InlineData(3, 0, 0, 5, 0, 1, ReliureCalculee.IdRelieSousJaquette)] // sewn, with jacket
        [InlineData(1, 0, 0, 1, 0, 1, ReliureCalculee.IdBroche)]
        public void Binding_is_derived_from_the_physical_description(byte couverture, byte materiel, byte assemblage, byte reliure, byte packaging, short categorie, byte expected)
        {
            Assert.Equal(expected, ReliureCalculee.GetReliureCalculee(couverture, materiel, assemblage, reliure, packaging, categorie));
        }

        [Fact]
        public void Every_feed_line_state_but_untreated_is_rejected_or_processed()
        {
            // The inequality acts as an exclusive or: NonTraité must be in neither list, and every
            // other state must be in at least one. A state in both lists still passes. The state
            // name is the failure message.
            foreach (FluxAutoEtatMouvement.EtatMouvement etat in Enum.GetValues(typeof(FluxAutoEtatMouvement.EtatMouvement)))
                Assert.True((etat == FluxAutoEtatMouvement.EtatMouvement.NonTraité) != (FluxAutoEtatMouvement.lsEtatMouvementRejete.Contains(etat) || FluxAutoEtatMouvement.lsEtatMouvementTraite.Contains(etat)), etat.ToString());
        }
    }
}
