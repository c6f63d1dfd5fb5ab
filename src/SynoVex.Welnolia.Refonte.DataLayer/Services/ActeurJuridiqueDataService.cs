/*
 * Reads companies (acteurs juridiques) and their commercial and editorial departments from a
 * RefonteDataContext and turns them into list rows and detail objects. The detail builders hand
 * contact, linking and commercialisation parts to the services given to the constructor, and fill
 * the rest with LINQ queries. Reference labels are resolved in bulk through the static
 * GetAJLibelleReferenceActive and GetDELibelleReferenceActive helpers. These helpers always return
 * an entry for every requested id, using a «NoCalipse» placeholder when none is found, so callers
 * can index the result without checking. A commercial department shares its id with its acteur
 * juridique, which is why the ids pass between the two kinds of lookup unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Constants.Societe;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services.GestionHelpers;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility;
using ActeurJuridiqueData = SynoVex.Welnolia.Refonte.DataContracts.Data.Societe.ActeurJuridiqueData;
using DepartementCommercialData = SynoVex.Welnolia.Refonte.DataContracts.Data.Societe.DepartementCommercialData;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class ActeurJuridiqueDataService : ActeurJuridiqueTableData
    {
        /// <summary>
        /// Largest number of ids sent in one Contains query. GetAJLibelleReferenceActiveIf splits
        /// its input into chunks of this size, so 2500 ids run as three queries of 1024, 1024 and
        /// 452.
        /// </summary>
        private const int m_MaxLINQContainsCount = 1024;

        /// <summary>
        /// Collaborating services set once by the constructor and used by the detail builders to
        /// fill nested parts such as localités, product and label types, contact links and
        /// commercialisation data.
        /// </summary>
        private readonly GlobalDataService m_GlobalDataService;
        private readonly SocieteDataService m_SocieteDataService;
        private readonly MoyenDeLiaisonDataService m_MoyenDeLiaisonDataService;
        private readonly ContactDataService m_ContactDataService;
        private readonly CommercialisationDataService m_CommercialisationDataService;

        /// <summary>
        /// Gestion block lists passed to CommonDataUtils.SetBlockGestionDataList by
        /// GetActeurJuridiqueData, GetDepartementCommercialData and GetDepartementEditorialData.
        /// Being volatile, each read sees the latest reference written from any thread.
        /// </summary>
        private volatile IList<IdLibelle<short>> m_BlockGestionActeurJuridiqueList;
        private volatile IList<IdLibelle<short>> m_BlockGestionDepartementCommercialList;
        private volatile IList<IdLibelle<short>> m_BlockGestionDepartementEditorialList;

        /// <summary>
        /// Gathers the reference lists that clients need to edit an acteur juridique into one
        /// TableData object. ActivitéDépartementCommercialData.List is read statically, and the
        /// other lists are read from this instance.
        /// </summary>
        public DataContracts.ActeurJuridique.TableData GetTableData()
        {
            return new DataContracts.ActeurJuridique.TableData
            {
                ActivitéDépartementCommercialDataList = ActivitéDépartementCommercialData.List,
                ActiviteEditionDataList = ActiviteEditionDataList,
                ActivitePrincipaleDataList = ActivitePrincipaleDataList,
                CategorieJuridiqueList = CategorieJuridiqueList,
                FormeJuridiqueDataList = FormeJuridiqueDataList,
                TypeContratAuteurList = TypeContratAuteurList
            };
        }

        /// <summary>
        /// Stores the collaborators only. Nothing is queried here, so the data context is passed to
        /// each method instead.
        /// </summary>
        internal ActeurJuridiqueDataService(GlobalDataService globalDataService,
            SocieteDataService societeDataService,
            MoyenDeLiaisonDataService moyenDeLiaisonDataService,
            ContactDataService contactDataService,
            CommercialisationDataService commercialisationDataService)
        {
            m_GlobalDataService = globalDataService;
            m_SocieteDataService = societeDataService;
            m_MoyenDeLiaisonDataService = moyenDeLiaisonDataService;
            m_ContactDataService = contactDataService;
            m_CommercialisationDataService = commercialisationDataService;
        }

        /// <summary>
        /// Builds the summary row for one acteur juridique. When the acteur does not exist, the row
        /// keeps only its id, NoCalipse and a «NoCalipse» placeholder label.
        /// </summary>
        public SocieteListData GetActeurJuridiqueListData(int idActeurJuridique, RefonteDataContext rdc)
        {
            var data = new SocieteListData(TypeEntite.IdActeurJuridique, idActeurJuridique);
            data.NoCalipse = global::SynoVex.Welnolia.Refonte.Constants.Societe.ActeurJuridique.NoCalipse(idActeurJuridique);
            data.Libelle = "«" + data.NoCalipse + "»";
            var aj = rdc.Societe_ActeurJuridique.FirstOrDefault(x => x.Id == idActeurJuridique);
            if (aj == null)
            {
                return data;
            }

            // The first Reference label of an appellation with an empty DateFin replaces the
            // placeholder. If no such label exists, the placeholder stays even though the acteur
            // exists.
            var idLibelleType = Constants.Societe.TypeLibelle.IdReference;
            var libelle = (from slaj in rdc.Societe_LibelleActeurJuridique
                       where slaj.Societe_AppellationActeurJuridique.IdActeurJuridique == idActeurJuridique
                             && slaj.Societe_AppellationActeurJuridique.DateFin == string.Empty
                             && slaj.IdTypeLibelle == idLibelleType
                       select slaj.FormeLongue).FirstOrDefault();
            if (libelle != null)
            {
                data.Libelle = libelle;
            }

            data.IdCategorieJuridique = aj.IdCategorieJuridique;
            data.Etat = (Etat)aj.IdEtat;
            data.Statut = (Statut)aj.IdStatut;
            data.IdFormeJuridique = aj.IdFormeJuridique;
            data.DateDebut = DateUtils.Cleanup(aj.DateDebut);
            data.DateFin = DateUtils.Cleanup(aj.DateFin);
            data.IdNationalite = aj.IdLocaliteNationalite;

            // Only commercial department rows with Visible == 0 count here. SingleOrDefault throws
            // if more than one matches, and gives null when none does.
            var dcs = from sdc in rdc.Societe_DepartementCommercial
                       where sdc.IdActeurJuridique == idActeurJuridique && sdc.Visible == 0
                       select sdc.CnufDistributeur;
            data.CNUFDistributeur = dcs.SingleOrDefault();
            // The value is normalised so the row never carries null or surrounding spaces. Null or
            // blank becomes an empty string, and anything else is trimmed.
            if (string.IsNullOrWhiteSpace(data.CNUFDistributeur))
            {
                data.CNUFDistributeur = string.Empty;
            }
            else
            {
                data.CNUFDistributeur = data.CNUFDistributeur.Trim();
            }

            // Identifiers are split into two comma-separated strings, with Cnuf identifiers in
            // CNUFs and every other type in IdentifiantsNationaux. Ordering by type keeps equal
            // types together. For example, Cnuf "A", Cnuf "B" and one other "X" give CNUFs "A, B"
            // and IdentifiantsNationaux "X".
            data.CNUFs = string.Empty;
            data.IdentifiantsNationaux = string.Empty;
            foreach (var sin in aj.Societe_IdentifiantNationalActeurJuridique.OrderBy(sin => sin.IdTypeIdentifiantNational))
            {
                if (sin.IdTypeIdentifiantNational == (byte) Constants.Societe.TypeIdentifiantNational.IdCnuf)
                {
                    if (data.CNUFs.Length > 0)
                    {
                        data.CNUFs += ", ";
                    }
                    data.CNUFs += sin.Identifiant;
                }
                else
                {
                    if (data.IdentifiantsNationaux.Length > 0)
                    {
                        data.IdentifiantsNationaux += ", ";
                    }
                    data.IdentifiantsNationaux += sin.Identifiant;
                }
            }

            // CntMarques counts every marque the acteur owns, even those that contribute no ISBN
            // segment.
            var idsMarques = aj.Societe_Marque.Select(sm => sm.Id).ToList();
            data.CntMarques = idsMarques.Count;

            // Segments from all marques are merged into a HashSet so a segment shared by two
            // marques appears once, then sorted and joined. The indexer assumes the map returned
            // by GetSegmentsISBN holds a key for each marque id.
            var hashSet = new HashSet<string>();
            var idToSegmentsISBN = MarqueDataService.GetSegmentsISBN(idsMarques, true, rdc, false);
            foreach (var idMarque in idsMarques)
            {
                var segmentsISBN = idToSegmentsISBN[idMarque];
                hashSet.UnionWith(segmentsISBN);
            }

            var segmentsISBNs = hashSet.OrderBy(p => p).ToArray();
            data.SegmentsISBN = StringUtils.Join(segmentsISBNs);

            return data;
        }

        /// <summary>
        /// The commercial department id is used directly as the acteur juridique id, because both
        /// entities share it.
        /// </summary>
        internal SocieteListData GetDepartementCommercialListData(int idDepartementCommercial, RefonteDataContext rdc)
        {
            int idActeurJuridique = idDepartementCommercial;
            var data = new SocieteListData(TypeEntite.IdDepartementCommercial, idDepartementCommercial);

            var idTypeLibelle = Constants.Societe.TypeLibelle.IdReference;
            // One query fetches the reference label of an appellation with an empty DateFin, the
            // department, the acteur's status and whether the department has any commercialisation
            // link. This avoids separate round trips for each.
            var libelleActive = (from slaj in rdc.Societe_LibelleActeurJuridique
                       where slaj.Societe_AppellationActeurJuridique.IdActeurJuridique == idActeurJuridique
                             && slaj.Societe_AppellationActeurJuridique.DateFin == string.Empty
                             && slaj.IdTypeLibelle == idTypeLibelle
                       select new
                       {
                           Societe_LibelleActeurJuridique = slaj,
                           slaj.Societe_AppellationActeurJuridique.Societe_ActeurJuridique.Societe_DepartementCommercial,
                           StatutActeurJuridique = (Statut) slaj.Societe_AppellationActeurJuridique.Societe_ActeurJuridique.IdStatut,
                           HasLienCommercialisation = slaj.Societe_AppellationActeurJuridique.Societe_ActeurJuridique.Societe_DepartementCommercial.Commercialisation_Lien.Any()
                       }).FirstOrDefault();

            // The placeholder is used when there is no such label, or when the acteur has a label
            // but no commercial department. In those cases Statut and CNUFDistributeur are left
            // unset.
            if (libelleActive == null || libelleActive.Societe_DepartementCommercial == null)
            {
                data.NoCalipse = global::SynoVex.Welnolia.Refonte.Constants.Societe.DepartementCommercial.NoCalipse(idDepartementCommercial);
                data.Libelle = "«" + data.NoCalipse + "»";
            }
            else
            {
                // NoCalipse here comes from the department entity, not from the constant helper
                // used in the fallback branch.
                data.NoCalipse = libelleActive.Societe_DepartementCommercial.NoCalipse();
                data.Libelle = libelleActive.Societe_LibelleActeurJuridique.FormeLongue;

                data.Statut = CalculateStatutDepartementCommercial(libelleActive.StatutActeurJuridique,
                    libelleActive.HasLienCommercialisation);
                
                data.CNUFDistributeur = libelleActive.Societe_DepartementCommercial.CnufDistributeur;
            }

            return data;
        }

        /// <summary>
        /// Derives the status shown for a commercial department from its acteur's status. Inactif
        /// and Inconnu pass through unchanged. Actif becomes Inconnu when the department has no
        /// commercialisation link. For example, Actif with no link gives Inconnu, and Actif with a
        /// link stays Actif.
        /// </summary>
        private Statut CalculateStatutDepartementCommercial(Statut statutActeurJuridique, bool hasLienCommercialisation)
        {
            switch (statutActeurJuridique)
            {
                case Statut.Inactif:
                case Statut.Inconnu:
                    return statutActeurJuridique;
                case Statut.Actif:
                    if (!hasLienCommercialisation)
                    {
                        return Statut.Inconnu;
                    }
                    
                    return statutActeurJuridique;
                // Any other stored status value is treated as corrupt data and raises
                // InvalidServerDataException rather than being shown.
                default:
                    throw new DataContracts.Exceptions.InvalidServerDataException("Unknown ActeurJuridique.IdStatut");
            }
        }

        /// <summary>
        /// Builds the summary row for one editorial department, using the same label rule as the
        /// acteur version but on the editorial label tables.
        /// </summary>
        internal SocieteListData GetDepartementEditorialListData(int idDepartementEditorial, RefonteDataContext rdc)
        {
            var data = new SocieteListData(TypeEntite.IdDepartementEditorial, idDepartementEditorial);

            var idTypeLibelle = Constants.Societe.TypeLibelle.IdReference;
            var result = (from slde in rdc.Societe_LibelleDepartementEditorial
                        where slde.Societe_AppellationDepartementEditorial.IdDepartementEditorial == idDepartementEditorial
                            && slde.Societe_AppellationDepartementEditorial.DateFin == string.Empty
                            && slde.IdTypeLibelle == idTypeLibelle
                        select new
                        {
                            Societe_LibelleDepartementEditorial = slde,
                            slde.Societe_AppellationDepartementEditorial.Societe_DepartementEditorial,
                            IdEtat = slde.Societe_AppellationDepartementEditorial.Societe_DepartementEditorial.Societe_ActeurJuridique.IdEtat,
                            IdStatut = slde.Societe_AppellationDepartementEditorial.Societe_DepartementEditorial.Societe_ActeurJuridique.IdStatut
                        }).FirstOrDefault();
            // When there is no Reference label with an empty DateFin, the row keeps only the
            // placeholder. Etat, Statut and SegmentsISBN then stay unset.
            if (result == null)
            {
                data.NoCalipse = global::SynoVex.Welnolia.Refonte.Constants.Societe.DepartementEditorial.NoCalipse(idDepartementEditorial);
                data.Libelle = "«" + data.NoCalipse + "»";
            }
            else
            {
                data.Libelle = result.Societe_LibelleDepartementEditorial.FormeLongue;
                data.NoCalipse = result.Societe_DepartementEditorial.NoCalipse();
                // Etat and Statut are taken from the owning acteur juridique, not from the
                // department itself.
                data.Etat = (Etat)result.IdEtat;
                data.Statut = (Statut)result.IdStatut;

                // The ISBN segments of the marques attached to this department are merged with
                // duplicates removed and then sorted, as in GetActeurJuridiqueListData.
                var idsMarques = rdc.Societe_Marque.Where(sm => sm.IdDepartementEditorial == idDepartementEditorial).Select(sm => sm.Id).ToList();

                var hashSet = new HashSet<string>();
                var idToSegmentsISBN = MarqueDataService.GetSegmentsISBN(idsMarques, true, rdc, false);
                foreach (var idMarque in idsMarques)
                {
                    var segmentsISBN = idToSegmentsISBN[idMarque];
                    hashSet.UnionWith(segmentsISBN);
                }

                var segmentsISBNs = hashSet.OrderBy(p => p).ToArray();
                data.SegmentsISBN = StringUtils.Join(segmentsISBNs);
            }

            return data;
        }

        /// <summary>
        /// Builds the full detail view of one acteur juridique, or returns null when the id is
        /// unknown. The order of steps matters: the NoCalipse must be set before the label fallback
        /// that uses it. Related acteur ids are collected first and their labels are resolved in
        /// one bulk call at the end.
        /// </summary>
        internal ActeurJuridiqueData GetActeurJuridiqueData(int idActeurJuridique, RefonteDataContext rdc)
        {
            var aj = (from saj in rdc.Societe_ActeurJuridique
                      where
                           saj.Id == idActeurJuridique
                      select saj).SingleOrDefault();
            if (aj == null)
            {
                return null;
            }

            var data = new ActeurJuridiqueData(idActeurJuridique);

            CommonDataUtils.SetCreationMiseAJour(data, aj);
            CommonDataUtils.SetGestionData<Societe_HistoriqueActeurJuridique>(data, aj, rdc.Societe_HistoriqueActeurJuridique, ajh => ajh.IdActeurJuridique == idActeurJuridique);
            data.Source = (Source) aj.IdSource;

            // gestion
            CommonDataUtils.SetBlockGestionDataList(data, m_BlockGestionActeurJuridiqueList, rdc.Societe_GestionActeurJuridique, sgaj => sgaj.IdActeurJuridique == idActeurJuridique);

            data.CategorieJuridique = GetCategorieJuridique(aj.IdCategorieJuridique);
            data.IdCategorieJuridique = aj.IdCategorieJuridique;
            data.FormeJuridique = GetFormeJuridique((byte?)aj.IdFormeJuridique);
            data.DateDebut = DateUtils.ToDisplayDateString(aj.DateDebut);
            data.DateFin = DateUtils.ToDisplayDateString(aj.DateFin);
            data.Nationalite = m_GlobalDataService.GetLocaliteIf(aj.IdLocaliteNationalite);
            data.TypeAnnonceurLH = (Constants.Societe.TypeAnnonceurLH) aj.IdTypeAnnonceurLHCalculated;
            data.Predictible = aj.Predictible;
            data.RecenseWelnolia = aj.RecenseWelnoliaCalculated;
            data.PerimetreWelnolia = aj.PerimetreWelnolia;
            data.Commentaire = aj.Commentaire;
            data.CommentaireEditorial = aj.CommentaireEditorial;
            data.NoBtlf = aj.NoBtlf;
            data.NoBtlf_New = aj.NoBtlf_New;
            data.IdActivitePrincipale = aj.IdActivitePrincipale;
            data.IdActiviteEdition = aj.IdActiviteEdition;

            // Contract types and product segments are turned into display strings joined with ",
            // ", following each referenced table's Rang order.
            var typesContratAuteur = aj.Societe_ContratAuteur.OrderBy(ca => ca.Societe_TypeContratAuteur.Rang).
                                 Select(ca => GetTypeContratAuteur(ca.IdTypeContratAuteur));
            data.TypesContratAuteur = string.Join(", ", typesContratAuteur.ToArray());

            var produits = aj.Societe_SegmentationProduit.OrderBy(sp => sp.Societe_Produit.Rang).Select(sp => m_SocieteDataService.GetProduit(sp.IdProduit));
            data.SegmentationProduit = string.Join(", ", produits.ToArray());
            
            data.NoCalipse = aj.NoCalipse();
            data.Ingres_so_irefsocie = aj.Ingres_so_irefsocie;

            data.MoyenDeLiaisonData = m_MoyenDeLiaisonDataService.GetMoyenDeLiaisonData(aj, rdc);
            data.LienContactData =m_ContactDataService.GetLienContactData(new EntiteReference(TypeEntite.IdActeurJuridique, aj.Id), rdc);
            // A department with Visible == 0 gets full CommercialisationData. With no department,
            // or a visible one, the acteur instead gets CommercialisationParData.
            if (aj.Societe_DepartementCommercial != null && aj.Societe_DepartementCommercial.Visible == 0)
            {
                data.CommercialisationData = m_CommercialisationDataService.GetCommercialisationData(aj.Id, rdc);
            }
            else
            {
                data.CommercialisationParData = m_CommercialisationDataService.GetCommercialisationParData(aj, rdc);
            }

            // Each label row comes paired with its appellation, newest appellation first. A new
            // AppellationData starts whenever the appellation id changes, so the rows of one
            // appellation are expected to arrive one after another. The value -1 works as the
            // starting marker only because no appellation is assumed to have that id.
            var soaj = from sloaj in rdc.Societe_LibelleActeurJuridique
                       where sloaj.Societe_AppellationActeurJuridique.IdActeurJuridique == idActeurJuridique
                       orderby sloaj.Societe_AppellationActeurJuridique.DateDebut descending
                       select new
                       {
                           Societe_LibelleActeurJuridique = sloaj,
                           sloaj.Societe_AppellationActeurJuridique
                       };
            DataContracts.Data.Societe.AppellationData appellationData = null;
            int currentIdAppellation = -1;
            string libellé = null;
            foreach (var a in soaj)
            {
                var appellation = a.Societe_AppellationActeurJuridique;
                var libelle = a.Societe_LibelleActeurJuridique;
                if (currentIdAppellation != appellation.Id)
                {
                    currentIdAppellation = appellation.Id;
                    appellationData = new DataContracts.Data.Societe.AppellationData();
                    data.Appellations.Add(appellationData);

                    appellationData.DateDebut = DateUtils.ToDisplayDateString(appellation.DateDebut);
                    appellationData.DateFin = DateUtils.ToDisplayDateString(appellation.DateFin);
                    appellationData.FormeClassement = appellation.FormeClassement;
                }

                var libelleData = new DataContracts.Data.Societe.LibelleData();
                appellationData.Libelles.Add(libelleData);
                libelleData.TypeLibelle = m_SocieteDataService.GetTypeLibelle(libelle.IdTypeLibelle);
                libelleData.FormeLongue = libelle.FormeLongue;
                libelleData.Pays = m_GlobalDataService.GetLocaliteIf(libelle.IdLocalitePays);

                // The Reference label of an appellation with an empty DateFin becomes the entity
                // label. If several match, the last one read wins. If none match, the «NoCalipse»
                // placeholder is used instead.
                if (appellation.DateFin == string.Empty
                    && libelle.IdTypeLibelle == Constants.Societe.TypeLibelle.IdReference)
                {
                    libellé = libelle.FormeLongue;
                }
            }

            data.EntiteReferenceLibelle.Libelle = libellé ?? "«" + data.NoCalipse + "»";

            if (aj.Societe_DepartementCommercial == null)
            {
                data.CnufDistributeur = string.Empty;
            }
            else
            {
                data.CnufDistributeur = aj.Societe_DepartementCommercial.CnufDistributeur;
            }

            // National identifiers are listed in Rang order with their type resolved to a display
            // value, unlike the list row, which orders them by type.
            foreach (var sinaj in aj.Societe_IdentifiantNationalActeurJuridique.OrderBy(sinaj => sinaj.Rang))
            {
                var idn = new ActeurJuridiqueData.IdentifiantNational
                {
                    Type = m_SocieteDataService.GetTypeIdentifiantNational(sinaj.IdTypeIdentifiantNational),
                    Identifiant = sinaj.Identifiant
                };
                data.IdentifiantsNationaux.Add(idn);
            }

            // Only a visible department is exposed as a link. It reuses the acteur's own id and
            // label, because the two share an id.
            if (aj.Societe_DepartementCommercial != null && aj.Societe_DepartementCommercial.Visible != 0)
            {
                data.DepartementCommercial = new IdLibelle<int>(idActeurJuridique, data.EntiteReferenceLibelle.Libelle);
            }

            // The bulk lookup returns an entry for every editorial department. Index 0 is the
            // FormeLongue, or the placeholder when there is no reference label.
            var idToLibelleReferenceDE = GetDELibelleReferenceActive(aj.Societe_DepartementEditorial.Select(sde => sde.Id).ToList(), rdc);

            foreach (var keyValuePair in idToLibelleReferenceDE)
            {
                var idDepartementEditorial = keyValuePair.Key;
                var libelleReference = keyValuePair.Value[0];
                data.DepartementsEditorial.Add(new IdLibelle<int>(idDepartementEditorial, libelleReference));
            }

            // hashSet collects the id of every related acteur so their labels can be fetched in
            // one query after all three loops. relations remembers which acteur id belongs to each
            // Relation object so the label can be attached afterwards.
            var hashSet = new HashSet<int>();
            var relations = new Dictionary<ActeurJuridiqueData.Relation, int>();
            var current = aj;
            // This loop climbs the hierarchy one step at a time by following the first
            // hierarchical link of the current acteur. Each step adds that parent to Parents,
            // nearest first. The loop ends at the first acteur that has no hierarchical link.
            while (true)
            {
                var ajhn = current.Societe_LienRelationnel.Where(x => x.Hierarchique != 0).FirstOrDefault();
                if (ajhn == null)
                {
                    break;
                }

                var relation = new ActeurJuridiqueData.Relation
                {
                    Capitalistique = ajhn.Capitalistique != 0,
                    Taux = ajhn.Taux,
                    DateDebut = ajhn.DateDebut
                };

                hashSet.Add(ajhn.IdActeurJuridiqueParent);
                relations.Add(relation, ajhn.IdActeurJuridiqueParent);
                data.Parents.Add(relation);
                current = ajhn.IdActeurJuridiqueParentSociete_ActeurJuridique;
            }

            // Non-hierarchical links where this acteur is the child become plain Relations. Their
            // relation-only flags are copied like those of parents.
            foreach (var ajrel in aj.Societe_LienRelationnel.Where(slr => slr.Hierarchique == 0))
            {
                var relation = new ActeurJuridiqueData.Relation
                {
                    Capitalistique = ajrel.Capitalistique != 0,
                    Taux = ajrel.Taux,
                    DateDebut = ajrel.DateDebut
                };
                hashSet.Add(ajrel.IdActeurJuridiqueParent);
                relations.Add(relation, ajrel.IdActeurJuridiqueParent);
                data.Relations.Add(relation);
            }

            // Links where this acteur is the parent are sorted by Taux, highest first.
            // Hierarchical ones become Enfants and the rest are added to Relations, after those
            // found above.
            foreach (var ajhn in aj.LienRelationnel_ActeurJuridique_Parent.OrderByDescending(slp => slp.Taux))
            {
                var relation = new ActeurJuridiqueData.Relation
                {
                    Capitalistique = ajhn.Capitalistique != 0,
                    Taux = ajhn.Taux,
                    DateDebut = ajhn.DateDebut
                };
                hashSet.Add(ajhn.IdActeurJuridiqueEnfant);
                relations.Add(relation, ajhn.IdActeurJuridiqueEnfant);
                if (ajhn.Hierarchique != 0)
                {
                    data.Enfants.Add(relation);
                }
                else
                {
                    data.Relations.Add(relation);
                }
            }
            // The ids of all related acteurs are resolved in one bulk call. Because missing labels
            // get a placeholder, the [0] lookup below cannot miss.
            var idToLibelleReference2 = GetAJLibelleReferenceActive(hashSet.ToList(), rdc);

            foreach (var keyValuePair in relations)
            {
                var relation = keyValuePair.Key;
                var idActeurJuridiqueLie = keyValuePair.Value;
                var libellé2 = idToLibelleReference2[idActeurJuridiqueLie][0];
                relation.ActeurJuridique = new IdLibelle<int>(idActeurJuridiqueLie, libellé2);
            }

            // Several maps are built per marque, covering reference labels, ISBN segments in two
            // variants and attributed segments. Each is indexed by every owned marque id when the
            // result list is built.
            var idsMarques = rdc.Societe_Marque.Where(sm => sm.IdActeurJuridiqueProprietaire == idActeurJuridique).Select(sm => sm.Id).ToList();
            var idToLibelleReference = MarqueDataService.GetLibelleReferenceActive(idsMarques, rdc);
            var idToSegmentsISBN     = MarqueDataService.GetSegmentsISBN    (idsMarques, true, rdc, false);
            var idToSegmentsISBNAI   = MarqueDataService.GetSegmentsISBN    (idsMarques, true, rdc, true );
            var idToSegmentsISBNAttribues = MarqueDataService.GetSegmentsISBNAttribues(idsMarques, true, rdc);

            // Specialities are ordered by marque and then by Rang before being grouped. Because
            // ToLookup keeps source order, each marque's IdSpecialiteList follows Rang. A marque
            // with no speciality gets an empty list, not an error.
            var soms = from sm in rdc.Societe_SpecialiteMarque
                        where sm.Societe_Marque.IdActeurJuridiqueProprietaire == idActeurJuridique
                        orderby sm.IdMarque, sm.Societe_Specialite.Rang
                        select sm;

            var idMarqueToIdsSpecialites = soms.ToList().ToLookup(sm => sm.IdMarque,sm => sm.IdSpecialite);

            // The set holds the ids of owned marques flagged AnnonceurLH, so each marque needs
            // only a constant-time check.
            var idsAnnonceursLH = new HashSet<int>(rdc.Societe_Marque
                .Where(sm => idsMarques.Contains(sm.Id) && sm.AnnonceurLH)
                .Select(sm => sm.Id));

            // Each marque pairs its display data with a normalised copy of label index 1
            // (FormeClassement). Sorting uses that copy while the shown label is index 0
            // (FormeLongue). For example, a FormeLongue and a FormeClassement that differ make the
            // list ordered by FormeClassement.
            var marquesLIees = from idMarque in idsMarques
                               select new
                               {
                                   NormalizedCompareString = FrenchCulture.NormalizeCompareString(idToLibelleReference[idMarque][1]),
                                   MarqueLie = new ActeurJuridiqueData.MarqueLie
                                   {
                                       Marque = IdLibelle.New(idMarque, idToLibelleReference[idMarque][0]),
                                       IdSpecialiteList = idMarqueToIdsSpecialites[idMarque].ToList(),
                                       AnnonceurLH = idsAnnonceursLH.Contains(idMarque),
                                       SegmentsISBN = idToSegmentsISBN[idMarque],
                                       SegmentsISBNAI = idToSegmentsISBNAI[idMarque],
                                       SegmentsISBNAttribues = idToSegmentsISBNAttribues[idMarque]
                                   },
                               };

            //http://stackoverflow.com/questions/7135699/does-orderby-in-linq-use-localization-true-by-default
            data.Marques = marquesLIees.
                OrderBy(x => x.NormalizedCompareString, FrenchCulture.Comparer). // sorted by local client culture:french
                Select(x=>x.MarqueLie). // select the right side of the anonymous classe.
                ToList();

            return data;
        }

        /// <summary>
        /// Builds the detail view of a visible commercial department, or returns null when the
        /// acteur has no department with Visible != 0.
        /// </summary>
        public DepartementCommercialData GetDepartementCommercialData(
            int idDepartementCommercial, RefonteDataContext rdc)
        {
            int idActeurJuridique = idDepartementCommercial;

            // Etat, Statut and the existence of a commercialisation link are fetched together with
            // the row, so the status can be derived without another query.
            var sdcRow = ( from sdc in rdc.Societe_DepartementCommercial
                         where sdc.IdActeurJuridique == idActeurJuridique
                         && sdc.Visible != 0
                         select new
                         {
                             sdc,
                             IdEtat = (Etat) sdc.Societe_ActeurJuridique.IdEtat,
                             IdStatut = (Statut)sdc.Societe_ActeurJuridique.IdStatut,
                             HasLienCommercialisation = sdc.Commercialisation_Lien.Any()
                         }).FirstOrDefault();
            if (sdcRow == null)
            {
                return null;
            }
            var dbDepartementCommercial = sdcRow.sdc;
            var data = new DepartementCommercialData(idDepartementCommercial);

            CommonDataUtils.SetCreationMiseAJour(data, dbDepartementCommercial);
            CommonDataUtils.SetBlockGestionDataList(data, m_BlockGestionDepartementCommercialList, rdc.Societe_GestionDepartementCommercial, sgdc => sgdc.IdActeurJuridique == idActeurJuridique);

            data.DateDebut = DateUtils.ToDisplayDateString(dbDepartementCommercial.DateDebut);

            data.CnufDistributeur = dbDepartementCommercial.CnufDistributeur;
            data.Predictible = dbDepartementCommercial.Predictible;
            data.Commentaire = dbDepartementCommercial.Commentaire;
            data.CommentaireEditorial = dbDepartementCommercial.CommentaireEditorial;
            data.NoBtlf = dbDepartementCommercial.NoBtlf;
            data.NoBtlf_New = dbDepartementCommercial.NoBtlf_New;
            data.ActivitéDépartementCommercial = (ActivitéDépartementCommercial)dbDepartementCommercial.IdActiviteDepartementCommercial;
            // The displayed status uses the same derivation as the list row, so an Actif acteur
            // with no commercialisation link is shown as Inconnu.
            data.Statut = CalculateStatutDepartementCommercial(sdcRow.IdStatut, sdcRow.HasLienCommercialisation);

            data.NoCalipse = dbDepartementCommercial.NoCalipse();
            data.Ingres_so_irefsocie = dbDepartementCommercial.Ingres_so_irefsocie;

            data.MoyenDeLiaisonData = m_MoyenDeLiaisonDataService.GetMoyenDeLiaisonData(dbDepartementCommercial, rdc);
            data.LienContactData = m_ContactDataService.GetLienContactData(EntiteReference.NewForDepartementCommercial(data.IdDepartementCommercial), rdc);

            data.CommercialisationData = m_CommercialisationDataService.GetCommercialisationData(dbDepartementCommercial.IdActeurJuridique, rdc);

            // identité:
            var id = dbDepartementCommercial.IdActeurJuridique;
            // The department takes its label from its acteur juridique. The bulk lookup guarantees
            // an entry, falling back to the acteur placeholder.
            var idToLibelleReference = GetAJLibelleReferenceActive(new List<int> {id}, rdc);
            var libelle = idToLibelleReference[id][0];
            data.ActeurJuridique = new IdLibelle<int>(id, libelle);
            data.EntiteReferenceLibelle.Libelle = data.ActeurJuridique.Libelle;

            return data;
        }

        /// <summary>
        /// Builds the detail view of one editorial department, or returns null when the id is
        /// unknown. SingleOrDefault throws if more than one row matches.
        /// </summary>
        internal DepartementEditorialData GetDepartementEditorialData(int idDepartementEditorial, RefonteDataContext rdc)
        {
            var sdeRow = (from sde in rdc.Societe_DepartementEditorial
                        where sde.Id == idDepartementEditorial
                        select new
                        {
                               sde
                        }).SingleOrDefault();
            if (sdeRow == null)
            {
                return null;
            }

            var dbDepartementEditorial = sdeRow.sde;
            var data = new DepartementEditorialData(idDepartementEditorial);

            CommonDataUtils.SetCreationMiseAJour(data, dbDepartementEditorial);
            // The gestion blocks use the editorial list and the
            // Societe_GestionDepartementEditorial rows of this department.
            CommonDataUtils.SetBlockGestionDataList(data, m_BlockGestionDepartementEditorialList, rdc.Societe_GestionDepartementEditorial, sgde => sgde.IdDepartementEditorial == idDepartementEditorial);

            data.DateDebut = DateUtils.ToDisplayDateString(dbDepartementEditorial.DateDebut);

            data.CnufEditeur = dbDepartementEditorial.CnufEditeur;
            data.Commentaire = dbDepartementEditorial.Commentaire;
            data.CommentaireEditorial = dbDepartementEditorial.CommentaireEditorial;

            data.NoCalipse = dbDepartementEditorial.NoCalipse();
            data.Ingres_so_irefsocie = dbDepartementEditorial.Ingres_so_irefsocie;

            data.MoyenDeLiaisonData = m_MoyenDeLiaisonDataService.GetMoyenDeLiaisonData(dbDepartementEditorial, rdc);
            data.LienContactData = m_ContactDataService.GetLienContactData(EntiteReference.NewForDepartementEditorial(data.IdDepartementEditorial), rdc);

            // An editorial department always gets CommercialisationParData and never
            // CommercialisationData.
            data.CommercialisationParData = m_CommercialisationDataService.GetCommercialisationParData(dbDepartementEditorial, rdc);

            // identité:
            var id = dbDepartementEditorial.IdActeurJuridique;
            // The owning acteur juridique is linked with its reference label, or with the acteur
            // placeholder when it has none.
            var idToLibelleReferenceAJ = GetAJLibelleReferenceActive(new List<int> { id }, rdc);
            var libelle = idToLibelleReferenceAJ[id][0];
            data.ActeurJuridique = new IdLibelle<int>(id, libelle);

            // Appellations are grouped in the same way as in GetActeurJuridiqueData. Label rows
            // come newest appellation first, and a new AppellationData starts whenever the
            // appellation id changes.
            var libelles = (from slde in rdc.Societe_LibelleDepartementEditorial
                         where slde.Societe_AppellationDepartementEditorial.IdDepartementEditorial == idDepartementEditorial
                         orderby slde.Societe_AppellationDepartementEditorial.DateDebut descending
                       select new
                       {
                           Societe_LibelleDepartementEditorial = slde,
                           slde.Societe_AppellationDepartementEditorial
                       });

            DataContracts.Data.Societe.AppellationData appellationData = null;
            int currentIdAppellation = -1;
            string libellé = null;

            foreach (var sdeLibelle in libelles)
            {
                var appellation = sdeLibelle.Societe_AppellationDepartementEditorial;
                var libelle2 = sdeLibelle.Societe_LibelleDepartementEditorial;
                if (currentIdAppellation != appellation.Id)
                {
                    currentIdAppellation = appellation.Id;
                    appellationData = new DataContracts.Data.Societe.AppellationData();
                    data.Appellations.Add(appellationData);

                    appellationData.DateDebut = DateUtils.ToDisplayDateString(appellation.DateDebut);
                    appellationData.DateFin = DateUtils.ToDisplayDateString(appellation.DateFin);
                    appellationData.FormeClassement = appellation.FormeClassement;
                }

                var libelleData = new DataContracts.Data.Societe.LibelleData();
                appellationData.Libelles.Add(libelleData);
                libelleData.TypeLibelle = m_SocieteDataService.GetTypeLibelle(libelle2.IdTypeLibelle);
                libelleData.FormeLongue = libelle2.FormeLongue;
                libelleData.Pays = m_GlobalDataService.GetLocaliteIf(libelle2.IdLocalitePays);

                // The last Reference label of an appellation with an empty DateFin becomes the
                // entity label. The placeholder is used when none is found.
                if (appellation.DateFin == string.Empty && libelle2.IdTypeLibelle == Constants.Societe.TypeLibelle.IdReference)
                {
                    libellé = libelle2.FormeLongue;
                }
            }

            data.EntiteReferenceLibelle.Libelle = libellé ?? "«" + data.NoCalipse + "»";
            // The marque list repeats the acteur version, but it is filtered by editorial
            // department instead of by owning acteur.
            var idsMarques = rdc.Societe_Marque.Where(sm => sm.IdDepartementEditorial == idDepartementEditorial).Select(sm => sm.Id).ToList();
            var idToLibelleReference = MarqueDataService.GetLibelleReferenceActive(idsMarques, rdc);
            var idToSegmentsISBN     = MarqueDataService.GetSegmentsISBN    (idsMarques, true, rdc, false);
            var idToSegmentsISBNAI   = MarqueDataService.GetSegmentsISBN    (idsMarques, true, rdc, true );
            var idToSegmentsISBNAttribues = MarqueDataService.GetSegmentsISBNAttribues(idsMarques, true, rdc);
            
            var soms = from sm in rdc.Societe_SpecialiteMarque
                        where
                            sm.Societe_Marque.IdDepartementEditorial ==
                            idDepartementEditorial
                        orderby sm.IdMarque, sm.Societe_Specialite.Rang
                        select sm;

            var idMarqueToIdsSpecialites = soms.ToList().ToLookup(sm => sm.IdMarque, sm => sm.IdSpecialite);

            var idsAnnonceursLH = new HashSet<int>(rdc.Societe_Marque
                .Where(sm => sm.IdDepartementEditorial == idDepartementEditorial && sm.AnnonceurLH)
                .Select(sm => sm.Id));

            var marquesLIees = from idMarque in idsMarques
                               select new {
                                   NormalizedCompareString = FrenchCulture.NormalizeCompareString(idToLibelleReference[idMarque][1]),
                                   MarqueLie = new ActeurJuridiqueData.MarqueLie
                                   {
                                       Marque = IdLibelle.New(idMarque, idToLibelleReference[idMarque][0]),
                                       IdSpecialiteList = idMarqueToIdsSpecialites[idMarque].ToList(),
                                       AnnonceurLH = idsAnnonceursLH.Contains(idMarque),
                                       SegmentsISBN = idToSegmentsISBN[idMarque],
                                       SegmentsISBNAI = idToSegmentsISBNAI[idMarque],
                                       SegmentsISBNAttribues = idToSegmentsISBNAttribues[idMarque]
                                   },
                               };

            //http://stackoverflow.com/questions/7135699/does-orderby-in-linq-use-localization-true-by-default
            data.Marques = marquesLIees.
                OrderBy(x => x.NormalizedCompareString, FrenchCulture.Comparer). // sorted by local client culture:french
                Select(x=>x.MarqueLie). // select the right side of the anonymous classe.
                ToList();

            return data;
        }

        /// <summary>
        /// Single-id wrappers index the bulk result directly. This is safe because the bulk methods
        /// always add an entry for each requested id.
        /// </summary>
        internal static string[] GetAJLibelleReferenceActive(int idActeurJuridique, RefonteDataContext rdc)
        {
            return GetAJLibelleReferenceActive(new[] { idActeurJuridique }, rdc)[idActeurJuridique];
        }

        public static string[] GetDCLibelleReferenceActive(int idDepartementCommercial, RefonteDataContext rdc)
        {
           return GetAJLibelleReferenceActive(new List<int> {idDepartementCommercial}, rdc)[idDepartementCommercial];
        }

        /// <summary>
        /// Returns only the FormeLongue (index 0), while the acteur wrappers return both forms.
        /// </summary>
        internal static string GetDELibelleReferenceActive(int idDepartementEditorial, RefonteDataContext rdc)
        {
            return GetDELibelleReferenceActive(new List<int>{ idDepartementEditorial }, rdc)[idDepartementEditorial][0];
        }

        /// <summary>
        /// Returns [FormeLongue, FormeClassement] for each requested acteur. Ids with no reference
        /// label are filled with a «NoCalipse» placeholder in both slots, so a missing acteur still
        /// sorts and displays.
        /// </summary>
        public static Dictionary<int, string[]> GetAJLibelleReferenceActive(IEnumerable<int> idsActeurJuridiques, RefonteDataContext rdc)
        {
            var idToLibelleReference = GetAJLibelleReferenceActiveIf(idsActeurJuridiques, rdc);

            idToLibelleReference.EnsureKeysExist(idsActeurJuridiques, id => new[] { "«" + global::SynoVex.Welnolia.Refonte.Constants.Societe.ActeurJuridique.NoCalipse(id) + "»",
                                                                                    "«" + global::SynoVex.Welnolia.Refonte.Constants.Societe.ActeurJuridique.NoCalipse(id) + "»" });
            return idToLibelleReference;
        }

        /// <summary>
        /// Queries in chunks of m_MaxLINQContainsCount ids to keep each Contains list bounded. Each
        /// acteur is expected to have at most one Reference label with an empty DateFin, because a
        /// second row for the same id would make Dictionary.Add throw.
        /// </summary>
        private static Dictionary<int, string[]> GetAJLibelleReferenceActiveIf(IEnumerable<int> idsActeurJuridiques, RefonteDataContext rdc)
        {
            var idToLibelleReference = new Dictionary<int, string[]>();

            foreach (var idsChunk in idsActeurJuridiques.AsChunks(m_MaxLINQContainsCount))
            {
                // table concerned : Societe.LibelleActeurJuridique !
                var idTypeLIbelle = Constants.Societe.TypeLibelle.IdReference;
                var libelles = (from slaj in rdc.Societe_LibelleActeurJuridique
                                where idsChunk.Contains(slaj.Societe_AppellationActeurJuridique.IdActeurJuridique)
                                      && slaj.Societe_AppellationActeurJuridique.DateFin == string.Empty
                                      && slaj.IdTypeLibelle == idTypeLIbelle
                                select new
                                {
                                    slaj.Societe_AppellationActeurJuridique.IdActeurJuridique,
                                    slaj.Societe_AppellationActeurJuridique.FormeClassement,
                                    slaj.FormeLongue,
                                });

                foreach (var libelle in libelles)
                {
                    idToLibelleReference.Add(libelle.IdActeurJuridique, new[] { libelle.FormeLongue, libelle.FormeClassement });
                }
            }

            return idToLibelleReference;
        }

        /// <summary>
        /// Commercial departments share their id with their acteur juridique, so the acteur lookup
        /// is reused unchanged, placeholder included.
        /// </summary>
        internal static Dictionary<int, string[]> GetDCLibelleReferenceActive(List<int> idsDepartementCommercial, RefonteDataContext rdc)
        {
            return GetAJLibelleReferenceActive(idsDepartementCommercial, rdc);
        }

        /// <summary>
        /// Bulk version of GetDELibelleReferenceActive
        /// Returns a Dictionary where every idDepartementEditorial has a valid entry
        /// </summary>
        /// <param name="idsDepartementEditorial"></param>
        /// <param name="rdc"></param>
        /// <returns>Returns a Dictionary where every idDepartementEditorial has a valid entry</returns>
        public static Dictionary<int, string[]> GetDELibelleReferenceActive(List<int> idsDepartementEditorial, RefonteDataContext rdc)
        {
            // An empty input returns straight away, without sending a query with an empty Contains
            // list.
            if (idsDepartementEditorial.Count == 0)
            {
                return new Dictionary<int, string[]>();
            }

            var idTypeLibelle = Constants.Societe.TypeLibelle.IdReference;
            // ToDictionary throws if one department has two Reference labels with an empty
            // DateFin. All ids are sent in a single query without chunking.
            var libelles = (from slde in rdc.Societe_LibelleDepartementEditorial
                         where idsDepartementEditorial.Contains(slde.Societe_AppellationDepartementEditorial.IdDepartementEditorial)
                             && slde.Societe_AppellationDepartementEditorial.DateFin == string.Empty
                             && slde.IdTypeLibelle == idTypeLibelle
                          select new
                          {
                              slde.Societe_AppellationDepartementEditorial.IdDepartementEditorial,
                              slde.Societe_AppellationDepartementEditorial.FormeClassement,
                              slde.FormeLongue,
                          }
                          ).ToDictionary(slde => slde.IdDepartementEditorial, slde => new[] {slde.FormeLongue, slde.FormeClassement});

            // Missing ids get the editorial-department placeholder in both slots, so every
            // requested id maps to a two-element array.
            libelles.EnsureKeysExist(idsDepartementEditorial, id => new[] { "«" + global::SynoVex.Welnolia.Refonte.Constants.Societe.DepartementEditorial.NoCalipse(id) + "»",
                                                                            "«" + global::SynoVex.Welnolia.Refonte.Constants.Societe.DepartementEditorial.NoCalipse(id) + "»" });
            return libelles;
        }

        /* * * * * * * * * * * * * * * * * * * * * * * * * * * * * *
         * filtre des distributeurs
         */
        private static readonly Func<RefonteDataContext, string, IQueryable<int>> m_Query_GetDistributeursIdsFromCNUF =
            CompiledQuery.Compile((RefonteDataContext context, string cnufDistributeur) =>
                context.Societe_DepartementCommercial.Where(dc => dc.CnufDistributeur == cnufDistributeur).Select(dc => dc.IdActeurJuridique));

        /// <summary>
        /// Returns the acteur juridique ids, which are also the department ids, of every commercial
        /// department whose CnufDistributeur exactly equals the given value. The query is compiled
        /// once in a static field and reused, and ToList runs it right away, so the result no
        /// longer depends on the context.
        /// </summary>
        public static IList<int> GetDistributeursFromCNUF(RefonteDataContext refonteDataContext, string cnufDistributeur)
        {
            return m_Query_GetDistributeursIdsFromCNUF(refonteDataContext, cnufDistributeur).ToList();
        }
    }
}
