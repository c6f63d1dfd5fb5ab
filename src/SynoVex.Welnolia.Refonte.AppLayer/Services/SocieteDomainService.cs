/*
 * Reads and saves the company-side data of legal entities, commercial and editorial departments,
 * brands, series and records: their own addresses and contact details, how addresses and marketing
 * links pass down to other entities, contact links, marketing links, the follow-up user of brands,
 * and the creation of brands and legal entities. Each public operation that writes through Run
 * first demands a role, then works on one data context and calls SubmitChanges once, with a label
 * naming the operation. The static helpers find or make an entity's address, marketing or contact
 * holder row. They rebuild ordered child lists by matching incoming ids against stored rows, and
 * queue child rows for delete before their parents. Rows created in the same save still have id 0,
 * so the matching code tells them apart by object or skips them rather than comparing ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Constants.Societe;
using SynoVex.Welnolia.Refonte.Constants.Utilisateur;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Commercialisation;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Contact;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.MoyenDeLiaison;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Societe;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared.Security;
using C14nLien = SynoVex.Welnolia.Refonte.DataContracts.Domain.Commercialisation.Lien;
using ContactLien = SynoVex.Welnolia.Refonte.DataContracts.Domain.Contact.Lien;

namespace SynoVex.Welnolia.Refonte.AppLayer.Services
{
    /// <summary>Editing companies: own and inherited addresses, contact links, marketing links, suivi par, Velralor creations.</summary>
    public class SocieteDomainService : ServiceBase, ISocieteDomainService
    {
        #region Addresses

        /// <summary>
        /// Lists the entity's own addresses ordered by Rang, each expanded by
        /// MoyenDeLiaisonDataService.GetHierarchieAdresse. The holder is looked up with create off,
        /// so an entity with no address holder yet gives an empty list.
        /// </summary>
        public AdressePropreList GetAdressePropreList(EntiteReference entiteReference)
        {
            return Run(rdc =>
            {
                var adressable = Adressable(entiteReference, rdc, false);
                var adresses = adressable == null ? new List<Adresse>()
                    : adressable.MoyenDeLiaison_Adresse.OrderBy(a => a.Rang).Select(MoyenDeLiaisonDataService.GetHierarchieAdresse).ToList();
                return new AdressePropreList(entiteReference, adresses);
            });
        }

        /// <summary>Saves the entity's own addresses (order, fields, types, contact details); dropped ones go with their details.</summary>
        public void UpdateAdressePropreList(AdressePropreList adressePropreList)
        {
            CustomPrincipal.DemandRole(ActeurJuridiqueDomainService.SocieteEcriture);
            Run(rdc =>
            {
                // Create is on here, so an entity saving its first addresses gets a new holder
                // row, attached and inserted in the same submit.
                var adressable = Adressable(adressePropreList.Adressable, rdc, true);
                SaveAdresses(adressable, adressePropreList.AdresseList, rdc);
                rdc.SubmitChanges("Societe.UpdateAdressePropreList");
            });
        }

        /// <summary>Saves the holder's addresses; returns the row of each address given (new ones get their id on insert).</summary>
        public static Dictionary<Adresse, MoyenDeLiaison_Adresse> SaveAdresses(MoyenDeLiaison_Adressable adressable, IList<Adresse> adresses, RefonteDataContext rdc)
        {
            // A null list counts as empty, which makes the loop below delete every stored address
            // of the holder.
            var list = (adresses ?? new List<Adresse>()).ToList();
            var rows = new Dictionary<Adresse, MoyenDeLiaison_Adresse>();
            // Addresses missing from the incoming list are deleted first, together with their
            // details; ToList fixes the set before DeleteAdresse changes the collection. Example:
            // stored 5 and 7, incoming 7 and a new one: 5 goes, 7 gets Rang 1, the new one Rang 2.
            foreach (var dbA in adressable.MoyenDeLiaison_Adresse.Where(a => !list.Any(x => x.IdAdresse == a.Id)).ToList())
                DeleteAdresse(dbA, rdc);
            byte rang = 0;
            foreach (var a in list)
            {
                // An incoming id must be one of this holder's addresses, or Single throws; an
                // address without id gets a new row queued for insert.
                var dbA = a.IdAdresse.HasValue ? adressable.MoyenDeLiaison_Adresse.Single(x => x.Id == a.IdAdresse.Value) : NewAdresse(adressable, rdc);
                // Rang is rebuilt from 1 in list order, so the list position becomes the saved
                // order.
                dbA.Rang = ++rang;
                SetAdresse(dbA, a, rdc);
                // The map keyed by the incoming object lets contact links saved later in the same
                // call reach address rows that have no id until submit.
                rows[a] = dbA;
            }
            return rows;
        }

        /// <summary>
        /// Queues a new address row for the holder, stamped with the data context clock and the
        /// current principal; the caller sets Rang and fields, and the holder is linked by object,
        /// so it needs no id yet.
        /// </summary>
        internal static MoyenDeLiaison_Adresse NewAdresse(MoyenDeLiaison_Adressable adressable, RefonteDataContext rdc)
        {
            var dbA = new MoyenDeLiaison_Adresse { MoyenDeLiaison_Adressable = adressable, QuandCreation = rdc.Now, IdUtilisateurCreation = CustomPrincipal.Current.Id };
            rdc.MoyenDeLiaison_Adresse.InsertOnSubmit(dbA);
            return dbA;
        }

        /// <summary>
        /// Copies an incoming address onto its row, then brings its address types and its contact
        /// details in line with the incoming lists.
        /// </summary>
        internal static void SetAdresse(MoyenDeLiaison_Adresse dbA, Adresse a, RefonteDataContext rdc)
        {
            // Null text fields are stored as empty strings.
            dbA.ComplementsLocalisation = a.ComplementsLocalisation ?? "";
            dbA.NumeroVoie = a.NumeroVoie ?? "";
            dbA.IdTypeVoie = a.IdTypeVoie;
            dbA.NomVoie = a.NomVoie ?? "";
            dbA.ComplementsAdresse = a.ComplementsAdresse ?? "";
            dbA.CodePostal = a.CodePostal ?? "";
            dbA.Ville = a.Ville ?? "";
            dbA.DepartementEtatProvince = a.DepartementEtatProvince ?? "";
            dbA.IdLocalitePays = a.IdLocalitePays;
            dbA.DateValiditeDebut = a.DateValiditeDebut;
            dbA.DateValiditeFin = a.DateValiditeFin;
            // Only a row already stored (non-zero id) gets an update stamp; a new row keeps just
            // its creation stamp.
            if (dbA.Id != 0)
            {
                dbA.QuandMiseAJour = rdc.Now;
                dbA.IdUtilisateurMiseAJour = CustomPrincipal.Current.Id;
            }
            // The address's type rows are matched on IdTypeAdresse against the distinct incoming
            // ids, a null list counting as none; the last argument builds the row for an id not
            // stored yet.
            rdc.UpdateDbSet(dbA.MoyenDeLiaison_LienAdresseTypeAdresse.ToList(), (a.IdTypeAdresse ?? new List<short>()).Distinct(), t => t.IdTypeAdresse,
                id => new MoyenDeLiaison_LienAdresseTypeAdresse { MoyenDeLiaison_Adresse = dbA, IdTypeAdresse = id });
            var telecoordonnees = (a.TelecoordonneeList ?? new List<Telecoordonnee>()).ToList();
            // Contact details absent from the incoming list are deleted, each after the contact
            // links that point at it.
            foreach (var dbT in dbA.MoyenDeLiaison_Telecoordonnee.Where(t => !telecoordonnees.Any(x => x.IdTelecoordonnee == t.Id)).ToList())
            {
                rdc.Contact_LienTelecoordonnee.DeleteAllOnSubmit(dbT.Contact_LienTelecoordonnee.ToList());
                rdc.MoyenDeLiaison_Telecoordonnee.DeleteOnSubmit(dbT);
            }
            byte rang = 0;
            foreach (var t in telecoordonnees)
            {
                // An incoming id must belong to this address or Single throws; without an id a new
                // row is made, stamped and queued.
                var dbT = t.IdTelecoordonnee.HasValue ? dbA.MoyenDeLiaison_Telecoordonnee.Single(x => x.Id == t.IdTelecoordonnee.Value) : null;
                if (dbT == null)
                {
                    dbT = new MoyenDeLiaison_Telecoordonnee { MoyenDeLiaison_Adresse = dbA, QuandCreation = rdc.Now, IdUtilisateurCreation = CustomPrincipal.Current.Id };
                    rdc.MoyenDeLiaison_Telecoordonnee.InsertOnSubmit(dbT);
                }
                // Rang restarts at 1 for each address and follows list order; the field values are
                // then copied by ContactDomainService.SetTelecoordonnee.
                dbT.Rang = ++rang;
                ContactDomainService.SetTelecoordonnee(dbT, t, rdc);
            }
        }

        /// <summary>
        /// Deletes an address with every row that depends on it; used for addresses dropped from a
        /// saved list.
        /// </summary>
        private static void DeleteAdresse(MoyenDeLiaison_Adresse dbA, RefonteDataContext rdc)
        {
            // Contact links using this address are kept but lose the address rather than being
            // deleted.
            foreach (var l in dbA.Contact_Lien.ToList()) l.MoyenDeLiaison_Adresse = null;
            // Child rows are queued before the address itself: inheritance choices, address types,
            // then each contact detail after its contact links.
            rdc.MoyenDeLiaison_HeritageAdresse.DeleteAllOnSubmit(dbA.MoyenDeLiaison_HeritageAdresse.ToList());
            rdc.MoyenDeLiaison_LienAdresseTypeAdresse.DeleteAllOnSubmit(dbA.MoyenDeLiaison_LienAdresseTypeAdresse.ToList());
            foreach (var dbT in dbA.MoyenDeLiaison_Telecoordonnee.ToList())
            {
                rdc.Contact_LienTelecoordonnee.DeleteAllOnSubmit(dbT.Contact_LienTelecoordonnee.ToList());
                rdc.MoyenDeLiaison_Telecoordonnee.DeleteOnSubmit(dbT);
            }
            rdc.MoyenDeLiaison_Adresse.DeleteOnSubmit(dbA);
        }

        /// <summary>How an address passes down the hierarchy: consolidated or not, and the entities that take or leave it explicitly.</summary>
        public AdresseHeritage GetAdresseHeritage(int idAdresse)
        {
            return Run(rdc =>
            {
                // Single throws when no address has this id.
                var dbA = rdc.MoyenDeLiaison_Adresse.Single(a => a.Id == idAdresse);
                var heritage = AdresseHeritage.ServerCreate(idAdresse);
                heritage.Consolider = dbA.Consolider;
                // Inclusions and exclusions come from the same rows, split on Inclure; a row whose
                // holder maps to no entity is left out.
                heritage.Inclure = dbA.MoyenDeLiaison_HeritageAdresse.Where(h => h.Inclure).Select(h => ContactDomainService.EntiteOfAdressable(h.MoyenDeLiaison_Adressable)).Where(er => er != null).ToList();
                heritage.Exclure = dbA.MoyenDeLiaison_HeritageAdresse.Where(h => !h.Inclure).Select(h => ContactDomainService.EntiteOfAdressable(h.MoyenDeLiaison_Adressable)).Where(er => er != null).ToList();
                return heritage;
            });
        }

        /// <summary>
        /// Sets the consolidation flag and rebuilds the address's explicit inclusions and
        /// exclusions to match the given lists.
        /// </summary>
        public void UpdateAdresseHeritage(AdresseHeritage adresseHeritage)
        {
            CustomPrincipal.DemandRole(ActeurJuridiqueDomainService.SocieteEcriture);
            Run(rdc =>
            {
                var dbA = rdc.MoyenDeLiaison_Adresse.Single(a => a.Id == adresseHeritage.IdAdresse);
                dbA.Consolider = adresseHeritage.Consolider;
                // Heritages settles the conflicts first, so an exclusion wins; each entity is then
                // mapped to its address holder, made on the spot if missing, so the wanted map is
                // keyed by holder rows.
                var wanted = Heritages(adresseHeritage.Inclure, adresseHeritage.Exclure).ToDictionary(kv => Adressable(kv.Key, rdc, true), kv => kv.Value);
                // Rows for holders no longer wanted are deleted; a holder made in this call has id
                // 0 and can match no stored row, hence the check on a non-zero id.
                foreach (var h in dbA.MoyenDeLiaison_HeritageAdresse.Where(h => !wanted.Keys.Any(a => a.Id == h.IdAdressable && a.Id != 0)).ToList())
                    rdc.MoyenDeLiaison_HeritageAdresse.DeleteOnSubmit(h);
                foreach (var kv in wanted)
                {
                    // A new holder cannot have a stored row, so only stored holders are looked up;
                    // a missing row is created, and the flag is set either way.
                    var h = kv.Key.Id == 0 ? null : dbA.MoyenDeLiaison_HeritageAdresse.SingleOrDefault(x => x.IdAdressable == kv.Key.Id);
                    if (h == null)
                    {
                        h = new MoyenDeLiaison_HeritageAdresse { MoyenDeLiaison_Adresse = dbA, MoyenDeLiaison_Adressable = kv.Key };
                        rdc.MoyenDeLiaison_HeritageAdresse.InsertOnSubmit(h);
                    }
                    h.Inclure = kv.Value;
                }
                // The address itself gets the update stamp, since its inheritance settings
                // changed.
                dbA.QuandMiseAJour = rdc.Now;
                dbA.IdUtilisateurMiseAJour = CustomPrincipal.Current.Id;
                rdc.SubmitChanges("Societe.UpdateAdresseHeritage");
            });
        }

        /// <summary>The explicit inheritance choices: true for an entity that takes the item, false for one that leaves it (a leave wins).</summary>
        public static Dictionary<EntiteReference, bool> Heritages(IEnumerable<EntiteReference> inclure, IEnumerable<EntiteReference> exclure)
        {
            var heritages = new Dictionary<EntiteReference, bool>();
            // Exclusions are written after inclusions so they overwrite: inclure A and B with
            // exclure B gives A true and B false.
            foreach (var er in inclure ?? new EntiteReference[0]) heritages[er] = true;
            foreach (var er in exclure ?? new EntiteReference[0]) heritages[er] = false;
            return heritages;
        }

        #endregion

        #region Contact links

        /// <summary>
        /// Lists the entity's contact links by RangContact, with the contact's civility, first name
        /// and name. An entity whose contactable row is null gives an empty list, and a type
        /// outside ContactableIf's cases throws.
        /// </summary>
        public LienPropreList GetLienContactPropreList(EntiteReference contactable)
        {
            return Run(rdc =>
            {
                var dbContactable = ContactableIf(contactable, rdc);
                // The links are loaded before the projection, so ToLien and the contact fields are
                // read in memory.
                var liens = dbContactable == null ? new List<LienWithContact>()
                    : dbContactable.Contact_Lien.OrderBy(l => l.RangContact).ToList().Select(l => new LienWithContact(l.IdContact, ContactDomainService.ToLien(l, rdc))
                    {
                        IdCivilite = l.Contact_Contact.IdCivilite, Prenom = l.Contact_Contact.Prenom, Nom = l.Contact_Contact.Nom
                    }).ToList();
                return new LienPropreList(contactable, liens);
            });
        }

        /// <summary>Saves the entity's contact links in their order; a link to a contact without id creates the contact.</summary>
        public void UpdateLienContactPropreList(LienPropreList lienPropreList)
        {
            CustomPrincipal.DemandRole(ContactDomainService.ContactEcriture);
            Run(rdc =>
            {
                // The holder for the save comes from ContactDomainService.Contactable, not from
                // ContactableIf used by the read.
                SaveLiensContact(ContactDomainService.Contactable(lienPropreList.Contactable, rdc), lienPropreList.LienWithContactList, rdc);
                rdc.SubmitChanges("Societe.UpdateLienContactPropreList");
            });
        }

        /// <summary>
        /// Rebuilds a holder's contact links in list order; the company card and the creation
        /// methods both use it.
        /// </summary>
        internal static void SaveLiensContact(Contact_Contactable dbContactable, IList<LienWithContact> liens, RefonteDataContext rdc, IDictionary<Adresse, MoyenDeLiaison_Adresse> nouvelles = null)
        {
            // A null list counts as empty, so every stored link of the holder is deleted.
            var list = (liens ?? new List<LienWithContact>()).ToList();
            // Links whose id is absent from the list go through ContactDomainService.DeleteLiens
            // before the list is walked.
            ContactDomainService.DeleteLiens(dbContactable.Contact_Lien.Where(l => !list.Any(x => x.Lien.IdLien == l.Id)).ToList(), rdc);
            short rang = 0;
            foreach (var lw in list)
            {
                Contact_Lien dbLien;
                // A link with an id must belong to this holder or Single throws; a link without an
                // id refers to an existing contact by IdContact or, failing that, to a new contact
                // built from civility, first name and name.
                if (lw.Lien.IdLien.HasValue)
                    dbLien = dbContactable.Contact_Lien.Single(l => l.Id == lw.Lien.IdLien.Value);
                else
                {
                    var contact = lw.IdContact.HasValue ? rdc.Contact_Contact.Single(c => c.Id == lw.IdContact.Value) : ContactDomainService.NewContact(lw.IdCivilite, lw.Prenom, lw.Nom, rdc);
                    dbLien = new Contact_Lien { Contact_Contact = contact, Contact_Contactable = dbContactable, Commentaire = "" };
                    rdc.Contact_Lien.InsertOnSubmit(dbLien);
                }
                // RangContact is rebuilt from 1 in list order.
                dbLien.RangContact = ++rang;
                // The map of addresses saved earlier in the same call, when given, is passed on so
                // the link can refer to address rows that are new in this save.
                ContactDomainService.UpdateLien(dbLien, lw.Lien, rdc, nouvelles);
            }
        }

        /// <summary>Where in the hierarchy a contact link is held.</summary>
        public LienHeritage GetLienContactHeritage(int idContact, int idLien)
        {
            return Run(rdc =>
            {
                // The link must match both ids, or Single throws.
                var l = rdc.Contact_Lien.Single(x => x.Id == idLien && x.IdContact == idContact);
                var heritage = new LienHeritage(idContact, idLien);
                // A link held by no entity gives a null Contactable; otherwise its reference is
                // read through ContactDataService by the holder id.
                heritage.Contactable = l.IdContactable.HasValue ? ContactDataService.GetEntiteReferences(new[] { l.IdContactable.Value }, rdc)[l.IdContactable.Value] : null;
                return heritage;
            });
        }

        /// <summary>
        /// Moves a contact link to another holder, or to none.
        /// </summary>
        public void UpdateLienContactHeritage(LienHeritage lienHeritage)
        {
            CustomPrincipal.DemandRole(ContactDomainService.ContactEcriture);
            Run(rdc =>
            {
                var l = rdc.Contact_Lien.Single(x => x.Id == lienHeritage.IdLien && x.IdContact == lienHeritage.IdContact);
                // A null Contactable detaches the link from any holder; otherwise the link moves
                // to the holder of the given entity.
                l.Contact_Contactable = lienHeritage.Contactable == null ? null : ContactDomainService.Contactable(lienHeritage.Contactable, rdc);
                rdc.SubmitChanges("Societe.UpdateLienContactHeritage");
            });
        }

        #endregion

        #region Marketing links (commercialisation)

        /// <summary>
        /// Reads the entity's marketing links through its hierarchy rows, ordered by link type
        /// Rang; an entity with no marketing holder gives an empty list.
        /// </summary>
        public C14eLienPropreList GetC14eLienPropreList(EntiteReference commercialisable)
        {
            return Run(rdc =>
            {
                var c = Commercialisable(commercialisable, rdc, false);
                var hierarchies = c == null ? new List<Commercialisation_LienHierarchie>()
                    : c.Commercialisation_LienHierarchie.OrderBy(h => h.Commercialisation_Lien.Commercialisation_Type.Rang).ToList();
                // Each link's department reference is labelled in one call, and the labels are
                // read back by position i to pair them with the hierarchy rows.
                var c15n = SocieteService.Libelles(hierarchies.Select(h => C15n(h.Commercialisation_Lien)).ToList(), rdc);
                return new C14eLienPropreList(commercialisable, hierarchies.Select((h, i) => new LienWithC15n(c15n[i], ToC14nLien(h.Commercialisation_Lien))).ToList());
            });
        }

        /// <summary>Saves what markets the entity: each link kept, changed (when only this entity uses it), or its commercial department's link of the same type, attributes and target, found or made.</summary>
        public void UpdateC14eLienPropreList(C14eLienPropreList c14eLienPropreList)
        {
            CustomPrincipal.DemandRole(ActeurJuridiqueDomainService.SocieteEcriture);
            Run(rdc =>
            {
                // Create is on, so an entity's first marketing links get a new holder.
                SaveLiensC15n(Commercialisable(c14eLienPropreList.Commercialisable, rdc, true), c14eLienPropreList.LienWithC15nList, rdc);
                rdc.SubmitChanges("Societe.UpdateC14eLienPropreList");
            });
        }

        internal static void SaveLiensC15n(Commercialisation_Commercialisable c, IList<LienWithC15n> liens, RefonteDataContext rdc)
        {
            // Binds the general overload to this data context: links are read by id and
            // departments by legal entity id, and Single throws on an unknown id.
            SaveLiensC15n(c, liens, id => rdc.Commercialisation_Lien.Single(l => l.Id == id), id => rdc.Societe_DepartementCommercial.Single(x => x.IdActeurJuridique == id), rdc);
        }

        /// <summary>
        /// Saves what markets the entity, reading links and commercial departments by id through lien and departement: a link the entity keeps is
        /// changed in place unless other entities share it; any other is its department's link of the same type, attributes and target, found or made.
        /// </summary>
        public static void SaveLiensC15n(Commercialisation_Commercialisable c, IList<LienWithC15n> liens, Func<int, Commercialisation_Lien> lien,
            Func<int, Societe_DepartementCommercial> departement, RefonteDataContext rdc)
        {
            // A null list counts as empty, so every hierarchy row of the entity is deleted at the
            // end.
            var list = (liens ?? new List<LienWithC15n>()).ToList();
            // The links kept take their attributes first, so that the department's links are matched as they will be saved.
            var dbLiens = list.Select(lw =>
            {
                var dbLien = lw.Lien.IdLien.HasValue ? lien(lw.Lien.IdLien.Value) : null;
                // A changed link that another entity also holds is not edited, since that would
                // change the other entity's marketing too; it is dropped here and replaced below
                // by a department link. Example: link 10, held by this entity and one other, gets
                // a new product set: link 10 stays as it was, and this entity moves to the
                // department's matching link.
                if (dbLien != null && !SameLien(dbLien, lw.Lien) && dbLien.Commercialisation_LienHierarchie.Any(h => h.IdCommercialisable != c.Id))
                    dbLien = null;
                // An unchanged link, or a changed one only this entity holds, takes the incoming
                // settings in place.
                if (dbLien != null)
                    SetC14nLien(dbLien, lw.Lien, rdc);
                return dbLien;
            }).ToList();
            var kept = new List<Commercialisation_LienHierarchie>();
            for (var i = 0; i < list.Count; i++)
            {
                // The department is the one named by the item's C15n reference; its link of the
                // same type, attributes and target is reused, or a new one is made.
                var dbLien = dbLiens[i] ?? FindOrNewLien(departement(list[i].C15n.EntiteReference.Id), list[i].Lien, rdc);
                // A link made in this save has no id yet: its rows are told apart by the link itself.
                var h = c.Commercialisation_LienHierarchie.FirstOrDefault(x => x.IdLien == dbLien.Id && x.Commercialisation_Lien == dbLien);
                // A row already tying the entity to the link is reused, so its inheritance
                // exceptions survive; otherwise a row is made.
                if (h == null)
                {
                    h = new Commercialisation_LienHierarchie { Commercialisation_Lien = dbLien, Commercialisation_Commercialisable = c };
                    rdc.Commercialisation_LienHierarchie.InsertOnSubmit(h);
                }
                // Rows reused or made are collected so that every other hierarchy row of the
                // entity can be deleted below.
                kept.Add(h);
            }
            // Rows no longer listed go with their inheritance exceptions; in the example above,
            // the row to link 10 ends here while link 10 itself stays for the other entity.
            foreach (var h in c.Commercialisation_LienHierarchie.Where(h => !kept.Contains(h)).ToList())
            {
                rdc.Commercialisation_LienHierarchieHeritage.DeleteAllOnSubmit(h.Commercialisation_LienHierarchieHeritage.ToList());
                rdc.Commercialisation_LienHierarchie.DeleteOnSubmit(h);
            }
        }

        /// <summary>How a marketing link passes down from the entity holding it: the entities that take or leave it explicitly.</summary>
        public C15nLienHeritage GetC15nLienHeritage(EntiteReference commercialisable, int idLien)
        {
            return Run(rdc =>
            {
                var c = Commercialisable(commercialisable, rdc, false);
                var h = c.Commercialisation_LienHierarchie.FirstOrDefault(x => x.IdLien == idLien) ?? rdc.Commercialisation_LienHierarchie.Single(x => x.Id == idLien);
                var heritage = new C15nLienHeritage(SocieteService.Libelles(new List<EntiteReferenceLibelle> { C15n(h.Commercialisation_Lien) }, rdc)[0], h.Id);
                // The entities named by the exception rows are resolved in one call into a
                // dictionary keyed by holder id.
                var references = CommercialisationDataService.GetEntiteReferenceDict(h.Commercialisation_LienHierarchieHeritage.Select(x => x.IdCommercialisable).ToList(), rdc);
                // Inclusions and exclusions come from the same rows, split on Inclure.
                heritage.Inclure = h.Commercialisation_LienHierarchieHeritage.Where(x => x.Inclure).Select(x => references[x.IdCommercialisable]).ToList();
                heritage.Exclure = h.Commercialisation_LienHierarchieHeritage.Where(x => !x.Inclure).Select(x => references[x.IdCommercialisable]).ToList();
                return heritage;
            });
        }

        /// <summary>
        /// Rebuilds the explicit inclusions and exclusions of one hierarchy row.
        /// </summary>
        public void UpdateC15nLienHeritage(C15nLienHeritage c15nLienHeritage)
        {
            CustomPrincipal.DemandRole(ActeurJuridiqueDomainService.SocieteEcriture);
            Run(rdc =>
            {
                var h = rdc.Commercialisation_LienHierarchie.Single(x => x.Id == c15nLienHeritage.IdLienHierarchie);
                // This follows the address inheritance update: exclusion wins in Heritages, each
                // entity maps to its marketing holder (made if missing), and a holder made here
                // has id 0.
                var wanted = Heritages(c15nLienHeritage.Inclure, c15nLienHeritage.Exclure).ToDictionary(kv => Commercialisable(kv.Key, rdc, true), kv => kv.Value);
                // Exception rows for holders no longer wanted are deleted; new holders stay out of
                // the match because of their zero id.
                foreach (var x in h.Commercialisation_LienHierarchieHeritage.Where(x => !wanted.Keys.Any(c => c.Id == x.IdCommercialisable && c.Id != 0)).ToList())
                    rdc.Commercialisation_LienHierarchieHeritage.DeleteOnSubmit(x);
                foreach (var kv in wanted)
                {
                    // A stored holder reuses its row if present; otherwise a row is made for this
                    // hierarchy row and holder, and Inclure is set either way.
                    var x = kv.Key.Id == 0 ? null : h.Commercialisation_LienHierarchieHeritage.SingleOrDefault(y => y.IdCommercialisable == kv.Key.Id);
                    if (x == null)
                    {
                        x = new Commercialisation_LienHierarchieHeritage { Commercialisation_LienHierarchie = h, Commercialisation_Commercialisable = kv.Key };
                        rdc.Commercialisation_LienHierarchieHeritage.InsertOnSubmit(x);
                    }
                    x.Inclure = kv.Value;
                }
                rdc.SubmitChanges("Societe.UpdateC15nLienHeritage");
            });
        }

        /// <summary>The commercial department's marketing links, each with the entities it markets, and its CNUF.</summary>
        public C15nDepartementCommercial GetC15nDepartementCommercial(int idActeurJuridique)
        {
            return Run(rdc =>
            {
                // Single throws when the legal entity has no commercial department.
                var dc = rdc.Societe_DepartementCommercial.Single(x => x.IdActeurJuridique == idActeurJuridique);
                var data = DomainGestion.With(new C15nDepartementCommercial(idActeurJuridique), dc);
                data.CnufDistributeur = dc.CnufDistributeur;
                // Links follow their type Rang; the hierarchies and heritages flatten everything
                // the links reach, so all entity references can be resolved in one call below.
                var liens = dc.Commercialisation_Lien.OrderBy(l => l.Commercialisation_Type.Rang).ToList();
                var hierarchies = liens.SelectMany(l => l.Commercialisation_LienHierarchie).ToList();
                var heritages = hierarchies.SelectMany(h => h.Commercialisation_LienHierarchieHeritage).ToList();
                // Both the marketed entities and the exception entities are resolved, each only
                // once thanks to Distinct.
                var references = CommercialisationDataService.GetEntiteReferenceDict(hierarchies.Select(h => h.IdCommercialisable).Concat(heritages.Select(x => x.IdCommercialisable)).Distinct().ToList(), rdc);
                // Exception entities are labelled once and keyed by reference, for
                // HeritageExceptions to read.
                var libellesHeritage = SocieteService.Libelles(heritages.Select(x => x.IdCommercialisable).Distinct().Select(id => new EntiteReferenceLibelle(references[id])).ToList(), rdc)
                    .ToDictionary(erl => erl.EntiteReference, erl => erl.Libelle);
                // For each link, entities other than series and records are labelled in one batch;
                // each series or record is then labelled on its own through
                // EntiteDataService.SetLibelles and appended, so they come last. Only hierarchy
                // rows that have exception rows get an entry in _HeritageExceptions, keyed by the
                // marketed entity.
                data.LienWithC14eCollection = liens.Select(l => new LienWithC14eCollection(ToC14nLien(l))
                {
                    C14eCollection = SocieteService.Libelles(l.Commercialisation_LienHierarchie.Select(h => new EntiteReferenceLibelle(references[h.IdCommercialisable])).Where(erl => erl.EntiteReference.IdTypeEntite != TypeEntite.IdSerie && erl.EntiteReference.IdTypeEntite != TypeEntite.IdEnregistrement).ToList(), rdc)
                        .Concat(l.Commercialisation_LienHierarchie.Select(h => references[h.IdCommercialisable]).Where(er => er.IdTypeEntite == TypeEntite.IdSerie || er.IdTypeEntite == TypeEntite.IdEnregistrement)
                            .Select(er => DataServices.EntiteDataService.SetLibelles(new[] { new EntiteReferenceLibelle(er) }, rdc).Keys.Single())).ToList(),
                    _HeritageExceptions = l.Commercialisation_LienHierarchie.Where(h => h.Commercialisation_LienHierarchieHeritage.Any()).ToDictionary(h => references[h.IdCommercialisable],
                        h => HeritageExceptions(h.Commercialisation_LienHierarchieHeritage.Select(x => new KeyValuePair<string, bool>(libellesHeritage[references[x.IdCommercialisable]], x.Inclure)))),
                }).ToList();
                return data;
            });
        }

        /// <summary>Saves the commercial department's CNUF and links (settings and marketed entities); dropped links go.</summary>
        public void UpdateC15nDepartementCommercial(C15nDepartementCommercial c15nDepartementCommercial)
        {
            CustomPrincipal.DemandRole(ActeurJuridiqueDomainService.SocieteEcriture);
            Run(rdc =>
            {
                var dc = rdc.Societe_DepartementCommercial.Single(x => x.IdActeurJuridique == c15nDepartementCommercial.IdActeurJuridique);
                // A null CNUF is stored as an empty string.
                dc.CnufDistributeur = c15nDepartementCommercial.CnufDistributeur ?? "";
                // The links are saved before the department is touched and the changes submitted.
                SaveLiensC14e(dc, c15nDepartementCommercial.LienWithC14eCollection, rdc);
                DomainGestion.Touch(dc, rdc);
                rdc.SubmitChanges("Societe.UpdateC15nDepartementCommercial");
            });
        }

        /// <summary>
        /// Saves the department's links as its card lists them: the links kept take their settings first; a link added is the department's link
        /// of the same type, attributes and target when it has one (the card's entities of both are then that link's), else a new one; the others go.
        /// </summary>
        public static void SaveLiensC14e(Societe_DepartementCommercial dc, ICollection<LienWithC14eCollection> liens, RefonteDataContext rdc)
        {
            // A null list counts as empty, which deletes every link of the department.
            var list = (liens ?? new List<LienWithC14eCollection>()).ToList();
            // An incoming id must be one of the department's links, or Single throws.
            var dbLiens = list.Select(lw => lw.Lien.IdLien.HasValue ? dc.Commercialisation_Lien.Single(l => l.Id == lw.Lien.IdLien.Value) : null).ToList();
            // Kept links take their settings before any lookup, so a line added in the same save
            // is matched against the settings being saved rather than the stored ones.
            for (var i = 0; i < list.Count; i++)
                if (dbLiens[i] != null)
                    SetC14nLien(dbLiens[i], list[i].Lien, rdc);
            // A line without an id may resolve to a link already listed. Example: a card with link
            // 4 for entity A, plus a new line of link 4's type, attributes and target for entity
            // B, gives link 4 twice.
            for (var i = 0; i < list.Count; i++)
                dbLiens[i] = dbLiens[i] ?? FindOrNewLien(dc, list[i].Lien, rdc);
            // Links the card no longer resolves to are deleted, together with their hierarchy
            // rows, exceptions and attribute rows.
            foreach (var l in dc.Commercialisation_Lien.Where(l => !dbLiens.Contains(l)).ToList())
                DeleteLien(l, rdc);
            // Lines are grouped by resolved link, so each link gets the union of its lines'
            // entities; in the example, link 4 markets A and B.
            foreach (var g in list.Select((lw, i) => new { lw, dbLien = dbLiens[i] }).GroupBy(x => x.dbLien))
            {
                var dbLien = g.Key;
                // Each entity maps to its marketing holder, made if missing, and Distinct removes
                // repeats across the lines.
                var commercialisables = g.SelectMany(x => x.lw.C14eCollection ?? new List<EntiteReferenceLibelle>()).Select(erl => Commercialisable(erl.EntiteReference, rdc, true)).Distinct().ToList();
                // Rows for entities left off the card go with their exceptions; a holder made here
                // has id 0 and matches no stored row.
                foreach (var h in dbLien.Commercialisation_LienHierarchie.Where(h => !commercialisables.Any(c => c.Id == h.IdCommercialisable && c.Id != 0)).ToList())
                {
                    rdc.Commercialisation_LienHierarchieHeritage.DeleteAllOnSubmit(h.Commercialisation_LienHierarchieHeritage.ToList());
                    rdc.Commercialisation_LienHierarchie.DeleteOnSubmit(h);
                }
                // A row is added for each new holder and for each stored holder the link does not
                // yet market.
                foreach (var c in commercialisables.Where(c => c.Id == 0 || !dbLien.Commercialisation_LienHierarchie.Any(h => h.IdCommercialisable == c.Id)))
                    rdc.Commercialisation_LienHierarchie.InsertOnSubmit(new Commercialisation_LienHierarchie { Commercialisation_Lien = dbLien, Commercialisation_Commercialisable = c });
            }
        }

        /// <summary>
        /// What a marketed entity's link leaves to the entities below it, shown after the entity: the ones that take it explicitly,
        /// then "sauf" the ones that leave it (label, taken), as the data layer joins what a link includes and excludes.
        /// </summary>
        public static string HeritageExceptions(IEnumerable<KeyValuePair<string, bool>> heritages)
        {
            // Labels are sorted so the text does not depend on row order. Example: (B, taken), (A,
            // left), (C, taken) give "(B, C, sauf A)"; only left ones give "(sauf A)"; an empty
            // input gives "()".
            var list = heritages.OrderBy(kv => kv.Key).ToList();
            var inclure = string.Join(", ", list.Where(kv => kv.Value).Select(kv => kv.Key));
            var exclure = string.Join(", ", list.Where(kv => !kv.Value).Select(kv => kv.Key));
            return "(" + (exclure.Length == 0 ? inclure : inclure.Length == 0 ? "sauf " + exclure : inclure + ", sauf " + exclure) + ")";
        }

        private static EntiteReferenceLibelle C15n(Commercialisation_Lien l)
        {
            // A visible department is referred to as the commercial department, otherwise as its
            // legal entity; both use the legal entity id the link belongs to.
            return new EntiteReferenceLibelle(l.Societe_DepartementCommercial.Visible != 0
                ? EntiteReference.NewForDepartementCommercial(l.IdActeurJuridique) : EntiteReference.NewForActeurJuridique(l.IdActeurJuridique));
        }

        internal static C14nLien ToC14nLien(Commercialisation_Lien l)
        {
            // Each attribute table is split on Inclure into an include list and an exclude list;
            // the target is copied as stored.
            return new C14nLien(l.Id)
            {
                IdType = l.IdType,
                IdReseauDeVenteInclure = l.Commercialisation_LienReseauDeVente.Where(x => x.Inclure).Select(x => x.IdReseauDeVente).ToList(),
                IdReseauDeVenteExclure = l.Commercialisation_LienReseauDeVente.Where(x => !x.Inclure).Select(x => x.IdReseauDeVente).ToList(),
                IdLocaliteInclure = l.Commercialisation_LienLocalite.Where(x => x.Inclure).Select(x => x.IdLocalite).ToList(),
                IdLocaliteExclure = l.Commercialisation_LienLocalite.Where(x => !x.Inclure).Select(x => x.IdLocalite).ToList(),
                IdProduitInclure = l.Commercialisation_LienProduit.Where(x => x.Inclure).Select(x => x.IdProduit).ToList(),
                IdProduitExclure = l.Commercialisation_LienProduit.Where(x => !x.Inclure).Select(x => x.IdProduit).ToList(),
                IdSpecialiteInclure = l.Commercialisation_LienSpecialite.Where(x => x.Inclure).Select(x => x.IdSpecialite).ToList(),
                IdSpecialiteExclure = l.Commercialisation_LienSpecialite.Where(x => !x.Inclure).Select(x => x.IdSpecialite).ToList(),
                IngresCible = l.Ingres_cg_ccible,
            };
        }

        /// <summary>
        /// True when the incoming settings equal the stored link's; it decides whether a shared
        /// link can stay in use unchanged.
        /// </summary>
        private static bool SameLien(Commercialisation_Lien dbLien, C14nLien lien)
        {
            var current = ToC14nLien(dbLien);
            // Sets compare by content, so order and repeats do not count and a null list equals an
            // empty one; short ids are widened to int to share one comparer. Example: stored
            // products 3 and 5 match incoming 5, 3, 3.
            Func<IEnumerable<int>, IEnumerable<int>, bool> same = (a, b) => new HashSet<int>(a ?? new int[0]).SetEquals(b ?? new int[0]);
            // Type and target must match too, an empty target equalling none.
            return current.IdType == lien.IdType && Cible(current.IngresCible) == Cible(lien.IngresCible)
                && same(current.IdReseauDeVenteInclure.Select(x => (int)x), lien.IdReseauDeVenteInclure?.Select(x => (int)x)) && same(current.IdReseauDeVenteExclure.Select(x => (int)x), lien.IdReseauDeVenteExclure?.Select(x => (int)x))
                && same(current.IdLocaliteInclure, lien.IdLocaliteInclure) && same(current.IdLocaliteExclure, lien.IdLocaliteExclure)
                && same(current.IdProduitInclure.Select(x => (int)x), lien.IdProduitInclure?.Select(x => (int)x)) && same(current.IdProduitExclure.Select(x => (int)x), lien.IdProduitExclure?.Select(x => (int)x))
                && same(current.IdSpecialiteInclure.Select(x => (int)x), lien.IdSpecialiteInclure?.Select(x => (int)x)) && same(current.IdSpecialiteExclure.Select(x => (int)x), lien.IdSpecialiteExclure?.Select(x => (int)x));
        }

        /// <summary>A link's additional target (Cible additionnelle), an empty one counting as none.</summary>
        private static string Cible(string ingresCible)
        {
            return string.IsNullOrEmpty(ingresCible) ? null : ingresCible;
        }

        /// <summary>
        /// The department's link of the link's type, attributes (their AttributsUniqueCode) and additional target, one made earlier in the same save
        /// included, else a new one with them: a department has one link of a type, attributes and target, shared by the entities it markets with them.
        /// </summary>
        private static Commercialisation_Lien FindOrNewLien(Societe_DepartementCommercial dc, C14nLien l, RefonteDataContext rdc)
        {
            // The code covers only the attributes, so type and target are compared beside it.
            var code = AttributsUniqueCode(l);
            var dbLien = dc.Commercialisation_Lien.FirstOrDefault(x => x.IdType == l.IdType && x.AttributsUniqueCode == code && Cible(x.Ingres_cg_ccible) == Cible(l.IngresCible));
            if (dbLien == null)
            {
                // Only a new link is given the settings; a found link already has them.
                dbLien = new Commercialisation_Lien { Societe_DepartementCommercial = dc, QuandCreation = rdc.Now, IdUtilisateurCreation = CustomPrincipal.Current.Id };
                rdc.Commercialisation_Lien.InsertOnSubmit(dbLien);
                SetC14nLien(dbLien, l, rdc);
            }
            return dbLien;
        }

        private static string AttributsUniqueCode(C14nLien l)
        {
            // Null lists become empty arrays, so a missing list and an empty one give the same
            // code.
            return Commercialisation_Lien.CreateAttributsUniqueCode(l.IdLocaliteInclure ?? new int[0], l.IdLocaliteExclure ?? new int[0],
                l.IdProduitInclure ?? new short[0], l.IdProduitExclure ?? new short[0], l.IdReseauDeVenteInclure ?? new short[0], l.IdReseauDeVenteExclure ?? new short[0],
                l.IdSpecialiteInclure ?? new short[0], l.IdSpecialiteExclure ?? new short[0]);
        }

        /// <summary>Included and excluded ids as (id, included) pairs, an id both included and excluded counting as excluded.</summary>
        public static List<KeyValuePair<T, bool>> InclureExclure<T>(IEnumerable<T> inclure, IEnumerable<T> exclure)
        {
            // Exclusions are deduplicated by the set and win over inclusions: inclure 1, 2, 2, 3
            // and exclure 3, 4 give (1, true), (2, true), (3, false), (4, false).
            var excl = new HashSet<T>(exclure ?? new T[0]);
            return (inclure ?? new T[0]).Distinct().Where(id => !excl.Contains(id)).Select(id => new KeyValuePair<T, bool>(id, true))
                .Concat(excl.Select(id => new KeyValuePair<T, bool>(id, false))).ToList();
        }

        /// <summary>
        /// Writes the type, target and unique code of a link, then its four attribute tables.
        /// </summary>
        private static void SetC14nLien(Commercialisation_Lien dbL, C14nLien l, RefonteDataContext rdc)
        {
            dbL.IdType = l.IdType;
            dbL.Ingres_cg_ccible = l.IngresCible;
            // The unique code is recomputed from the incoming lists, so later FindOrNewLien
            // lookups match the attributes as saved.
            dbL.AttributsUniqueCode = AttributsUniqueCode(l);
            // Only a stored link (non-zero id) gets an update stamp.
            if (dbL.Id != 0)
            {
                dbL.QuandMiseAJour = rdc.Now;
                dbL.IdUtilisateurMiseAJour = CustomPrincipal.Current.Id;
            }
            // Each attribute table is matched on its id against the InclureExclure pairs; a
            // missing id gets a new row, and the last delegate copies the pair's include flag onto
            // the row.
            rdc.UpdateDbSet(dbL.Commercialisation_LienReseauDeVente.ToList(), InclureExclure(l.IdReseauDeVenteInclure, l.IdReseauDeVenteExclure), x => x.IdReseauDeVente, kv => kv.Key,
                id => new Commercialisation_LienReseauDeVente { Commercialisation_Lien = dbL, IdReseauDeVente = id }, (x, kv, r) => { x.Inclure = kv.Value; return true; });
            rdc.UpdateDbSet(dbL.Commercialisation_LienLocalite.ToList(), InclureExclure(l.IdLocaliteInclure, l.IdLocaliteExclure), x => x.IdLocalite, kv => kv.Key,
                id => new Commercialisation_LienLocalite { Commercialisation_Lien = dbL, IdLocalite = id }, (x, kv, r) => { x.Inclure = kv.Value; return true; });
            rdc.UpdateDbSet(dbL.Commercialisation_LienProduit.ToList(), InclureExclure(l.IdProduitInclure, l.IdProduitExclure), x => x.IdProduit, kv => kv.Key,
                id => new Commercialisation_LienProduit { Commercialisation_Lien = dbL, IdProduit = id }, (x, kv, r) => { x.Inclure = kv.Value; return true; });
            rdc.UpdateDbSet(dbL.Commercialisation_LienSpecialite.ToList(), InclureExclure(l.IdSpecialiteInclure, l.IdSpecialiteExclure), x => x.IdSpecialite, kv => kv.Key,
                id => new Commercialisation_LienSpecialite { Commercialisation_Lien = dbL, IdSpecialite = id }, (x, kv, r) => { x.Inclure = kv.Value; return true; });
        }

        /// <summary>
        /// Deletes a link with its hierarchy rows, their exceptions and its attribute rows, queuing
        /// the children before the link.
        /// </summary>
        private static void DeleteLien(Commercialisation_Lien l, RefonteDataContext rdc)
        {
            foreach (var h in l.Commercialisation_LienHierarchie.ToList())
            {
                rdc.Commercialisation_LienHierarchieHeritage.DeleteAllOnSubmit(h.Commercialisation_LienHierarchieHeritage.ToList());
                rdc.Commercialisation_LienHierarchie.DeleteOnSubmit(h);
            }
            rdc.Commercialisation_LienReseauDeVente.DeleteAllOnSubmit(l.Commercialisation_LienReseauDeVente.ToList());
            rdc.Commercialisation_LienLocalite.DeleteAllOnSubmit(l.Commercialisation_LienLocalite.ToList());
            rdc.Commercialisation_LienProduit.DeleteAllOnSubmit(l.Commercialisation_LienProduit.ToList());
            rdc.Commercialisation_LienSpecialite.DeleteAllOnSubmit(l.Commercialisation_LienSpecialite.ToList());
            rdc.Commercialisation_Lien.DeleteOnSubmit(l);
        }

        #endregion

        #region Suivi par, Velralor creations

        /// <summary>
        /// Sets the follow-up user of many brands at once.
        /// </summary>
        public void BulkAssignSuiviPar(List<int> idsMarque, int? idUtilisateurSuiviPar)
        {
            CustomPrincipal.DemandRole(Habilitation.Marque.SuiviParEcriture);
            // "Inconnu" (0) is no follow-up user, stored as null as the brand card stores it.
            if (idUtilisateurSuiviPar == 0) idUtilisateurSuiviPar = null;
            Run(rdc =>
            {
                // A null list gives no brands, and duplicate ids are removed.
                var ids = (idsMarque ?? new List<int>()).Distinct().ToList();
                // Ids are handled in chunks from MatiereService.Chunks, with one query per chunk.
                foreach (var chunkIds in MatiereService.Chunks(ids))
                {
                    // The brands are filtered in memory, so only those whose follow-up user
                    // differs are changed and touched; the others keep their stamps.
                    foreach (var m in rdc.Societe_Marque.Where(m => chunkIds.Contains(m.Id)).AsEnumerable().Where(m => m.IdUtilisateurSuiviPar != idUtilisateurSuiviPar))
                    {
                        m.IdUtilisateurSuiviPar = idUtilisateurSuiviPar;
                        DomainGestion.Touch(m, rdc);
                    }
                }
                // A single submit covers every chunk.
                rdc.SubmitChanges("Societe.BulkAssignSuiviPar");
            });
        }

        /// <summary>A brand for a legal entity, with its addresses, inherited items left out, marketing links and contacts.</summary>
        public ICollection<EntiteReference> CreateVelralorMarque(VelralorCreationMarque creation)
        {
            CustomPrincipal.DemandRole(Habilitation.Velralor.Ecriture);
            return Run(rdc =>
            {
                // Single throws when the legal entity does not exist.
                var aj = rdc.Societe_ActeurJuridique.Single(x => x.Id == creation.IdActeurJuridique);
                var m = NewMarque(aj, creation.Marque, creation.CoordonnéesPersonnelles, rdc);
                // The new brand's address holder is made here, so the addresses and address
                // exclusions attach to it.
                var adressable = AdressableOf(m, rdc);
                // The map of saved addresses is kept for the contact links below.
                var adresses = SaveAdresses(adressable, creation.AdresseList, rdc);
                // Each listed address id gets an exclusion row for the new brand, set by id alone.
                foreach (var idAdresse in creation.IdAdresseExclureCollection ?? new List<int>())
                    rdc.MoyenDeLiaison_HeritageAdresse.InsertOnSubmit(new MoyenDeLiaison_HeritageAdresse { IdAdresse = idAdresse, MoyenDeLiaison_Adressable = adressable, Inclure = false });
                var commercialisable = CommercialisableOf(m, rdc);
                // Each exclusion names an ancestor entity and a link id; it is skipped when the
                // ancestor has no marketing holder or holds no row for that link.
                foreach (var exclu in creation.C14eIdLienExclureCollection ?? new List<Tuple<EntiteReference, int>>())
                {
                    var ancestor = Commercialisable(exclu.Item1, rdc, false);
                    var h = ancestor == null ? null : ancestor.Commercialisation_LienHierarchie.FirstOrDefault(x => x.IdLien == exclu.Item2);
                    if (h != null)
                        rdc.Commercialisation_LienHierarchieHeritage.InsertOnSubmit(new Commercialisation_LienHierarchieHeritage { Commercialisation_LienHierarchie = h, Commercialisation_Commercialisable = commercialisable, Inclure = false });
                }
                // The brand's own marketing links are saved after the exclusions, on the same
                // holder.
                SaveLiensC15n(commercialisable, creation.LienWithC15nList, rdc);
                // Contact links get the address map so they can point at the addresses created
                // above.
                SaveLiensContact(ContactDomainService.Contactable(m, rdc), creation.ContactLienContactList, rdc, adresses);
                rdc.SubmitChanges("Societe.CreateVelralorMarque");
                // The brand id is read after the submit, once the insert has given it one.
                return (ICollection<EntiteReference>)new List<EntiteReference> { EntiteReference.NewForMarque(m.Id) };
            });
        }

        /// <summary>A legal entity and its first brand, with the entity's addresses and the brand's marketing links and contacts.</summary>
        public ICollection<EntiteReference> CreateVelralorSociete(VelralorCreationSociete creation)
        {
            CustomPrincipal.DemandRole(Habilitation.Velralor.Ecriture);
            return Run(rdc =>
            {
                // The legal entity is made first, so that its address holder and the brand can
                // attach to it.
                var aj = ActeurJuridiqueDomainService.NewActeurJuridique(creation.ActeurJuridique, rdc);
                // Addresses go to the legal entity, not the brand; the brand's contact links still
                // receive them through the map.
                var adresses = SaveAdresses(AdressableOf(aj, rdc), creation.AdresseList, rdc);
                var m = NewMarque(aj, creation.Marque, creation.CoordonnéesPersonnelles, rdc);
                SaveLiensC15n(CommercialisableOf(m, rdc), creation.LienWithC15nList, rdc);
                SaveLiensContact(ContactDomainService.Contactable(m, rdc), creation.ContactLienContactList, rdc, adresses);
                rdc.SubmitChanges("Societe.CreateVelralorSociete");
                // Both ids are read after the submit.
                return (ICollection<EntiteReference>)new List<EntiteReference> { EntiteReference.NewForActeurJuridique(aj.Id), EntiteReference.NewForMarque(m.Id) };
            });
        }

        /// <summary>A private person publishing: a legal entity of natural persons named after them, its brand, address and contacts.</summary>
        public ICollection<EntiteReference> CreateVelralorParticulier(VelralorCreationParticulier creation)
        {
            CustomPrincipal.DemandRole(Habilitation.Velralor.Ecriture);
            return Run(rdc =>
            {
                var p = creation.Particulier;
                // The display name is built from first name and name; the sort form below is name
                // then first name, trimmed, so a name B with no first name gives B. Without an
                // address the nationality is 0.
                var nom = Shared.FrenchCulture.ConstructPersonName(null, p.Prenom, p.Nom);
                var aj = ActeurJuridiqueDomainService.NewActeurJuridique(new DataContracts.Domain.ActeurJuridique.ActeurJuridiqueExNihilo
                {
                    IdCategorieJuridique = CategorieJuridique.IdPersonnesPhysiques,
                    FormeLongue = nom,
                    FormeClassement = ((p.Nom ?? "") + " " + (p.Prenom ?? "")).Trim(),
                    Statut = Statut.Actif,
                    Source = Source.Velralor,
                    IdLocaliteNationalite = creation.Adresse == null ? 0 : creation.Adresse.IdLocalitePays,
                }, rdc);
                // The address is optional; without one, no holder is made and the contact links
                // get no address map.
                var adresses = creation.Adresse == null ? null : SaveAdresses(AdressableOf(aj, rdc), new List<Adresse> { creation.Adresse }, rdc);
                // The brand is named by LibelleMarque unless it is blank, else by the person's
                // name; Sigle is not set here, and this path saves no marketing links.
                var m = NewMarque(aj, new VelralorMarqueData { Appellation = string.IsNullOrWhiteSpace(p.LibelleMarque) ? nom : p.LibelleMarque, LieuDePublication = p.LieuDePublication, IdProduitSet = p.IdProduitSet }, creation.CoordonnéesPersonnelles, rdc);
                SaveLiensContact(ContactDomainService.Contactable(m, rdc), creation.ContactLienContactList, rdc, adresses);
                rdc.SubmitChanges("Societe.CreateVelralorParticulier");
                return (ICollection<EntiteReference>)new List<EntiteReference> { EntiteReference.NewForActeurJuridique(aj.Id), EntiteReference.NewForMarque(m.Id) };
            });
        }

        /// <summary>A new brand of the legal entity (reference label the appellation, associated label the acronym), queued.</summary>
        private static Societe_Marque NewMarque(Societe_ActeurJuridique aj, VelralorMarqueData data, bool coordonneesPersonnelles, RefonteDataContext rdc)
        {
            // Null texts become empty strings; a brand starts proposed and active, with a creation
            // stamp.
            var m = new Societe_Marque
            {
                Societe_ActeurJuridique = aj, Commentaire = "", CommentaireEditorial = "", CnufEditeur = "", LieuDePublication = data.LieuDePublication ?? "",
                FormeLongueVelralor = data.Appellation ?? "", FormeNormeeVelralor = data.Appellation ?? "", CoordonneesPersonnelles = coordonneesPersonnelles,
                IdEtat = (byte)Etat.Propose, IdStatut = (byte)Statut.Actif, QuandCreation = rdc.Now, IdUtilisateurCreation = CustomPrincipal.Current.Id
            };
            rdc.Societe_Marque.InsertOnSubmit(m);
            // One appellation with empty start and end dates carries the brand's labels.
            var appellation = new Societe_AppellationMarque { Societe_Marque = m, FormeClassement = data.Appellation ?? "", DateDebut = "", DateFin = "" };
            rdc.Societe_AppellationMarque.InsertOnSubmit(appellation);
            // The reference label is always made, with the legal entity's nationality as its
            // country.
            rdc.Societe_LibelleMarque.InsertOnSubmit(new Societe_LibelleMarque { Societe_AppellationMarque = appellation, IdTypeLibelle = TypeLibelle.IdReference, FormeLongue = data.Appellation ?? "", FormeNormee = data.Appellation ?? "", IdLocalitePays = aj.IdLocaliteNationalite });
            // An associated label is added only for a non-blank acronym.
            if (!string.IsNullOrWhiteSpace(data.Sigle))
                rdc.Societe_LibelleMarque.InsertOnSubmit(new Societe_LibelleMarque { Societe_AppellationMarque = appellation, IdTypeLibelle = TypeLibelle.IdAssocie, FormeLongue = data.Sigle, FormeNormee = data.Sigle, IdLocalitePays = aj.IdLocaliteNationalite });
            // Product segmentation gets one row per distinct product id.
            foreach (var idProduit in (data.IdProduitSet ?? new List<short>()).Distinct())
                rdc.Societe_SegmentationProduitMarque.InsertOnSubmit(new Societe_SegmentationProduitMarque { Societe_Marque = m, IdProduit = idProduit });
            return m;
        }

        #endregion

        #region The Adressable / Commercialisable / Contactable rows of the company entities

        private static Contact_Contactable ContactableIf(EntiteReference er, RefonteDataContext rdc)
        {
            // Each case reads only the contactable row of an entity that must exist (Single throws
            // otherwise), and that row may be null; a commercial department is keyed by its legal
            // entity id.
            switch (er.IdTypeEntite)
            {
                case TypeEntite.IdActeurJuridique: return rdc.Societe_ActeurJuridique.Where(x => x.Id == er.Id).Select(x => x.Contact_Contactable).Single();
                case TypeEntite.IdDepartementCommercial: return rdc.Societe_DepartementCommercial.Where(x => x.IdActeurJuridique == er.Id).Select(x => x.Contact_Contactable).Single();
                case TypeEntite.IdDepartementEditorial: return rdc.Societe_DepartementEditorial.Where(x => x.Id == er.Id).Select(x => x.Contact_Contactable).Single();
                case TypeEntite.IdMarque: return rdc.Societe_Marque.Where(x => x.Id == er.Id).Select(x => x.Contact_Contactable).Single();
                case TypeEntite.IdSerie: return rdc.Serie_Serie.Where(x => x.Id == er.Id).Select(x => x.Contact_Contactable).Single();
                default: throw new InvalidOperationException("Not a contactable entity: " + er);
            }
        }

        private static MoyenDeLiaison_Adressable NewAdressable(byte idTypeEntite, RefonteDataContext rdc)
        {
            // The holder records which kind of entity it serves; it gets its id on submit.
            var a = new MoyenDeLiaison_Adressable { IdTypeEntite = idTypeEntite };
            rdc.MoyenDeLiaison_Adressable.InsertOnSubmit(a);
            return a;
        }

        /// <summary>
        /// Returns the holder already attached, or makes and attaches one, so later calls in the
        /// same save reuse it.
        /// </summary>
        private static MoyenDeLiaison_Adressable AdressableOf(Societe_ActeurJuridique aj, RefonteDataContext rdc) => aj.MoyenDeLiaison_Adressable ?? (aj.MoyenDeLiaison_Adressable = NewAdressable(TypeEntite.IdActeurJuridique, rdc));
        private static MoyenDeLiaison_Adressable AdressableOf(Societe_Marque m, RefonteDataContext rdc) => m.MoyenDeLiaison_Adressable ?? (m.MoyenDeLiaison_Adressable = NewAdressable(TypeEntite.IdMarque, rdc));

        /// <summary>The address holder of a company entity (made and attached when create is set and it has none).</summary>
        internal static MoyenDeLiaison_Adressable Adressable(EntiteReference er, RefonteDataContext rdc, bool create)
        {
            // With create off, a missing holder gives null; with create on, it is made and
            // attached. The entity must exist, and a type without addresses throws.
            switch (er.IdTypeEntite)
            {
                case TypeEntite.IdActeurJuridique:
                    var aj = rdc.Societe_ActeurJuridique.Single(x => x.Id == er.Id);
                    return create ? AdressableOf(aj, rdc) : aj.MoyenDeLiaison_Adressable;
                case TypeEntite.IdDepartementCommercial:
                    // A commercial department is keyed by its legal entity id.
                    var dc = rdc.Societe_DepartementCommercial.Single(x => x.IdActeurJuridique == er.Id);
                    return dc.MoyenDeLiaison_Adressable ?? (create ? dc.MoyenDeLiaison_Adressable = NewAdressable(er.IdTypeEntite, rdc) : null);
                case TypeEntite.IdDepartementEditorial:
                    var de = rdc.Societe_DepartementEditorial.Single(x => x.Id == er.Id);
                    return de.MoyenDeLiaison_Adressable ?? (create ? de.MoyenDeLiaison_Adressable = NewAdressable(er.IdTypeEntite, rdc) : null);
                case TypeEntite.IdMarque:
                    var m = rdc.Societe_Marque.Single(x => x.Id == er.Id);
                    return create ? AdressableOf(m, rdc) : m.MoyenDeLiaison_Adressable;
                default:
                    throw new InvalidOperationException("Not an entity with addresses: " + er);
            }
        }

        private static Commercialisation_Commercialisable NewCommercialisable(byte idTypeEntite, RefonteDataContext rdc)
        {
            var c = new Commercialisation_Commercialisable { IdTypeEntite = idTypeEntite };
            rdc.Commercialisation_Commercialisable.InsertOnSubmit(c);
            return c;
        }

        /// <summary>
        /// A brand's marketing holder is created lazily in the same way.
        /// </summary>
        private static Commercialisation_Commercialisable CommercialisableOf(Societe_Marque m, RefonteDataContext rdc) => m.Commercialisation_Commercialisable ?? (m.Commercialisation_Commercialisable = NewCommercialisable(TypeEntite.IdMarque, rdc));

        /// <summary>The marketing holder of an entity (legal entity, brand, series, record), made and attached when create is set and it has none.</summary>
        internal static Commercialisation_Commercialisable Commercialisable(EntiteReference er, RefonteDataContext rdc, bool create)
        {
            // The same create rule applies here; records are looked up by IdEnregistrement, and
            // any other type throws.
            switch (er.IdTypeEntite)
            {
                case TypeEntite.IdActeurJuridique:
                    var aj = rdc.Societe_ActeurJuridique.Single(x => x.Id == er.Id);
                    return aj.Commercialisation_Commercialisable ?? (create ? aj.Commercialisation_Commercialisable = NewCommercialisable(er.IdTypeEntite, rdc) : null);
                case TypeEntite.IdMarque:
                    var m = rdc.Societe_Marque.Single(x => x.Id == er.Id);
                    return create ? CommercialisableOf(m, rdc) : m.Commercialisation_Commercialisable;
                case TypeEntite.IdSerie:
                    var s = rdc.Serie_Serie.Single(x => x.Id == er.Id);
                    return s.Commercialisation_Commercialisable ?? (create ? s.Commercialisation_Commercialisable = NewCommercialisable(er.IdTypeEntite, rdc) : null);
                case TypeEntite.IdEnregistrement:
                    var e = rdc.Enregistrement_Fiche.Single(x => x.IdEnregistrement == er.Id);
                    return e.Commercialisation_Commercialisable ?? (create ? e.Commercialisation_Commercialisable = NewCommercialisable(er.IdTypeEntite, rdc) : null);
                default:
                    throw new InvalidOperationException("Not a marketed entity: " + er);
            }
        }

        #endregion
    }
}
