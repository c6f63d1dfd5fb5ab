/*
 * Converts stored moyen-de-liaison rows (addresses and telecoordinates) into Adresse and
 * Telecoordonnee contract objects for legal actors, commercial and editorial departments and
 * brands. Id-based entry points, or the EntiteReference dispatcher, load the entity from the given
 * RefonteDataContext and pass it to a new HierarchyAdressesFactory, which receives this service
 * and can call the static mappers here. The static GetAdresse overload that takes a brand id walks
 * a fallback chain. It tries the adressable's first direct address, then its first inherited
 * address, then the brand's actor, then that actor's parent, recursively. Each flat field such as
 * Telephone or Email holds only the lowest-Rang telecoordinate of one type. TelecoordonneeList,
 * filled by GetHierarchieAdresse and GetAdresseTelecoordonnees, carries the full ordered list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.MoyenDeLiaison;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.MoyenDeLiaison;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Societe;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.DataLayer.Services.SocieteHelpers;
using System.Data.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class MoyenDeLiaisonDataService : MoyenDeLiaisonTableData
    {
        /// <summary>
        /// Set once by the internal constructor, together with societeDataService, and never
        /// reassigned.
        /// </summary>
        private readonly GlobalDataService globalDataService;
        private readonly SocieteDataService societeDataService;

        /// <summary>
        /// Bundles the four lookup lists exposed by the base MoyenDeLiaisonTableData into one
        /// TableData result, so callers get the address, service, telecoordinate and street type
        /// lists in one call.
        /// </summary>
        public DataContracts.MoyenDeLiaison.TableData GetTableData()
        {
            return new DataContracts.MoyenDeLiaison.TableData
                {
                    TypeAdresseList = TypeAdresseList,
                    TypeServiceList = TypeServiceList,
                    TypeTelecoordonneeList = TypeTelecoordonneeList,
                    TypeVoieList = TypeVoieList
                };
        }

        /// <summary>
        /// Internal, so instances are only created from inside this assembly; both services are
        /// stored as given, without a null check.
        /// </summary>
        internal MoyenDeLiaisonDataService(GlobalDataService globalDataService, SocieteDataService societeDataService)
        {
            this.globalDataService = globalDataService;
            this.societeDataService = societeDataService;
        }

        /// <summary>
        /// Maps each address row of the adressable through GetHierarchieAdresse, in ascending Rang
        /// order; a null adressable gives an empty list. consoliderOnly keeps only rows with
        /// Consolider set. adresseInclureDict is keyed by address Id, and only an entry set to
        /// false drops a row, while a missing key, a true entry or a null dictionary keeps it.
        /// Example: rows Id 7 (Rang 2) and Id 9 (Rang 1) with {7: false} return just address 9.
        /// </summary>
        internal IList<Adresse> GetAttachedAdresses(MoyenDeLiaison_Adressable adressable, bool consoliderOnly, Dictionary<int, bool> adresseInclureDict, RefonteDataContext rdc)
        {
            var result = new List<Adresse>();

            if (adressable == null)
                return result;

            // Typing the variable as IEnumerable lets it be reassigned below with the result of
            // Where, which is not the association's own type.
            var dbAdresses = adressable.MoyenDeLiaison_Adresse as IEnumerable<MoyenDeLiaison_Adresse>;

            if (consoliderOnly)
            {
                dbAdresses = dbAdresses.Where(adresse => adresse.Consolider);
            }

            // OrderBy is stable, so rows that share a Rang keep their association order.
            var orderedAdresses = dbAdresses.OrderBy(adresse => adresse.Rang);

            foreach (var orderedAdresse in orderedAdresses)
            {
                if (adresseInclureDict != null)
                {
                    bool inclure;
                    // The inclure flag is only tested when the key is present, so ids absent from
                    // the dictionary are always included.
                    if (adresseInclureDict.TryGetValue(orderedAdresse.Id, out inclure))
                    {
                        if (!inclure)
                            continue;
                    }
                }

                var adresse = GetHierarchieAdresse(orderedAdresse);
                result.Add(adresse);
            }

            return result;
        }

        /// <summary>
        /// Each typed overload returns null for a null entity and otherwise builds a fresh
        /// HierarchyAdressesFactory with this context and this service, which produces the whole
        /// result.
        /// </summary>
        internal MoyenDeLiaisonData GetMoyenDeLiaisonData(Societe_ActeurJuridique acteurJuridique, RefonteDataContext rdc)
        {
            if (acteurJuridique == null)
                return null;

            return new HierarchyAdressesFactory(rdc, this).GetMoyenDeLiaisonData(acteurJuridique);
        }

        /// <summary>
        /// Same pattern as the legal actor overload, applied to a commercial department.
        /// </summary>
        internal MoyenDeLiaisonData GetMoyenDeLiaisonData(Societe_DepartementCommercial departementCommercial, RefonteDataContext rdc)
        {
            if (departementCommercial == null)
                return null;

            return new HierarchyAdressesFactory(rdc, this).GetMoyenDeLiaisonData(departementCommercial);
        }

        /// <summary>
        /// Same pattern, applied to an editorial department.
        /// </summary>
        internal MoyenDeLiaisonData GetMoyenDeLiaisonData(Societe_DepartementEditorial departementEditorial, RefonteDataContext rdc)
        {
            if (departementEditorial == null)
                return null;

            return new HierarchyAdressesFactory(rdc, this).GetMoyenDeLiaisonData(departementEditorial);
        }

        /// <summary>
        /// Same pattern for a brand, but public, unlike the other typed overloads.
        /// </summary>
        public MoyenDeLiaisonData GetMoyenDeLiaisonData(Societe_Marque marque, RefonteDataContext rdc)
        {
            if (marque == null)
                return null;

            return new HierarchyAdressesFactory(rdc, this).GetMoyenDeLiaisonData(marque);
        }

        /// <summary>
        /// Builds the address of a contact link: the linked address row when there is one,
        /// otherwise an empty Adresse. TelecoordonneeList is then set to the telecoordinates chosen
        /// on the link itself, ordered by the link's Rang, not those stored on the address row. A
        /// null link returns null.
        /// </summary>
        internal Adresse GetAdresseTelecoordonnees(Contact_Lien lien, RefonteDataContext rdc)
        {
            if (lien == null)
            {
                return null;
            }
            var dbAdresse = lien.MoyenDeLiaison_Adresse;
            var telecoordonnees = 
                lien.Contact_LienTelecoordonnee
                    .OrderBy(clt => clt.Rang)
                    .Select(clt => clt.MoyenDeLiaison_Telecoordonnee);

            // GetAdresse still fills the flat Telephone, Email and similar fields from the address
            // row's own telecoordinates, so only TelecoordonneeList reflects the link's selection.
            var adresse = dbAdresse == null ? new Adresse() : GetAdresse(dbAdresse);

            adresse.TelecoordonneeList = GetTelecoordonnees(telecoordonnees);
            return adresse;
        }

        /// <summary>
        /// SingleOrDefault yields null when no row has this id, which the overload turns into a
        /// null result; it throws if more than one row matches.
        /// </summary>
        public MoyenDeLiaisonData GetMoyenDeLiaisonDataForActeurJuridique(int idActeurJuridique, RefonteDataContext rdc)
        {
            var acteurJuridique = rdc.Societe_ActeurJuridique.SingleOrDefault(x => x.Id == idActeurJuridique);
            return GetMoyenDeLiaisonData(acteurJuridique, rdc);

        }

        public MoyenDeLiaisonData GetMoyenDeLiaisonDataForDepartementCommercial(int idDepartementCommercial, RefonteDataContext rdc)
        {
            // The department is found by comparing the argument with its IdActeurJuridique column,
            // so the value passed must match that column.
            var departementCommercial = rdc.Societe_DepartementCommercial.SingleOrDefault(x => x.IdActeurJuridique == idDepartementCommercial);
            return GetMoyenDeLiaisonData(departementCommercial, rdc);

        }

        public MoyenDeLiaisonData GetMoyenDeLiaisonDataForDepartementEditorial(int idDepartementEditorial, RefonteDataContext rdc)
        {
            var departementEditorial = rdc.Societe_DepartementEditorial.SingleOrDefault(x => x.Id == idDepartementEditorial);
            return GetMoyenDeLiaisonData(departementEditorial, rdc);

        }

        public MoyenDeLiaisonData GetMoyenDeLiaisonDataForMarque(int idMarque, RefonteDataContext rdc)
        {
            var marque = rdc.Societe_Marque.SingleOrDefault(x => x.Id == idMarque);
            return GetMoyenDeLiaisonData(marque, rdc);

        }

        /// <summary>
        /// Chooses the id-based loader from IdTypeEntite; any other type id throws
        /// InvalidOperationException. entiteReference is dereferenced at once and must not be null.
        /// </summary>
        public MoyenDeLiaisonData GetMoyenDeLiaisonData(
            EntiteReference entiteReference,
            RefonteDataContext rdc)
        {

            switch (entiteReference.IdTypeEntite)
            {
                case Constants.Global.TypeEntite.IdActeurJuridique:
                    return GetMoyenDeLiaisonDataForActeurJuridique(entiteReference.Id, rdc);
                case Constants.Global.TypeEntite.IdDepartementCommercial:
                    return GetMoyenDeLiaisonDataForDepartementCommercial(entiteReference.Id, rdc);
                case Constants.Global.TypeEntite.IdDepartementEditorial:
                    return GetMoyenDeLiaisonDataForDepartementEditorial(entiteReference.Id, rdc);
                case Constants.Global.TypeEntite.IdMarque:
                    return GetMoyenDeLiaisonDataForMarque(entiteReference.Id, rdc);
                default:
                    throw new InvalidOperationException();
            }
        }


        /// <summary>
        /// Full mapping of one address row: flat fields and the single telecoordinate per type from
        /// GetAdresse, plus every telecoordinate on the row, ordered by Rang, in
        /// TelecoordonneeList.
        /// </summary>
        public static Adresse GetHierarchieAdresse(MoyenDeLiaison_Adresse dbAdresse)
        {
            var adresse = GetAdresse(dbAdresse);
            var telecoordonnees = dbAdresse.MoyenDeLiaison_Telecoordonnee.OrderBy(mdlt => mdlt.Rang);
            adresse.TelecoordonneeList = GetTelecoordonnees(telecoordonnees);
            return adresse;
        }


        /// <summary>
        /// Resolves a single address with fallbacks and returns null when every step finds nothing.
        /// Rows are taken with FirstOrDefault without ordering, so when several exist the
        /// association order decides which one is used. Unlike the one-argument GetAdresse,
        /// TelecoordonneeList is left unset here.
        /// </summary>
        public static Adresse GetAdresse(MoyenDeLiaison_Adressable pAdressable, 
            int? idMarque, 
            RefonteDataContext m_RefonteDataContext)
        {
            Adresse adresse = null;

            if (pAdressable != null)
            {
                MoyenDeLiaison_Adresse dbAdresse;
  
                // Direct addresses win, and the inherited branch is only read when the adressable
                // has no direct address at all.
                if (pAdressable.MoyenDeLiaison_Adresse != null && pAdressable.MoyenDeLiaison_Adresse.Count > 0)
                {
                    dbAdresse = pAdressable.MoyenDeLiaison_Adresse.FirstOrDefault();

                    if (dbAdresse != null)
                    {
                        adresse = Adresse.ServerCreate(dbAdresse.Id);
                        adresse.IdTypeAdresse = dbAdresse.MoyenDeLiaison_LienAdresseTypeAdresse.Select(lata => lata.IdTypeAdresse).ToList();
                        adresse.ComplementsLocalisation = dbAdresse.ComplementsLocalisation;
                        adresse.NumeroVoie = dbAdresse.NumeroVoie;
                        adresse.IdTypeVoie = dbAdresse.IdTypeVoie;
                        adresse.TypeVoieLibelle = dbAdresse.MoyenDeLiaison_TypeVoie.LibelleFr;
                        adresse.NomVoie = dbAdresse.NomVoie;
                        adresse.ComplementsAdresse = dbAdresse.ComplementsAdresse;
                        adresse.CodePostal = dbAdresse.CodePostal;
                        adresse.Ville = dbAdresse.Ville;
                        adresse.DepartementEtatProvince = dbAdresse.DepartementEtatProvince;
                        adresse.IdLocalitePays = dbAdresse.IdLocalitePays;
                        adresse.DateValiditeDebut = dbAdresse.DateValiditeDebut;
                        adresse.DateValiditeFin = dbAdresse.DateValiditeFin;
                        // A row that was never updated reports its creation time and creating user
                        // as the last update.
                        adresse._QuandMiseAJour = dbAdresse.QuandMiseAJour ?? dbAdresse.QuandCreation;
                        adresse._IdUtilisateurMiseAJour = dbAdresse.IdUtilisateurMiseAJour ?? dbAdresse.IdUtilisateurCreation;

                        // Each flat field takes the lowest-Rang telecoordinate of type 1, 5, 3 or
                        // 4 respectively, or null when the address has none of that type.
                        adresse.Telephone = GetTelecoordonneeAdresse(GetAdresseTelecoordonnee(dbAdresse, 1));
                        adresse.TelephonePortable = GetTelecoordonneeAdresse(GetAdresseTelecoordonnee(dbAdresse, 5));
                        adresse.Email = GetTelecoordonneeAdresse(GetAdresseTelecoordonnee(dbAdresse, 3));
                        adresse.SiteInternet = GetTelecoordonneeAdresse(GetAdresseTelecoordonnee(dbAdresse, 4));
                    }
                }
                else if (pAdressable.MoyenDeLiaison_HeritageAdresse != null && pAdressable.MoyenDeLiaison_HeritageAdresse.Count > 0)
                {
                    // The result carries the Id and fields of the address row referenced by the
                    // inheritance link, so an inherited address reads like a direct one.
                    var dbAdresseHeritage = pAdressable.MoyenDeLiaison_HeritageAdresse.FirstOrDefault();

                    if (dbAdresseHeritage != null)
                    {
                        adresse = Adresse.ServerCreate(dbAdresseHeritage.MoyenDeLiaison_Adresse.Id);
                        adresse.IdTypeAdresse = dbAdresseHeritage.MoyenDeLiaison_Adresse.MoyenDeLiaison_LienAdresseTypeAdresse.Select(lata => lata.IdTypeAdresse).ToList();
                        adresse.ComplementsLocalisation = dbAdresseHeritage.MoyenDeLiaison_Adresse.ComplementsLocalisation;
                        adresse.NumeroVoie = dbAdresseHeritage.MoyenDeLiaison_Adresse.NumeroVoie;
                        adresse.IdTypeVoie = dbAdresseHeritage.MoyenDeLiaison_Adresse.IdTypeVoie;
                        adresse.TypeVoieLibelle = dbAdresseHeritage.MoyenDeLiaison_Adresse.MoyenDeLiaison_TypeVoie.LibelleFr;
                        adresse.NomVoie = dbAdresseHeritage.MoyenDeLiaison_Adresse.NomVoie;
                        adresse.ComplementsAdresse = dbAdresseHeritage.MoyenDeLiaison_Adresse.ComplementsAdresse;
                        adresse.CodePostal = dbAdresseHeritage.MoyenDeLiaison_Adresse.CodePostal;
                        adresse.Ville = dbAdresseHeritage.MoyenDeLiaison_Adresse.Ville;
                        adresse.DepartementEtatProvince = dbAdresseHeritage.MoyenDeLiaison_Adresse.DepartementEtatProvince;
                        adresse.IdLocalitePays = dbAdresseHeritage.MoyenDeLiaison_Adresse.IdLocalitePays;
                        adresse.DateValiditeDebut = dbAdresseHeritage.MoyenDeLiaison_Adresse.DateValiditeDebut;
                        adresse.DateValiditeFin = dbAdresseHeritage.MoyenDeLiaison_Adresse.DateValiditeFin;
                        adresse._QuandMiseAJour = dbAdresseHeritage.MoyenDeLiaison_Adresse.QuandMiseAJour ?? dbAdresseHeritage.MoyenDeLiaison_Adresse.QuandCreation;
                        adresse._IdUtilisateurMiseAJour = dbAdresseHeritage.MoyenDeLiaison_Adresse.IdUtilisateurMiseAJour ?? dbAdresseHeritage.MoyenDeLiaison_Adresse.IdUtilisateurCreation;

                        // Same per-type selection as the direct branch, made through the address
                        // the inheritance link points to.
                        adresse.Telephone = GetTelecoordonneeAdresse(GetMoyenDeLiaison_Telecoordonnee(dbAdresseHeritage, 1));
                        adresse.TelephonePortable = GetTelecoordonneeAdresse(GetMoyenDeLiaison_Telecoordonnee(dbAdresseHeritage, 5));
                        adresse.SiteInternet = GetTelecoordonneeAdresse(GetMoyenDeLiaison_Telecoordonnee(dbAdresseHeritage, 4));
                        adresse.Email = GetTelecoordonneeAdresse(GetMoyenDeLiaison_Telecoordonnee(dbAdresseHeritage, 3));
                        adresse.Telephone = GetTelecoordonneeAdresse(GetMoyenDeLiaison_Telecoordonnee(dbAdresseHeritage, 1));
                    }
                }
            }

            // Brand fallbacks run only when a brand id is supplied and nothing was found above,
            // which includes a null pAdressable.
            if (adresse == null && idMarque.HasValue)
            {
                adresse = GetMarqueActeurJuridiquesAdresseHeritee(idMarque.Value, m_RefonteDataContext);
            }

            // Reached only when the brand's actor also produced no address; the parent chain is
            // tried next.
            if (adresse == null && idMarque.HasValue)
            {
                adresse = GetMarqueActeurJuridiquesAdresseParent(idMarque.Value, m_RefonteDataContext);
            }

            return adresse;
        }

        /// <summary>
        /// Sorting by Rang before filtering picks the lowest-Rang entry of the requested type.
        /// Example: type 1 entries with Rang 3 and Rang 1 give the Rang 1 entry; none of the type
        /// gives null.
        /// </summary>
        private static MoyenDeLiaison_Telecoordonnee GetAdresseTelecoordonnee(MoyenDeLiaison_Adresse dbAdresse, short typeTelecoordonnee)
        {
            return dbAdresse
                .MoyenDeLiaison_Telecoordonnee
                .OrderBy(mdlt => mdlt.Rang)
                .Where(mdlt => mdlt.IdTypeTelecoordonnee == typeTelecoordonnee)
                .FirstOrDefault();
        }

        /// <summary>
        /// Same selection as GetAdresseTelecoordonnee, reading the address through an inheritance
        /// link.
        /// </summary>
        private static MoyenDeLiaison_Telecoordonnee GetMoyenDeLiaison_Telecoordonnee(MoyenDeLiaison_HeritageAdresse dbAdresseheritage, short typeTelecoordonnee)
        {
            return dbAdresseheritage
                .MoyenDeLiaison_Adresse
                .MoyenDeLiaison_Telecoordonnee
                .OrderBy(mdlt => mdlt.Rang)
                .Where(mdlt => mdlt.IdTypeTelecoordonnee == typeTelecoordonnee)
                .FirstOrDefault();
        }

        /// <summary>
        /// Climbs the legal actor hierarchy from a brand. It reads the brand's
        /// IdActeurJuridiqueProprietaire, takes the first relational link with that actor as child,
        /// loads the parent actor and returns the parent's address. When the parent has no address,
        /// it recurses from the parent's first brand. It returns null when the id is null or no
        /// usable link or parent is found.
        /// </summary>
        private static Adresse GetMarqueActeurJuridiquesAdresseParent(int pIdMarque, RefonteDataContext rdc)
        {
            var idacteurJuridique = rdc.Societe_Marque.Where(a => a.Id == pIdMarque).FirstOrDefault().IdActeurJuridiqueProprietaire;

            if (idacteurJuridique != null)
            {
                // An actor with several parent links only uses the first one returned, with no
                // explicit ordering.
                var firstLienParent = rdc.Societe_LienRelationnel.Where(a => a.IdActeurJuridiqueEnfant == idacteurJuridique).FirstOrDefault();

                // The link's Societe_ActeurJuridique navigation must be non-null before the parent
                // is looked up by IdActeurJuridiqueParent.
                if (firstLienParent != null && firstLienParent.Societe_ActeurJuridique != null)
                {
                    var parentacteurjuridique = rdc.Societe_ActeurJuridique.Where(a => a.Id == firstLienParent.IdActeurJuridiqueParent).FirstOrDefault();

                    if (parentacteurjuridique != null)
                    {
                        // This passes null for idMarque, so GetAdresse reads only the parent's
                        // direct or inherited address before this method looks at the parent's
                        // own brand.
                        var adresseparent = GetAdresse(parentacteurjuridique.MoyenDeLiaison_Adressable, null, rdc);

                        if (adresseparent != null)
                        {
                            return adresseparent;
                        }
                        else if (parentacteurjuridique.Societe_Marque.FirstOrDefault() != null)
                        {
                            // The recursion restarts from the parent's brand, so the next step
                            // reads that brand's IdActeurJuridiqueProprietaire and its own first
                            // parent link.
                            return GetMarqueActeurJuridiquesAdresseParent(parentacteurjuridique.Societe_Marque.FirstOrDefault().Id, rdc);
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Reads the address of the actor reached through the brand's Societe_ActeurJuridique
        /// navigation, passing no brand id so that only its direct or inherited address is tried.
        /// It returns null when that actor or its adressable is missing.
        /// </summary>
        private static Adresse GetMarqueActeurJuridiquesAdresseHeritee(int idMarque, RefonteDataContext rdc)
        {
            var acteurjuridique = rdc.Societe_Marque.Where(a => a.Id == idMarque).FirstOrDefault().Societe_ActeurJuridique;
            if (acteurjuridique != null && acteurjuridique.MoyenDeLiaison_Adressable != null)
            {
                return GetAdresse(acteurjuridique.MoyenDeLiaison_Adressable, null, rdc);
            }
            return null;
        }

        /// <summary>
        /// Reduces a telecoordinate row to its Id, Valeur and Indicatif; a null row maps to null,
        /// so absent types leave the flat fields null.
        /// </summary>
        public static TelecoordonneeAdressePAE GetTelecoordonneeAdresse(MoyenDeLiaison_Telecoordonnee dbTelecoordonnee)
        {
            if (dbTelecoordonnee != null)
            {
                return new TelecoordonneeAdressePAE
                {
                    IdTelecoordonnee = dbTelecoordonnee.Id,
                    Valeur = dbTelecoordonnee.Valeur,
                    Indicatif = dbTelecoordonnee.Indicatif
                };
            }
            return null;
        }

        /// <summary>
        /// Maps one address row without the fallback chain. dbAdresse and its
        /// MoyenDeLiaison_TypeVoie navigation must both be non-null, since LibelleFr is read.
        /// TelecoordonneeList is not filled here; GetHierarchieAdresse and
        /// GetAdresseTelecoordonnees set it afterwards.
        /// </summary>
        public static Adresse GetAdresse(MoyenDeLiaison_Adresse dbAdresse)
        {
            var adresse = Adresse.ServerCreate(dbAdresse.Id);
            adresse.IdTypeAdresse = dbAdresse.MoyenDeLiaison_LienAdresseTypeAdresse.Select(lata => lata.IdTypeAdresse).ToList();
            adresse.ComplementsLocalisation = dbAdresse.ComplementsLocalisation;
            adresse.NumeroVoie = dbAdresse.NumeroVoie;
            adresse.IdTypeVoie = dbAdresse.IdTypeVoie;
            adresse.NomVoie = dbAdresse.NomVoie;
            adresse.TypeVoieLibelle = dbAdresse.MoyenDeLiaison_TypeVoie.LibelleFr;
            adresse.ComplementsAdresse = dbAdresse.ComplementsAdresse;
            adresse.CodePostal = dbAdresse.CodePostal;
            adresse.Ville = dbAdresse.Ville;
            adresse.DepartementEtatProvince = dbAdresse.DepartementEtatProvince;
            adresse.IdLocalitePays = dbAdresse.IdLocalitePays;
            adresse.DateValiditeDebut = dbAdresse.DateValiditeDebut;
            adresse.DateValiditeFin = dbAdresse.DateValiditeFin;

            adresse.Telephone = GetTelecoordonneeAdresse(GetAdresseTelecoordonnee(dbAdresse, 1));
            adresse.TelephonePortable = GetTelecoordonneeAdresse(GetAdresseTelecoordonnee(dbAdresse, 5));
            adresse.Email = GetTelecoordonneeAdresse(GetAdresseTelecoordonnee(dbAdresse, 3));
            adresse.SiteInternet = GetTelecoordonneeAdresse(GetAdresseTelecoordonnee(dbAdresse, 4));

            adresse._QuandMiseAJour = dbAdresse.QuandMiseAJour ?? dbAdresse.QuandCreation;
            adresse._IdUtilisateurMiseAJour = dbAdresse.IdUtilisateurMiseAJour ?? dbAdresse.IdUtilisateurCreation; ;
            return adresse;
        }

        /// <summary>
        /// Maps the rows in the order the caller supplies, so callers sort by Rang first; an empty
        /// sequence gives an empty list.
        /// </summary>
        public static IList<Telecoordonnee> GetTelecoordonnees(IEnumerable<MoyenDeLiaison_Telecoordonnee> dbTelecoordonnees)
        {
            var result = new List<Telecoordonnee>();

            foreach (var dbTelecoordonnee in dbTelecoordonnees)
            {
                var telecoordonnee = Telecoordonnee.ServerCreate(dbTelecoordonnee.Id);
                // True when the telecoordinate row carries an address id.
                telecoordonnee._FromAdresse = dbTelecoordonnee.IdAdresse.HasValue;
                telecoordonnee.IdTypeTelecoordonnee = dbTelecoordonnee.IdTypeTelecoordonnee;
                telecoordonnee.Valeur = dbTelecoordonnee.Valeur;
                telecoordonnee.Indicatif = dbTelecoordonnee.Indicatif;
                telecoordonnee.IdTypeService = dbTelecoordonnee.IdTypeService;
                telecoordonnee.DateValiditeDebut = dbTelecoordonnee.DateValiditeDebut;
                telecoordonnee.DateValiditeFin = dbTelecoordonnee.DateValiditeFin;
                telecoordonnee._QuandMiseAJour = dbTelecoordonnee.QuandMiseAJour ?? dbTelecoordonnee.QuandCreation;
                telecoordonnee._IdUtilisateurMiseAJour = dbTelecoordonnee.IdUtilisateurMiseAJour ?? dbTelecoordonnee.IdUtilisateurCreation;
                // True as soon as at least one contact link references this telecoordinate.
                telecoordonnee._EstLié = dbTelecoordonnee.Contact_LienTelecoordonnee.Any();

                result.Add(telecoordonnee);
            }

            return result;
        }
    }
}
