/*
 * Checks the header text of a lot sheet, its file number, and the ids in the product result type
 * table. The Users table lets the header turn the creator's user id into that user's code.
 */
using System;
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Lot;
using SynoVex.Welnolia.Refonte.DataContracts.Utilisateur;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.ViewModels.Lot;
using SynoVex.Welnolia.Refonte.ViewModels.Produit;
using Xunit;

namespace SynoVex.Welnolia.Refonte.ViewModels.Tests
{
    /// <summary>Lot sheet header line and the product result types the settings check.</summary>
    public class LotProduitTests
    {
        private class Users : SystemeTableData
        {
            public Users(params UtilisateurData[] users) { m_UtilisateurData = new CodeLibelleData<int, UtilisateurData>(users); }
        }

        /// <summary>
        /// Only the planned delivery date varies; every lot is created by user 12.
        /// </summary>
        private static LotData Lot(DateTime? livraison)
        {
            return new LotData(1234)
            {
                Type = new IdLibelle<byte>(17, "Scan direct"),
                Categorie = new IdLibelle<byte>(1, "Document"),
                Etat = new IdLibelle<byte>(2, "Nommé"),
                Creation = QuandQui.ServerCreate(new DateTime(2024, 3, 5, 14, 7, 0), 12),
                DateLivraisonPrevue = livraison,
            };
        }

        [Fact]
        public void LotHeader_ShowsTypeCategoryStateCreatorAndDelivery()
        {
            var users = new Users(new UtilisateurData(12, "JDU", "Jean Dupont", 1, null));

            // Dates come out as day/month/year without leading zeros, and the creator appears as
            // code JDU rather than full name.
            Assert.Equal("Scan direct - Lot Document - Nommé - Création : 5/3/2024 (JDU) - Livraison prévue : 12/3/2024",
                Lot(new DateTime(2024, 3, 12)).Libelle(users));
            // With no delivery date the text still ends with the delivery caption, with nothing
            // after it; the file number is LOT followed by the id.
            Assert.EndsWith("Livraison prévue : ", Lot(null).Libelle(users));
            Assert.Equal("LOT1234", Lot(null).NoCalipse());
        }

        [Fact]
        public void ProductResultTypes_AreStaticAndRandomOnly()
        {
            Assert.Equal("Statique", ProduitTableData.TypeResultat.GetLibelle(1));
            Assert.Equal("Aléatoire", ProduitTableData.TypeResultat.GetLibelle(2));
            // Only ids 1 and 2 exist; 0 is not a result type.
            Assert.False(ProduitTableData.TypeResultat.ContainsId(0));
        }
    }
}
