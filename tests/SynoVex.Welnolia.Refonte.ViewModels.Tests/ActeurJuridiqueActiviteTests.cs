/*
 * Checks how the legal entity view model keeps category, legal form and activities consistent, and
 * which error it reports for each field. A small Tables set supplies two categories, three forms
 * each tied to a category and a country, and main and edition activities flagged for natural
 * persons or not. Edit builds the view model over an entity already set to category 1 and form 10.
 * Each test then changes properties through the view model or reads its errors.
 */
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ActeurJuridique;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.ActeurJuridique;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.ViewModels.Societe;
using Xunit;

namespace SynoVex.Welnolia.Refonte.ViewModels.Tests
{
    /// <summary>A legal entity's nationality, legal category, legal form and activities, as edited on its record.</summary>
    public class ActeurJuridiqueActiviteTests
    {
        // Activities: 1 Edition, 2 AutoEdition, 3 Commercialisation, 4 Diffusion; 2 is the only one for natural persons (category 4).
        private class Tables : ActeurJuridiqueTableData
        {
            /// <summary>
            /// Every list is assigned before InitialiseDerivedTables is called, so whatever it
            /// derives is built from the full tables.
            /// </summary>
            public Tables()
            {
                m_ActivitePrincipaleDataList = new List<ActivitePrincipaleData>
                {
                    new ActivitePrincipaleData { Id = 1, Libelle = "Edition", IsActiviteNonPersonnePhysique = true },
                    new ActivitePrincipaleData { Id = 2, Libelle = "Auto-édition", IsActivitePersonnePhysique = true },
                    new ActivitePrincipaleData { Id = 3, Libelle = "Commercialisation", IsActiviteNonPersonnePhysique = true },
                    new ActivitePrincipaleData { Id = 4, Libelle = "Diffusion", IsActiviteNonPersonnePhysique = true },
                };
                // The edition list mirrors the main activities, except that Diffusion has
                // Commercialisation (3) as parent, which the last edition-activity case relies on.
                m_ActiviteEditionDataList = new List<ActiviteEditionData>
                {
                    new ActiviteEditionData { Id = 1, Libelle = "Edition", IsActiviteNonPersonnePhysique = true },
                    new ActiviteEditionData { Id = 2, Libelle = "Auto-édition", IsActivitePersonnePhysique = true },
                    new ActiviteEditionData { Id = 3, Libelle = "Commercialisation", IsActiviteNonPersonnePhysique = true },
                    new ActiviteEditionData { Id = 4, Libelle = "Diffusion", IdParent = 3, IsActiviteNonPersonnePhysique = true },
                };
                m_CategorieJuridiqueList = new List<IdLibelle<byte>> { IdLibelle.New((byte)1, "Commerciale"), IdLibelle.New((byte)4, "Personne physique") };
                // Two forms belong to category 4, with countries 21 and 74; the category test
                // expects 40 even though 41 is listed first.
                m_FormeJuridiqueDataList = new List<FormeJuridiqueData>
                {
                    new FormeJuridiqueData { Id = 10, Libelle = "SARL", IdCategorieJuridique = 1, IdLocalitePays = 74 },
                    new FormeJuridiqueData { Id = 41, Libelle = "Sole trader", IdCategorieJuridique = 4, IdLocalitePays = 21 },
                    new FormeJuridiqueData { Id = 40, Libelle = "Entreprise individuelle", IdCategorieJuridique = 4, IdLocalitePays = 74 },
                };
                m_TypeContratAuteurList = new List<IdLibelle<short>>();
                InitialiseDerivedTables();
            }
        }

        /// <summary>
        /// Each call gets its own Tables and an entity in category 1 with the matching form 10, so
        /// only the activities, the nationality and the three flags vary between tests.
        /// </summary>
        private static ActeurJuridiqueActivitéCommonViewModel Edit(int nationalite, short principale, short edition, bool hasMarques = false, bool hasLiensDistribution = false, bool hasDepartementCommercial = false)
        {
            var acteur = new ActeurJuridiqueExNihilo { IdLocaliteNationalite = nationalite, IdCategorieJuridique = 1, IdFormeJuridique = 10, IdActivitePrincipale = principale, IdActiviteEdition = edition };
            return new ActeurJuridiqueActivitéCommonViewModel(acteur, new Tables(), new List<IdLibelle<int>>(), hasMarques,
                hasLiensDeCommercialisationDistribution: hasLiensDistribution, hasExplicitDépartementCommercial: hasDepartementCommercial);
        }

        [Fact]
        public void ChangingTheCategory_RepicksFormAndActivitiesAllowedForIt()
        {
            var vm = Edit(74, 1, 1);

            // Category 4 allows only activity 2 in both lists, so moving to it must reset both
            // activities to 2 and the form to a category-4 form, leaving no error.
            vm.IdCategorieJuridique = 4;

            Assert.Equal(40, vm.IdFormeJuridique);      // the French form of the category comes first
            Assert.Equal(2, vm.IdActivitePrincipale);
            Assert.Equal(2, vm.IdActiviteEdition);
            Assert.Null(vm.Error);
        }

        [Theory]
        [InlineData(74, "La forme juridique est obligatoire pour la France")]
        [InlineData(21, null)]
        public void NoLegalForm_IsRefusedOnlyForFrance(int nationalite, string expected)
        {
            var vm = Edit(nationalite, 1, 1);
            // The indexer returns the error text for the named property, or null when it accepts
            // the value.
            vm.IdFormeJuridique = -1;

            Assert.Equal(expected, vm["IdFormeJuridique"]);
        }

        [Theory]
        [InlineData(3, 3, true, false, false, true)]   // brands need a publishing activity
        [InlineData(1, 1, true, false, false, false)]
        [InlineData(4, 4, false, true, false, true)]   // distribution links need a distributing activity
        [InlineData(4, 4, false, true, true, false)]   // unless a commercial department carries them
        [InlineData(1, 4, false, false, false, true)]  // the edition activity must follow the main one
        public void EditionActivity_FollowsWhatTheEntityCarries(short principale, short edition, bool hasMarques, bool hasLiensDistribution, bool hasDepartementCommercial, bool refused)
        {
            // E.g. the last row keeps main activity 1 with edition activity 4, whose parent is 3,
            // and is refused; with 3 and 3 it is only the brands that make it fail.
            var vm = Edit(74, principale, edition, hasMarques, hasLiensDistribution, hasDepartementCommercial);

            Assert.Equal(refused, vm["IdActiviteEdition"] != null);
        }
    }
}
