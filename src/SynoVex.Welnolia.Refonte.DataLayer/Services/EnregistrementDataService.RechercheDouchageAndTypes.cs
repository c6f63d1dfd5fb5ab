/*
 * Builds one douchage row per distinct EAN and declares small data holders used by this partial
 * class. Each row is first matched to an active linked EAN of type "n". With a match, the row is
 * filled from that record: its details, latest lot, source, market for IdPaysMarche and price.
 * Without a match, the row is filled from the latest redaction with that native EAN and the latest
 * DILICOM movement. The market lookup depends on the IdPaysMarche member of the class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Transactions;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
  public partial class EnregistrementDataService : EnregistrementTableData
  {
    /// <summary>
    /// Only the first reference of each EAN is kept, and rows come out in order of first
    /// appearance: references A, B, A' give rows A and B. Every row then issues several separate
    /// queries, so the cost grows with the number of EANs.
    /// </summary>
    public IList<RechercheDouchageListData> RechercheDouchageEAN(IList<RechercheDouchageReference> references, RefonteDataContext rdc)
    {

      // Les douchages sont centrée sur les EAN -> group by EAN
      // Certains fichiers fournisseurs ne renvoient pas les données en double,
      // ou ignorent les deuxièmes lignes par rapport a la commande. Cela arrive 
      // lorsque le douchage est l'EAN 2 d'un enregistrement (Vrai EAN : 9782020077389, EAN natif 9782020076894)
      var douchageList = references.ToLookup(r => r.EAN).Select(g => new RechercheDouchageListData(g.First())).ToList();
      // The list is used in Contains, so the EAN lookup runs as a single set query instead of one
      // query per EAN.
      var eans = douchageList.Select(d => d.EAN).ToList();

      // trouve des EAN liés actifs aux données de douchage cherchées
      var eanDataQuery = from e in rdc.Enregistrement_EAN
                    where eans.Contains(e.EAN) && e.Type == "n"
                    select new EANEnregistrementData
                      {
                          EAN = e.EAN,
                          IdEnregistrement = e.IdEnregistrement,
                          IdMarche = e.Enregistrement_Marche.Where(m => m.IdPays == IdPaysMarche).Select(m => (int?)m.Id).FirstOrDefault(),
                      };
      var eanDataDic = new Dictionary<string, EANEnregistrementData>();
      foreach (var ed in eanDataQuery)
      {
        // If one EAN is linked to several records, the row read last replaces the earlier ones;
        // the query has no ordering.
        eanDataDic[ed.EAN] = ed;
      }

      // recupère des info sur les enregistrements liés
      var idEnregistrements = eanDataDic.Values.Select(e => e.IdEnregistrement).Distinct().ToList();
      // The result is indexed by record id below, so it must hold an entry for every id gathered
      // here.
      var enregistrementDetails = GetEnregistrementListData(idEnregistrements, rdc, false, null);

      // Croisement des données
      foreach (var douchageData in douchageList)
      {
        if (eanDataDic.ContainsKey(douchageData.EAN))
        {
          // un EAN lié a été trouvé

          // info sur l'enregistrement rattaché
          var eanData = eanDataDic[douchageData.EAN];
          var enregistrement = enregistrementDetails[eanData.IdEnregistrement];

          // trace l'enregistrement rattaché et la clef DILICOM
          douchageData.IdEnregistrement = eanData.IdEnregistrement;
          douchageData.EnregistrementListData = enregistrement;
          // A linked row never carries a DILICOM article id; only the unlinked branch sets one.
          douchageData.IdArticleDilicom = null;

          // recherche lot ouvert
          var lotOuvert = rdc.Enregistrement_Enregistrement.Where(ee => ee.IdEnregistrementLie == eanData.IdEnregistrement)
            .Union(rdc.Enregistrement_Enregistrement.Where(ee => ee.Id == eanData.IdEnregistrement))
            .OrderByDescending(ee => ee.Id).FirstOrDefault();

          // The lot is the highest-Id row among the records linked to this one plus the record
          // itself. For example, record 10 with linked records 12 and 15 gives 15. IdFlux is kept
          // only when the lot text is non-empty.
          douchageData.LotOuvert = LotOuvert(lotOuvert);
          douchageData.IdFlux = string.IsNullOrEmpty(douchageData.LotOuvert)
                                  ? default(byte?)
                                  : lotOuvert.Lot_Lot?.IdFlux;

          douchageData.Titre = enregistrement.Titre;
          douchageData.Marque = enregistrement.Marques;
          douchageData.Distributeur = enregistrement.Distributeurs;
          douchageData.CodesDistributeur = enregistrement.CodesDistributeur;
          // An empty follower is shown as the literal "Aucun".
          douchageData.IdUtilisateurSuiviPar = string.IsNullOrEmpty(enregistrement.IdUtilisateurSuiviPar) ? "Aucun" : enregistrement.IdUtilisateurSuiviPar;
          douchageData.RaisonInaccessibilité = enregistrement.RaisonInaccessibilité;
          // celon la requete sql, il faut rechercher le source de la mini notice la plus recente
          string sourceTexte = (from em in rdc.Enregistrement_Mouvement
                                where em.IdEnregistrement == eanData.IdEnregistrement
                                select em.ImportsFichiers_MiniNoticeMouvement.ImportsFichiers_MiniNotice.ImportsFichiers_Fichier.Systeme_Fournisseur.Libelle)
                                .FirstOrDefault();
          // When the record has no fiche, FirstOrDefault on a byte gives 0.
          byte sourceId = (from ef in rdc.Enregistrement_Fiche
                        where ef.IdEnregistrement == eanData.IdEnregistrement
                           select ef.IdSource).FirstOrDefault();

          // The supplier label found through a movement wins. Otherwise a fiche source equal to
          // Welnolia gives its name, and any other id gives "Calipse".
          douchageData.Source = sourceTexte ?? (sourceId == Source.Welnolia.GetId() ? Source.Welnolia.GetName() : "Calipse");

          // With no market for IdPaysMarche, both the publication date and the price stay null.
          var marchefr = eanData.IdMarche.HasValue ? rdc.Enregistrement_Marche.Single(m => m.Id == eanData.IdMarche) : null;
          douchageData.DateParution = marchefr?.DateParution;

          // disponibilité et prix 
          douchageData.IdDisponibilité = enregistrement.IdDisponibilite;
          douchageData.Collection = enregistrement.Series;

          // The price is the sale price of the first distribution of that market.
          var prix = marchefr?.Enregistrement_Distribution.FirstOrDefault()?.Enregistrement_Prix.FirstOrDefault(p => p.IdTypePrix == Constants.Enregistrement.TypePrix.IdPrixVente);
          if (prix == null && marchefr != null) // si il n'y a pas de prix pour le fichier LDS, prend pour le premier importé
          {
            // Fallback: the first price of any type in that same first distribution.
            prix = marchefr.Enregistrement_Distribution.FirstOrDefault()?.Enregistrement_Prix.FirstOrDefault();
          }

          douchageData.PrixTTC = prix?.PrixTTC;
          douchageData.IdNiveauComplétude = enregistrement.IdNiveauCompletude;
          douchageData.LivreEnMain = enregistrement.LivreEnMain;
          douchageData.Couverture = enregistrement.HasCouverture;
          douchageData.QuatrièmeCouverture = enregistrement.HasArgumentaire;
          douchageData.TDM = enregistrement.HasTableDesMatieres;
          douchageData.IdUtilisateurCRE = lotOuvert.Enregistrement_Redaction?.IdUtilisateurCreation;
          douchageData.IdUtilisateurSuiviPar = string.IsNullOrEmpty(enregistrement.IdUtilisateurSuiviPar) ? "Aucun" : enregistrement.IdUtilisateurSuiviPar;
        }
        else
        {
          // l'EAN n'est actuellement lié a aucun enregistrement

          // Lot en cours / AEncoder
          var redaction = rdc.Enregistrement_Redaction.OrderByDescending(r => r.IdEnregistrement)
            .FirstOrDefault(r => r.EanNatif == douchageData.EAN);

          // The redaction chosen is the one with the highest IdEnregistrement for this native EAN.
          // Its completeness is forced to the redaction level and the back cover to false. A null
          // cover or TDM flag counts as false.
          if (redaction != null)
          {
            var lot = redaction.Enregistrement_Enregistrement;
            douchageData.LotOuvert = LotOuvert(lot);
            douchageData.IdFlux = string.IsNullOrEmpty(douchageData.LotOuvert) ? default(byte?) : lot.Lot_Lot?.IdFlux;
            douchageData.IdNiveauComplétude = NiveauCompletude.IdRedaction;
            douchageData.LivreEnMain = false;
            douchageData.Couverture = redaction.HasCouverture.GetValueOrDefault();
            douchageData.QuatrièmeCouverture = false;
            douchageData.TDM = redaction.HasTDM.GetValueOrDefault();
            douchageData.IdUtilisateurCRE = redaction.IdUtilisateurCreation;
          }

          // trouver si on peut douchage dilicom
          var dilicom = rdc.ImportsDILICOM_MouvementArticle.OrderByDescending(a => a.Id).FirstOrDefault(a => a.EAN13 == douchageData.EAN);
          // The latest DILICOM movement (highest Id) for the EAN supplies the distributor, title,
          // brand, date, collection, availability and price. It marks the source as "Dilicom".
          if (dilicom != null)
          {
            var article = dilicom.ImportsDILICOM_Article;
            var tarif = dilicom.ImportsDILICOM_Tarif.FirstOrDefault();
            douchageData.IdArticleDilicom = dilicom.Id;

            if (!string.IsNullOrEmpty(dilicom.GencodDistributeur))
            {
              // The CNUF gencod leads to a legal actor through its commercial department.
              int? idDistributeur = (from d in rdc.Societe_DepartementCommercial
                                    where d.CnufDistributeur == dilicom.GencodDistributeur
                                    select d.IdActeurJuridique).FirstOrDefault();

              if (idDistributeur.HasValue)
              {
                // The name kept is the long label of reference type on an appellation whose
                // DateFin is empty.
                var distributeur = (from s in rdc.Societe_LibelleActeurJuridique
                                    where s.Societe_AppellationActeurJuridique.IdActeurJuridique == idDistributeur
                                    && s.Societe_AppellationActeurJuridique.DateFin.Length == 0
                                    && s.Societe_TypeLibelle.Id == Constants.Societe.TypeLibelle.IdReference
                                    select s.FormeLongue).FirstOrDefault();
                douchageData.Distributeur = distributeur;
              }
            }
            else
            {
              douchageData.Distributeur = dilicom.GencodDistributeur;
            }

            douchageData.Source = "Dilicom";

            if (article != null)
            {
              douchageData.Titre = article.LibelleEtendu;
              douchageData.Marque = article.Editeur;
              douchageData.DateParution = article.DateParution;
              douchageData.Collection = article.Collection;
            }

            if (tarif != null)
            {
              // The DILICOM availability code is mapped to the internal availability id, then
              // narrowed to byte.
              douchageData.IdDisponibilité = (byte)SynoVex.Welnolia.Refonte.Constants.DILICOM.CodeDisponibilite.MapDisponibilite(tarif.Disponibilite);
              douchageData.PrixTTC = tarif.PrixTTC;
            }
          }
        }
      }

      return douchageList;
    }

    /// <summary>
    /// Pairs an IsuListData with its sort keys: lot type rank, title sort text and brand
    /// classification.
    /// </summary>
    private class IsuSearchData
    {
      public IsuListData listData;
      public byte rangTypeLot;
      public string titreSort;
      public string marqueClassement;
    }

    /// <summary>
    /// Lets a collection typed as IComparable be sorted with RaisonInaccessibilitéComparer; it is
    /// used only through the shared Instance, as the constructor is private.
    /// </summary>
    private class LocalRaisonInaccessibilitéComparer : IComparer<IComparable>
    {
      private LocalRaisonInaccessibilitéComparer()
      {
      }

      /// <summary>
      /// Comparer qui trie une collection d'objet IComparable de type RaisonInaccessibilité pour créer une représentation courte et lisible de la RaisonInaccessibilité
      /// </summary>      
      public int Compare(IComparable x, IComparable y)
      {
        // Both arguments must be RaisonInaccessibilité values, otherwise the cast throws.
        return RaisonInaccessibilitéComparer.Instance.Compare((RaisonInaccessibilité)x, (RaisonInaccessibilité)y);
      }

      public static readonly LocalRaisonInaccessibilitéComparer Instance = new LocalRaisonInaccessibilitéComparer();
    }

    /// <summary>
    /// Groups, for one record, its fiche values, redaction and control-action flags, physical
    /// description, theme, CLIL id and PNB flag.
    /// </summary>
    private class EnregistrementInfo
    {
      public int IdEnregistrement;
      public FicheData Fiche;
      public bool IsRedaction;
      public bool HasControleAction;
      public Enregistrement_DescriptionPhysique DescriptionPhysique;
      public int? Theme;
      public int? IdCLIL_FEL;
      public bool PNB;

      /// <summary>
      /// Creation and update audit values are properties while the other values are plain fields.
      /// </summary>
      public class FicheData : IEntityReservoir
      {
        public byte IdNiveauCompletude;
        public bool LivreEnMain;
        public bool CNL;
        public bool Accessibilite;
        public int? NumeroLH_AP;
        public int? NumeroLH_LDS;
        public string Resume;
        public string MentionEdition1;
        public string MentionEdition2;
        public short? IdCategorie;
        public int? IdRacineEditoriale;
        public bool ContenuCoffret;
        public int? IdDernierMouvement;
        public int? IdActeurJuridiqueOrigineContenu;
        public bool EmbargoResume;
        public DateTime? DateLeveeEmbargoDiffusion;

        public DateTime QuandCreation { get; set; }
        public int IdUtilisateurCreation { get; set; }
        public DateTime? QuandMiseAJour { get; set; }
        public int? IdUtilisateurMiseAJour { get; set; }
      }
    }
    
    /// <summary>
    /// The debugger shows the event as type/date.
    /// </summary>
    [DebuggerDisplay("{TypeEvenement}/{Quand}")]
    public class EvenementData
    {
      public int IdEvenement { get; private set; }
      public TypeEvenement TypeEvenement { get; set; }
      public DateTime Quand { get; set; }
      public List<Tuple<int, DateTime>> IdEnregistrementLiéQuandList { get; set; }
      /// <summary>
      /// Built from a stored event: IdEvenement is copied and the linked-record list stays null.
      /// </summary>
      internal EvenementData(Enregistrement_Evenement dbEvenement)
      {
        IdEvenement = dbEvenement.Id;
        TypeEvenement = (TypeEvenement)dbEvenement.IdTypeEvenement;
        Quand = dbEvenement.Quand;
      }

      /// <summary>
      /// Built in memory: IdEvenement stays 0 and the list of linked record id and date pairs is
      /// taken as given.
      /// </summary>
      internal EvenementData(TypeEvenement typeEvenement, DateTime quand, List<Tuple<int, DateTime>> idEnregistrementLiéQuandList)
      {
        TypeEvenement = typeEvenement;
        Quand = quand;
        IdEnregistrementLiéQuandList = idEnregistrementLiéQuandList;
      }
    }

    /// <summary>
    /// Link found for one EAN in the douchage search; IdMarche is null when the record has no
    /// market for IdPaysMarche.
    /// </summary>
    private class EANEnregistrementData
    {
      public string EAN;
      public int IdEnregistrement;
      public int? IdMarche;
    }
  }
}
