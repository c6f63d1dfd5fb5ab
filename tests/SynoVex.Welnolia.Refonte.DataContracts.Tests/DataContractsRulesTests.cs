/*
 * Checks rules of the data-contract types through their public behaviour: calipse numbers that
 * EntiteReference builds and parses, how references and id/label items compare, a
 * DataContractSerializer round trip of a nested commercial block, the text-length guard,
 * lot-naming validity per category, and copies of list rows and physical-description profiles.
 * Each test builds its own values, so no state is shared between tests. Only the serialization
 * test goes through RoundTrip.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Lot;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
using Xunit;
using IC = SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement.InformationsCommerciales;

namespace SynoVex.Welnolia.Refonte.DataContracts.Tests
{
    public class DataContractsRulesTests
    {
        /// <summary>
        /// Writes the value with DataContractSerializer into a memory stream and reads it back, so
        /// a test sees only what survives serialization. The stream is rewound to 0 because
        /// WriteObject leaves it at its end, where ReadObject would find nothing to read.
        /// </summary>
        private static T RoundTrip<T>(T value)
        {
            var serializer = new DataContractSerializer(typeof(T));
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, value);
                stream.Position = 0;
                return (T)serializer.ReadObject(stream);
            }
        }

        /// <summary>
        /// There is one case per factory in the map below. Each reference's NoCalipse must be the
        /// prefix followed by the id, for example NewForMarque(9) gives "M9", and TryParse of that
        /// text must give back an equal reference.
        /// </summary>
        [Theory]
        [InlineData("AJ", 42)]
        [InlineData("DCAJ", 7)]
        [InlineData("DE", 7)]
        [InlineData("M", 9)]
        [InlineData("MAGEO", 3)]
        [InlineData("AUPP", 5)]
        [InlineData("SER", 8)]
        [InlineData("E", 123)]
        public void A_calipse_number_opens_the_entity_it_was_made_from(string prefix, int id)
        {
            // Maps each tested prefix to the factory expected to produce it. A prefix in
            // InlineData that is missing here makes the lookup below throw KeyNotFoundException.
            var byPrefix = new Dictionary<string, Func<int, EntiteReference>>
            {
                { "AJ", EntiteReference.NewForActeurJuridique }, { "DCAJ", EntiteReference.NewForDepartementCommercial },
                { "DE", EntiteReference.NewForDepartementEditorial }, { "M", EntiteReference.NewForMarque },
                { "MAGEO", EntiteReference.NewForMatiereNomGeographique }, { "AUPP", EntiteReference.NewForPersonnePhysique },
                { "SER", EntiteReference.NewForSerie }, { "E", EntiteReference.NewForEnregistrement },
            };
            var reference = byPrefix[prefix](id);

            Assert.Equal(prefix + id, reference.NoCalipse);
            Assert.True(EntiteReference.TryParse(reference.NoCalipse, out var parsed));
            Assert.Equal(reference, parsed);
        }

        /// <summary>
        /// Null, empty, a known prefix with a non-numeric tail and an unknown prefix must all fail.
        /// In each case TryParse must leave the out value null rather than a partial reference.
        /// </summary>
        [Theory]
        [InlineData(null)]
        [InlineData("")]
        [InlineData("AJx")]
        [InlineData("ZZ12")]
        public void Text_that_is_no_calipse_number_opens_nothing(string text)
        {
            Assert.False(EntiteReference.TryParse(text, out var parsed));
            Assert.Null(parsed);
        }

        [Fact]
        public void Entity_references_sort_by_type_then_id_and_match_by_value()
        {
            // Two separate objects share the arguments 2 and 9, so the list holds a duplicate by
            // value but not by reference.
            var list = new List<EntiteReference>
            {
                new EntiteReference(3, 1), new EntiteReference(2, 9), new EntiteReference(3, 0), new EntiteReference(2, 9),
            };
            // The list is sorted through CompareTo, first by the first constructor argument and
            // then by the second, as the expected order ER(2,9), ER(2,9), ER(3,0), ER(3,1) shows.
            list.Sort((a, b) => a.CompareTo(b));

            Assert.Equal(new[] { "ER(2,9)", "ER(2,9)", "ER(3,0)", "ER(3,1)" }, list.Select(r => r.ToString()));
            // The == operator compares values: the two ER(2,9) objects are equal though distinct,
            // and a comparison with null gives false rather than throwing.
            Assert.True(list[0] == list[1] && !ReferenceEquals(list[0], list[1]));
            Assert.False(list[2] == list[3]);
            Assert.False(list[0] == null);
            // The set keeps 3 of the 4 entries, so GetHashCode agrees with equality for the
            // duplicate pair.
            Assert.Equal(3, new HashSet<EntiteReference>(list).Count);
        }

        [Fact]
        public void Id_label_items_are_the_same_item_when_their_ids_match()
        {
            // The two items with id 1 and different labels collapse under Distinct, so IdLibelle
            // equality looks at Id alone, leaving ids 1 and 2.
            var items = new[] { IdLibelle.New(1, "Roman"), IdLibelle.New(1, "roman (ancien libellé)"), IdLibelle.New(2, "Essai") };
            Assert.Equal(new[] { 1, 2 }, items.Distinct().Select(i => i.Id));

            // These items share only their first constructor argument, null, and differ in the
            // other two, yet Distinct keeps one of them.
            var checkedItems = new[] { new IdLibelleCheck<string>(null, "a", true), new IdLibelleCheck<string>(null, "b", false) };
            Assert.Single(checkedItems.Distinct());
        }

        /// <summary>
        /// Builds the block through ServerCreate with one ISBN and a chain of EAN, market,
        /// distribution and price lists. A serializer round trip must then keep a value at each
        /// level, together with the references to other entities.
        /// </summary>
        [Fact]
        public void A_record_commercial_block_crosses_the_wire_with_its_nested_prices()
        {
            var data = IC.ServerCreate(4711);
            data.DateEmbargo = new DateTime(2024, 3, 1);
            data.ISBNs = new List<IC.Isbn> { new IC.Isbn("978-2-07-036822-8", "ISBN13", true) };
            data.EanData = new List<IC.LocalEanData>
            {
                new IC.LocalEanData("9782070368228", "EAN")
                {
                    MarcheData = new List<IC.LocalMarcheData>
                    {
                        new IC.LocalMarcheData
                        {
                            IdPays = 250, IdDevise = 978,
                            DistributionData = new List<IC.LocalDistributionData>
                            {
                                new IC.LocalDistributionData
                                {
                                    Distributeur = new EntiteReferenceLibelle(EntiteReference.NewForActeurJuridique(12), "Distributeur"),
                                    PrixData = new List<IC.LocalPrixData>
                                    {
                                        new IC.LocalPrixData { PrixTtc = 7.9m, PrixHtTva = new List<IC.LocalPrixHtTva> { new IC.LocalPrixHtTva { Ht = 7.49m, Tva = 5.5m } } },
                                    },
                                },
                            },
                        },
                    },
                },
            };
            data.Suivants = new List<IC.LienEnregistrement> { new IC.LienEnregistrement(4712) };

            // The copy comes from serialization alone, so each assertion below shows that a nested
            // list or reference survived deserialization.
            var copy = RoundTrip(data);

            Assert.Equal(4711, copy.IdEnregistrement);
            Assert.Equal(data.DateEmbargo, copy.DateEmbargo);
            Assert.True(copy.ISBNs.Single().InPrint);
            var distribution = copy.EanData.Single().MarcheData.Single().DistributionData.Single();
            // The distributor and the following record are compared with freshly built references,
            // so both the kind and the id of each must have crossed intact.
            Assert.Equal(EntiteReference.NewForActeurJuridique(12), distribution.Distributeur.EntiteReference);
            Assert.Equal(5.5m, distribution.PrixData.Single().PrixHtTva.Single().Tva);
            Assert.Equal(EntiteReference.NewForEnregistrement(4712), copy.Suivants.Single().Enregistrement);
        }

        /// <summary>
        /// Five characters fit a limit of 5 and six do not, while null passes only when canBeNull
        /// is true. A refusal must be an InvalidClientDataException or a subtype of it.
        /// </summary>
        [Theory]
        [InlineData("abcde", 5, false, true)]
        [InlineData("abcdef", 5, false, false)]
        [InlineData(null, 5, true, true)]
        [InlineData(null, 5, false, false)]
        public void A_text_longer_than_its_column_is_refused(string value, int maxLength, bool canBeNull, bool accepted)
        {
            Exception error = Record.Exception(() => StringTooLongException.Assert(value, maxLength, "Serie_Fiche.ISSN", canBeNull));
            if (accepted)
                Assert.Null(error);
            else
                Assert.IsAssignableFrom<InvalidClientDataException>(error);
            // The message, which names the column and the limit, is checked only when the refusal
            // is a StringTooLongException.
            if (error is StringTooLongException tooLong)
                Assert.Equal("La valeur pour Serie_Fiche.ISSN est plus longue que 5 caractères", tooLong.Message);
        }

        /// <summary>
        /// Each row gives a category and which of the delivery date, writing pole, scan pole and
        /// entry pole are set. Category 1 is valid with date and writing pole but not with scan and
        /// entry poles instead. Category 2 fails once the entry pole is missing.
        /// </summary>
        [Theory]
        [InlineData(1, true, true, false, false, true)]   // writing pole needed
        [InlineData(1, true, false, true, true, false)]
        [InlineData(2, true, false, true, true, true)]    // scan and entry poles needed
        [InlineData(2, true, false, true, false, false)]
        [InlineData(3, false, true, true, true, false)]   // delivery date always needed
        public void A_lot_naming_is_valid_only_with_the_fields_its_category_needs(byte idCategorie, bool livraison, bool redacteur, bool scan, bool saisie, bool valid)
        {
            // A lot naming is started with ServerCreate(1), then each optional field is set or
            // cleared from the row's flags, so IsValid sees exactly that combination.
            var lot = LotNommage.ServerCreate(1);
            lot.DateLivraisonPrevue = livraison ? new DateTime(2024, 5, 2) : (DateTime?)null;
            lot.IdPoleRedacteur = redacteur ? (short?)1 : null;
            lot.IdPoleScan = scan ? (short?)2 : null;
            lot.IdPoleSaisie = saisie ? (short?)3 : null;

            Assert.Equal(valid, lot.IsValid(idCategorie));
        }

        [Fact]
        public void A_subject_row_without_an_origin_can_be_copied()
        {
            // The source row has only an id and NoCalipse set. The copy constructor must accept
            // its null EntiteReferenceOrigin, keep it null and still carry NoCalipse.
            var copy = new Data.Matiere.MatiereListData(new Data.Matiere.MatiereListData(5) { NoCalipse = "M5" });

            Assert.Null(copy.EntiteReferenceOrigin);
            Assert.Equal("M5", copy.NoCalipse);
        }

        [Fact]
        public void An_online_digital_work_profile_cloned_from_a_template_keeps_its_accessibility()
        {
            var profil = new DescriptionPhysiqueData.PDD_OuvrageNumeriqueEnLigne { AdresseUrl = "https://example.org/livre", IsAccessible = true };
            profil.Accessibilites.Add(new DescriptionPhysiqueData.Accessibilite { IdGroupe = 3, IdLibelle = 12, CodeONIX = "04", Libelle = "Lisible par synthèse vocale" });

            // Clone is cast back to the derived profile type. The accessibility flag and list must
            // come along, with each list item copied rather than shared, as NotSame checks.
            var copy = (DescriptionPhysiqueData.PDD_OuvrageNumeriqueEnLigne)profil.Clone();

            Assert.True(copy.IsAccessible);
            var accessibilite = Assert.Single(copy.Accessibilites);
            Assert.Equal("04", accessibilite.CodeONIX);
            Assert.NotSame(profil.Accessibilites[0], accessibilite);
        }
    }
}
