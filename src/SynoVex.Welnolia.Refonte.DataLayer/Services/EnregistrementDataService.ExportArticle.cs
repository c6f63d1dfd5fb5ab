/*
 * Fills, in place, export objects that the caller supplies keyed by record id.
 * FillArticleExportData reads the EANs, ISBNs and ISBN13s of all records in three queries, and
 * their prices with distribution, market and currency in a fourth. It then splits each record's
 * codes by type and its prices between the main market and the others. FillDilicomExportData
 * keeps, for each record, the latest ImportsDILICOM_MouvementArticle on one of its EANs and copies
 * that article's fields. Both methods return at once on an empty dictionary, and records with no
 * matching rows keep the values they came with.
 */
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.DataLayer.Data;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    /// <summary>Article and Dilicom export data of records, read from their EANs, markets and Dilicom movements.</summary>
    public partial class EnregistrementDataService : EnregistrementTableData
    {
        /// <summary>
        /// Every key must already have an ArticleExportData; the method only adds to its lists and
        /// sets its fields.
        /// </summary>
        internal static void FillArticleExportData(DescriptionPhysiqueDataService descriptionPhysiqueDataService, Dictionary<int, ArticleExportData> idEnregistrementToArticleExportData, RefonteDataContext rdc)
        {
            var ids = idEnregistrementToArticleExportData.Keys.ToArray();
            if (ids.Length == 0) return;
            // Sorting by Rang makes a record's first EAN the one with the lowest rank. That EAN
            // supplies the record-level flags and decides which prices belong to the main market.
            var eans = rdc.Enregistrement_EAN.Where(e => ids.Contains(e.IdEnregistrement)).OrderBy(e => e.Rang).ToLookup(e => e.IdEnregistrement);
            var isbns = rdc.Enregistrement_ISBN.Where(i => ids.Contains(i.IdEnregistrement)).OrderBy(i => i.Rang).ToLookup(i => i.IdEnregistrement);
            var isbn13s = rdc.Enregistrement_ISBN13.Where(i => ids.Contains(i.IdEnregistrement)).OrderBy(i => i.Rang).ToLookup(i => i.IdEnregistrement);
            // Prices reach a record only through distribution, market and EAN. The rows are
            // fetched with ToList and grouped in memory by the market's EAN id, so prix[e.Id]
            // gives the prices of one EAN.
            var prix = rdc.Enregistrement_Prix.Where(p => ids.Contains(p.Enregistrement_Distribution.Enregistrement_Marche.Enregistrement_EAN.IdEnregistrement))
                .Select(p => new { p, p.Enregistrement_Distribution, p.Enregistrement_Distribution.Enregistrement_Marche, Devise = p.Enregistrement_Distribution.Enregistrement_Marche.Global_Devise.Code })
                .ToList().ToLookup(x => x.Enregistrement_Marche.IdEAN);
            foreach (var id in ids)
            {
                var data = idEnregistrementToArticleExportData[id];
                // A record without EANs leaves these flags unset and gets no prices, because the
                // price loop walks its EANs.
                var first = eans[id].FirstOrDefault();
                if (first != null)
                {
                    data.m_Force = first.Force;
                    data.m_Designation = first.Designation;
                    data.m_Scolaire = first.Scolaire;
                    data.m_ImpressionDemande = first.ImpressionDemande;
                }
                foreach (var e in eans[id])
                    ListByType(e.Type, data.m_EanJusteList, data.m_EanOtherList, data.m_EanPrecedentList).Add(new ArticleExportData.TEan(e.Type, e.EAN));
                foreach (var i in isbns[id])
                    ListByType(i.Type, data.m_IsbnJusteList, data.m_IsbnOtherList, data.m_IsbnPrecedentList).Add(new ArticleExportData.TIsbn(i.Type, i.InPrint, i.ISBN));
                foreach (var i in isbn13s[id])
                    ListByType(i.Type, data.m_Isbn13JusteList, data.m_Isbn13OtherList, data.m_Isbn13PrecedentList).Add(new ArticleExportData.TIsbn(i.Type, i.InPrint, i.ISBN));
                // The main market is the French one on the first EAN; every other market becomes an "autre marché".
                foreach (var x in eans[id].SelectMany(e => prix[e.Id]))
                {
                    var tprix = new ArticleExportData.TPrix(x.p.IdTypePrix, x.p.DateDebut, x.p.DateFin, x.Devise, x.p.PrixHT1, x.p.PrixHT2, x.p.PrixHT3, x.p.PrixTTC,
                        x.p.TVA1, x.p.TVA2, x.p.TVA3, x.p.IdIndicateurTVA7, x.p.IdIndicateurTVA5_5);
                    // Example: a record has EANs at rank 1 and rank 2, each with a price in
                    // IdPaysMarche. The rank-1 price goes to m_PrixList and sets the publication
                    // date, availability, gencod and distributor. The rank-2 price becomes an
                    // autre marché entry. If there are several main-market prices, the last one
                    // read sets these fields and every one is added.
                    if (x.Enregistrement_Marche.IdPays == IdPaysMarche && x.Enregistrement_Marche.IdEAN == first.Id)
                    {
                        data.m_DateParution = x.Enregistrement_Marche.DateParution;
                        data.m_IdDisponibilite = x.Enregistrement_Distribution.IdDisponibilite;
                        data.m_Gencod = x.Enregistrement_Distribution.Gencod;
                        data.m_IdDistributeur = x.Enregistrement_Distribution.IdDistributeur;
                        data.m_CodeDistributeur = x.Enregistrement_Distribution.CodeDistributeur;
                        data.m_PrixList.Add(tprix);
                    }
                    else
                        data.m_AutreMarcheList.Add(new ArticleExportData.TAutreMarche(tprix, x.Enregistrement_Marche.DateParution, x.Enregistrement_Distribution.IdDisponibilite, x.Enregistrement_Marche.IdPays));
                }
                // A record counts as published when its publication date is known and its
                // availability is neither "to be published" nor "cancelled". Without a main-market
                // price, the date and availability are whatever the object held before the call.
                data.m_IndicateurParu = data.m_DateParution != null && data.m_IdDisponibilite != Disponibilite.AParaitre.GetId()
                    && data.m_IdDisponibilite != Disponibilite.ParutionAnnulée.GetId();
            }
        }

        /// <summary>Juste codes ("n") go to the first list, erroneous ones to the second, used ones to the third.</summary>
        private static List<T> ListByType<T>(string type, List<T> juste, List<T> other, List<T> precedent) =>
            type == TypeIsbnEan.Juste ? juste : type == TypeIsbnEan.Utilise ? precedent : other;

        /// <summary>
        /// Every key must already have a DilicomExportData; only records with a movement get
        /// m_HasData set to true.
        /// </summary>
        internal static void FillDilicomExportData(Dictionary<int, DilicomExportData> idEnregistrementToDilicomExportData, RefonteDataContext rdc)
        {
            var ids = idEnregistrementToDilicomExportData.Keys.ToArray();
            if (ids.Length == 0) return;
            // The latest Dilicom movement linked to one of the record's EANs gives the data.
            var articles = rdc.ImportsDILICOM_MouvementArticle
                .Where(ma => ma.IdEAN != null && ids.Contains(ma.Enregistrement_EAN.IdEnregistrement) && ma.ImportsDILICOM_Article != null)
                .Select(ma => new { ma.Enregistrement_EAN.IdEnregistrement, ma, a = ma.ImportsDILICOM_Article })
                .ToList().GroupBy(x => x.IdEnregistrement).Select(g => g.OrderByDescending(x => x.ma.DateCreation).First());
            foreach (var x in articles)
            {
                var d = idEnregistrementToDilicomExportData[x.IdEnregistrement];
                var a = x.a;
                d.m_HasData = true;
                d.m_DateParution = a.DateParution;
                d.m_TypeProduit = a.TypeProduit;
                d.m_DateFinCommercialisation = a.DateFinCommercialisation;
                d.m_LibelleStandard = a.LibelleStandard;
                d.m_LibelleEtendu = a.LibelleEtendu;
                d.m_LibelleCaisse = a.LibelleCaisse;
                d.m_Editeur = a.Editeur;
                d.m_Collection = a.Collection;
                d.m_MnemoniqueCollection = a.MnemoniqueCollection;
                d.m_NumeroCollection = a.NumeroCollection;
                d.m_Auteur = a.Auteur;
                d.m_PresentationMagasin = a.PresentationMagasin;
                d.m_PresentationEditeur = a.PresentationEditeur;
                d.m_IsbnEditeur = a.IsbnEditeur;
                d.m_Isbn10 = a.IsbnArticle;
                d.m_CodeTheme = a.Theme;
                // The same Theme value fills both the theme code and the theme id.
                d.m_IdTheme = a.Theme;
                d.m_CodeProduitLie = a.ProduitLie;
                d.m_EanProduitLie = a.EAN13ProduitLie;
                d.m_CommandableRevendeur = a.CommandableParUnite;
                d.m_LotSecable = a.VenteEnColisMixte;
                d.m_CodeSymbolisation = a.Symbolisation;
                d.m_CodeDiffusion = a.Diffusion;
                d.m_NombreDeReferences = a.NombreDeReferences;
                // The movement code and the movement's creation date become the movement and the
                // application date.
                d.m_MouvementArticle = x.ma.Mouvement;
                d.m_DateApplication = x.ma.DateCreation;
            }
        }
    }
}
