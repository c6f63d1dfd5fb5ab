/*
 * Serves the contact screens: each public operation opens a data context with Run, reads or
 * changes Contact rows, stamps the contact through DomainGestion.Touch and saves once with
 * SubmitChanges under an operation name. Writes first demand the ContactEcriture right, and a
 * deletion also asks for the current user's password again. The internal static helpers in the
 * links region are used by the company services too. They build the screen view of a link (ToLien,
 * LiensWithContactable), and they save or delete a link's roles, address and contact details
 * (UpdateLien, DeleteLiens). Pending inserts and deletes from those helpers only reach the
 * database with the caller's SubmitChanges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Contact;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.MoyenDeLiaison;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared.Security;

namespace SynoVex.Welnolia.Refonte.AppLayer.Services
{
    /// <summary>Contacts: identity, links to other contacts and to companies, merge, deletion.</summary>
    public class ContactDomainService : ServiceBase, IContactDomainService
    {
        /// <summary>Right to write contacts and their links.</summary>
        internal const string ContactEcriture = "Societe.Contact.Ecriture";

        public ContactSignaletique GetContactSignaletique(int idContact)
        {
            return Run(rdc =>
            {
                // Single throws when no contact has this id, so an unknown id fails the call
                // rather than returning null.
                var c = rdc.Contact_Contact.Single(x => x.Id == idContact);
                // The contract goes through DomainGestion.With with the row before its identity
                // fields are copied over.
                var s = DomainGestion.With(new ContactSignaletique(idContact), c);
                s.IdCivilite = c.IdCivilite;
                s.Prenom = c.Prenom;
                s.Nom = c.Nom;
                s.Commentaire = c.Commentaire;
                return s;
            });
        }

        public void UpdateContactSignaletique(ContactSignaletique contactSignaletique)
        {
            // The right is checked before any data context is opened, so a caller without it never
            // reaches the database.
            CustomPrincipal.DemandRole(ContactEcriture);
            Run(rdc =>
            {
                var c = rdc.Contact_Contact.Single(x => x.Id == contactSignaletique.IdContact);
                c.IdCivilite = contactSignaletique.IdCivilite;
                // Null names become empty strings and the names are trimmed; the comment is only
                // defaulted, never trimmed.
                c.Prenom = (contactSignaletique.Prenom ?? "").Trim();
                c.Nom = (contactSignaletique.Nom ?? "").Trim();
                c.Commentaire = contactSignaletique.Commentaire ?? "";
                // Touch comes before SubmitChanges so that its changes are saved in the same
                // submit as the edited fields.
                DomainGestion.Touch(c, rdc);
                rdc.SubmitChanges("Contact.UpdateContactSignaletique");
            });
        }

        public ContactLienContactCollection GetContactLienContactCollection(int idContact)
        {
            return Run(rdc =>
            {
                var c = rdc.Contact_Contact.Single(x => x.Id == idContact);
                var data = DomainGestion.With(new ContactLienContactCollection(idContact), c);
                // Rows of LienContact_ContactDe come first, the other contact read through
                // Contact_Contact and not flagged reverse. Rows of Contact_LienContact follow, the
                // other read through IdContactDeContact_Contact and flagged reverse. Each group is
                // sorted by its link type's Rang, and the two groups are not sorted together.
                data.LienContactCollection = c.LienContact_ContactDe.OrderBy(l => l.Contact_TypeLienContact.Rang)
                    .Select(l => NewLienContact(l.Contact_Contact, l.IdTypeLienContact, false))
                    .Concat(c.Contact_LienContact.OrderBy(l => l.Contact_TypeLienContact.Rang)
                        .Select(l => NewLienContact(l.IdContactDeContact_Contact, l.IdTypeLienContact, true)))
                    .ToList();
                return data;
            });
        }

        /// <summary>
        /// idTypeLienContact and isReverse are passed in because the other contact's row does not
        /// hold them.
        /// </summary>
        private static ContactLienContact NewLienContact(Contact_Contact other, short idTypeLienContact, bool isReverse)
        {
            return new ContactLienContact
            {
                IdContact = other.Id,
                IdCivilite = other.IdCivilite,
                Prenom = other.Prenom,
                Nom = other.Nom,
                IdTypeLienContact = idTypeLienContact,
                IsReverse = isReverse
            };
        }

        /// <summary>
        /// Saves the contact's links to other contacts: a kept link (same contacts, same direction) keeps its row and takes its
        /// type, the others are made or dropped; a link to a contact without id creates that contact.
        /// </summary>
        public void UpdateContactLienContactCollection(ContactLienContactCollection contactLienContactCollection)
        {
            // The right is demanded here as well, since UpdateLiensContact is public and static
            // and makes no check of its own.
            CustomPrincipal.DemandRole(ContactEcriture);
            Run(rdc =>
            {
                var c = rdc.Contact_Contact.Single(x => x.Id == contactLienContactCollection.IdContact);
                // This may insert new contacts, for links whose IdContact is empty, and they are
                // saved by the SubmitChanges below.
                UpdateLiensContact(c, contactLienContactCollection.LienContactCollection, rdc);
                DomainGestion.Touch(c, rdc);
                rdc.SubmitChanges("Contact.UpdateContactLienContactCollection");
            });
        }

        /// <summary>The contact's links to other contacts in line with the list, keyed (IdContactDe, IdContactA) as their rows are.</summary>
        public static void UpdateLiensContact(Contact_Contact c, IEnumerable<ContactLienContact> liens, RefonteDataContext rdc)
        {
            // Both directions are matched in one list by the row key (IdContactDe, IdContactA).
            // For contact 3, a reverse link to contact 7 keys as (7, 3), and a forward one keys as
            // (3, 7). A link with no IdContact keys with 0 on the other side, like (3, 0), which
            // no saved row has. A null list is passed on as empty.
            rdc.UpdateDbSet(c.LienContact_ContactDe.Concat(c.Contact_LienContact).ToList(), liens ?? new List<ContactLienContact>(),
                l => new KeyValuePair<int, int>(l.IdContactDe, l.IdContactA),
                lien => lien.IsReverse ? new KeyValuePair<int, int>(lien.IdContact ?? 0, c.Id) : new KeyValuePair<int, int>(c.Id, lien.IdContact ?? 0),
                key => new Contact_LienContact(),
                (l, lien, rang) =>
                {
                    // A new row (no contact yet) links the contact and the other one, made when it has no id.
                    if (l.IdContactDe == 0)
                    {
                        // An existing other contact must be found by id, or Single throws. Without
                        // an id, the civility and names sent with the link make a new contact.
                        var other = lien.IdContact.HasValue
                            ? rdc.Contact_Contact.Single(x => x.Id == lien.IdContact.Value)
                            : NewContact(lien.IdCivilite, lien.Prenom, lien.Nom, rdc);
                        // For a reverse link the other contact is the De side and this one the A
                        // side; otherwise the roles swap.
                        l.IdContactDeContact_Contact = lien.IsReverse ? other : c;
                        l.Contact_Contact = lien.IsReverse ? c : other;
                    }
                    // New and kept rows both take the type sent, so a kept link can change its
                    // type without a new row.
                    l.IdTypeLienContact = lien.IdTypeLienContact;
                    return true;
                });
        }

        /// <summary>
        /// The contact is only queued for insert, and its id is given when the caller submits. Name
        /// fields are trimmed and the creation stamp is the context's Now and the current user.
        /// </summary>
        internal static Contact_Contact NewContact(byte idCivilite, string prenom, string nom, RefonteDataContext rdc)
        {
            var contact = new Contact_Contact
            {
                IdCivilite = idCivilite,
                Prenom = (prenom ?? "").Trim(),
                Nom = (nom ?? "").Trim(),
                Commentaire = "",
                QuandCreation = rdc.Now,
                IdUtilisateurCreation = CustomPrincipal.Current.Id
            };
            rdc.Contact_Contact.InsertOnSubmit(contact);
            return contact;
        }

        public ContactLienAndContactableCollection GetContactLienContactableCollection(int idContact)
        {
            return Run(rdc =>
            {
                var c = rdc.Contact_Contact.Single(x => x.Id == idContact);
                var data = DomainGestion.With(new ContactLienAndContactableCollection(idContact), c);
                // Links are in RangContact order, each paired with what it is contact for.
                data.ContactableLienCollection = LiensWithContactable(c, rdc);
                return data;
            });
        }

        /// <summary>Replaces the contact's links to what it is contact for (companies, series, or a name typed in).</summary>
        public void UpdateContactLienContactableCollection(ContactLienAndContactableCollection contactLienAndContactableCollection)
        {
            CustomPrincipal.DemandRole(ContactEcriture);
            Run(rdc =>
            {
                var c = rdc.Contact_Contact.Single(x => x.Id == contactLienAndContactableCollection.IdContact);
                // The list is copied once so the obsolete test below can scan it for every saved
                // link.
                var liens = (contactLienAndContactableCollection.ContactableLienCollection ?? new List<LienWithContactable>()).ToList();
                // Saved links whose id the client no longer sends are deleted first, along with
                // their roles and contact details.
                var obsolete = c.Contact_Lien.Where(l => !liens.Any(lw => lw.Lien.IdLien == l.Id)).ToList();
                DeleteLiens(obsolete, rdc);
                foreach (var lw in liens)
                {
                    // A sent IdLien must be one of this contact's links, else Single throws; a
                    // link with no id gets a new row ranked after the contact's links.
                    var dbLien = lw.Lien.IdLien.HasValue ? c.Contact_Lien.Single(l => l.Id == lw.Lien.IdLien.Value) : NewLien(c, rdc);
                    SetContactable(dbLien, lw.Contactable, rdc);
                    // SetContactable runs before UpdateLien, so the link points at its target
                    // before its fields, roles, address and details are copied.
                    UpdateLien(dbLien, lw.Lien, rdc);
                }
                DomainGestion.Touch(c, rdc);
                rdc.SubmitChanges("Contact.UpdateContactLienContactableCollection");
            });
        }

        public ContactMerge GetContactMerge(int idContactFrom, int idContactTo)
        {
            return Run(rdc =>
            {
                var from = rdc.Contact_Contact.Single(x => x.Id == idContactFrom);
                var to = rdc.Contact_Contact.Single(x => x.Id == idContactTo);
                // The contract goes through DomainGestion.With with the contact being merged from.
                var merge = DomainGestion.With(new ContactMerge(idContactFrom, idContactTo), from);
                // The other side is given 0, and the target's last update time and user, falling
                // back to its creation time and user when it was never updated.
                merge.ServerSetOtherGestion(0, to.QuandMiseAJour ?? to.QuandCreation, to.IdUtilisateurMiseAJour ?? to.IdUtilisateurCreation);
                return merge;
            });
        }

        /// <summary>Moves every link of the other contact to this one, then deletes the other contact.</summary>
        public void UpdateContactMerge(ContactMerge contactMerge)
        {
            CustomPrincipal.DemandRole(ContactEcriture);
            Run(rdc =>
            {
                var keep = rdc.Contact_Contact.Single(x => x.Id == contactMerge.ThisIdContact);
                var other = rdc.Contact_Contact.Single(x => x.Id == contactMerge.OtherIdContact);
                // Company links only change their owner, so they keep their rows, roles and
                // contact details.
                foreach (var lien in other.Contact_Lien.ToList())
                    lien.Contact_Contact = keep;
                // Holds the keys of the contact links the kept contact already has, so a moved
                // link that would duplicate one is dropped.
                var existing = new HashSet<Tuple<int, int>>(keep.LienContact_ContactDe.Select(l => Tuple.Create(l.IdContactDe, l.IdContactA))
                    .Concat(keep.Contact_LienContact.Select(l => Tuple.Create(l.IdContactDe, l.IdContactA))));
                // Both collections are copied to lists first, because rows are deleted and
                // inserted while they are walked.
                foreach (var l in other.LienContact_ContactDe.ToList().Concat(other.Contact_LienContact.ToList()))
                {
                    // Each side equal to the other contact is redirected to the kept one. With
                    // keep 5 and other 9, link 9→12 becomes 5→12. Link 5→9 becomes 5→5 and is not
                    // remade. Link 12→9 is dropped when 12→5 already exists.
                    int de = l.IdContactDe == other.Id ? keep.Id : l.IdContactDe;
                    int a = l.IdContactA == other.Id ? keep.Id : l.IdContactA;
                    // The old row is always deleted and a new row is inserted with the rewritten
                    // key, since the key columns make the row's identity.
                    rdc.Contact_LienContact.DeleteOnSubmit(l);
                    if (de != a && existing.Add(Tuple.Create(de, a)))
                        rdc.Contact_LienContact.InsertOnSubmit(new Contact_LienContact { IdContactDe = de, IdContactA = a, IdTypeLienContact = l.IdTypeLienContact });
                }
                // The other contact's Gestion and GestionLock rows are deleted before the contact
                // itself so that no row still refers to it.
                rdc.Contact_Gestion.DeleteAllOnSubmit(other.Contact_Gestion.ToList());
                rdc.Contact_GestionLock.DeleteAllOnSubmit(other.Contact_GestionLock.ToList());
                rdc.Contact_Contact.DeleteOnSubmit(other);
                DomainGestion.Touch(keep, rdc);
                rdc.SubmitChanges("Contact.UpdateContactMerge");
            });
        }

        /// <summary>What keeps the contact from being deleted (empty when it can be): brands whose Livres Hebdo contact it is.</summary>
        public string GetContactDeletionImpact(int idContact)
        {
            // Counts brands whose IdLienContactDLH is a link of this contact; with 2 such brands
            // the text is "2 marque(s) dont il est le contact Livres Hebdo".
            return Run(rdc => ImpactText(new Dictionary<string, int>
            {
                { "marque(s) dont il est le contact Livres Hebdo", rdc.Societe_Marque.Count(m => m.IdLienContactDLH.HasValue && rdc.Contact_Lien.Any(l => l.Id == m.IdLienContactDLH && l.IdContact == idContact)) },
            }));
        }

        public bool DeleteContact(int idContact, string password)
        {
            // The right is checked first, then the password: a wrong password returns false,
            // deletes nothing and throws no exception.
            CustomPrincipal.DemandRole(ContactEcriture);
            return Run(rdc =>
            {
                if (!IsCurrentUserPassword(password, rdc))
                    return false;
                var c = rdc.Contact_Contact.Single(x => x.Id == idContact);
                // Company links go with their roles and contact details, then the contact links in
                // both directions, the Gestion rows and the lock rows. The contact row is queued
                // last, and everything is saved in one submit.
                DeleteLiens(c.Contact_Lien.ToList(), rdc);
                rdc.Contact_LienContact.DeleteAllOnSubmit(c.LienContact_ContactDe.ToList());
                rdc.Contact_LienContact.DeleteAllOnSubmit(c.Contact_LienContact.ToList());
                rdc.Contact_Gestion.DeleteAllOnSubmit(c.Contact_Gestion.ToList());
                rdc.Contact_GestionLock.DeleteAllOnSubmit(c.Contact_GestionLock.ToList());
                rdc.Contact_Contact.DeleteOnSubmit(c);
                rdc.SubmitChanges("Contact.DeleteContact");
                return true;
            });
        }

        /// <summary>The lines "count label" of the impacts that are there, one a line; empty when none is.</summary>
        public static string ImpactText(IEnumerable<KeyValuePair<string, int>> impacts)
        {
            // Entries with a count of zero or below are left out, so with no impact the result is
            // an empty string. Lines follow the order of the entries.
            return string.Join(Environment.NewLine, impacts.Where(kv => kv.Value > 0).Select(kv => kv.Value + " " + kv.Key));
        }

        #region Links (Contact.Lien), shared with SocieteDomainService and SocieteService

        /// <summary>The contact's links with what each one is contact for (a name typed in shows as legal entity 0).</summary>
        internal static IList<LienWithContactable> LiensWithContactable(Contact_Contact contact, RefonteDataContext rdc)
        {
            // References are fetched once, for the distinct contactable ids only, and looked up
            // per link below.
            var liens = contact.Contact_Lien.OrderBy(l => l.RangContact).ToList();
            var references = ContactDataService.GetEntiteReferences(liens.Where(l => l.IdContactable.HasValue).Select(l => l.IdContactable.Value).Distinct(), rdc);
            // A link with no IdContactable is a typed name, shown as legal entity 0 with its
            // Contactable text as label. Otherwise the reference is looked up by id.
            var contactables = liens.Select(l => l.IdContactable.HasValue
                ? new EntiteReferenceLibelle(references[l.IdContactable.Value])
                : new EntiteReferenceLibelle(EntiteReference.NewForActeurJuridique(0), l.Contactable)).ToList();
            // Labels are filled only for real entities, since entity 0 already carries the typed
            // text.
            SocieteService.Libelles(contactables.Where(erl => erl.EntiteReference.Id != 0).ToList(), rdc);
            // contactables is built from liens in the same order, so index i pairs each link with
            // its own target.
            return liens.Select((l, i) => new LienWithContactable(contactables[i], ToLien(l, rdc))).ToList();
        }

        /// <summary>A link as the edit screens show it: roles, function, state, dates, address and its owner, contact details.</summary>
        internal static Lien ToLien(Contact_Lien l, RefonteDataContext rdc)
        {
            // IdStatut is cast to Statut, and the contact details are read in their Rang order.
            var lien = new Lien(l.Id)
            {
                IdRoleCollection = l.Contact_LienRole.Select(r => r.IdRole).ToList(),
                IdFonction = l.IdFonction,
                Statut = (Statut)l.IdStatut,
                ActifDebut = l.ActifDebut,
                ActifFin = l.ActifFin,
                AbsentDebut = l.AbsentDebut,
                AbsentFin = l.AbsentFin,
                Commentaire = l.Commentaire,
                TelecoordonneeList = MoyenDeLiaisonDataService.GetTelecoordonnees(l.Contact_LienTelecoordonnee.OrderBy(t => t.Rang).Select(t => t.MoyenDeLiaison_Telecoordonnee)),
            };
            // A link without an address leaves Adresse and the owner unset.
            if (l.MoyenDeLiaison_Adresse != null)
            {
                lien.Adresse = MoyenDeLiaisonDataService.GetHierarchieAdresse(l.MoyenDeLiaison_Adresse);
                // When an entity holds the address, its labelled reference is shown as the
                // address's owner.
                var owner = EntiteOfAdressable(l.MoyenDeLiaison_Adresse.MoyenDeLiaison_Adressable);
                if (owner != null)
                    lien._EntiteAdresseHierarchie = SocieteService.Libelles(new List<EntiteReferenceLibelle> { new EntiteReferenceLibelle(owner) }, rdc)[0];
            }
            return lien;
        }

        /// <summary>The company entity an address holder belongs to (null when none).</summary>
        internal static EntiteReference EntiteOfAdressable(MoyenDeLiaison_Adressable adressable)
        {
            // Holders are tried in this order: legal entity, commercial department, editorial
            // department, brand. The first one found wins, and only its first entity is used.
            if (adressable == null) return null;
            var aj = adressable.Societe_ActeurJuridique.FirstOrDefault();
            if (aj != null) return EntiteReference.NewForActeurJuridique(aj.Id);
            var dc = adressable.Societe_DepartementCommercial.FirstOrDefault();
            // A commercial department is referred to by its IdActeurJuridique, the same key that
            // Contactable looks it up by.
            if (dc != null) return EntiteReference.NewForDepartementCommercial(dc.IdActeurJuridique);
            var de = adressable.Societe_DepartementEditorial.FirstOrDefault();
            if (de != null) return EntiteReference.NewForDepartementEditorial(de.Id);
            var m = adressable.Societe_Marque.FirstOrDefault();
            return m == null ? null : EntiteReference.NewForMarque(m.Id);
        }

        internal static Contact_Lien NewLien(Contact_Contact contact, RefonteDataContext rdc)
        {
            // The new link is ranked after the contact's links counted at this point, and it is
            // only queued for insert.
            var lien = new Contact_Lien { Contact_Contact = contact, Commentaire = "", RangContact = (short)(contact.Contact_Lien.Count + 1) };
            rdc.Contact_Lien.InsertOnSubmit(lien);
            return lien;
        }

        /// <summary>Points the link at a company entity or series (its Contactable, made when missing), or at a typed name (id 0).</summary>
        internal static void SetContactable(Contact_Lien dbLien, EntiteReferenceLibelle contactable, RefonteDataContext rdc)
        {
            // A null reference or id 0 means a typed name: the link points at no Contactable row
            // and keeps only the label, with null becoming "".
            if (contactable == null || contactable.EntiteReference == null || contactable.EntiteReference.Id == 0)
            {
                dbLien.Contact_Contactable = null;
                dbLien.Contactable = contactable == null ? "" : contactable.Libelle ?? "";
                return;
            }
            // A real entity links the row, and the typed text is cleared to null, so exactly one
            // of the two is set.
            dbLien.Contact_Contactable = Contactable(contactable.EntiteReference, rdc);
            dbLien.Contactable = null;
        }

        /// <summary>The Contact.Contactable row of a brand (new ones included), made and attached when it has none.</summary>
        internal static Contact_Contactable Contactable(Societe_Marque m, RefonteDataContext rdc)
        {
            // A brand still without a Contactable row gets one, typed as a brand and queued for
            // insert.
            if (m.Contact_Contactable == null)
            {
                var c = new Contact_Contactable { IdTypeEntite = TypeEntite.IdMarque };
                rdc.Contact_Contactable.InsertOnSubmit(c);
                m.Contact_Contactable = c;
            }
            return m.Contact_Contactable;
        }

        /// <summary>The Contact.Contactable row of a company entity or series, made and attached when it has none.</summary>
        internal static Contact_Contactable Contactable(EntiteReference er, RefonteDataContext rdc)
        {
            // make is only called when the entity has no Contactable row yet, because ?? skips its
            // right side otherwise.
            Func<Contact_Contactable> make = () =>
            {
                var c = new Contact_Contactable { IdTypeEntite = er.IdTypeEntite };
                rdc.Contact_Contactable.InsertOnSubmit(c);
                return c;
            };
            switch (er.IdTypeEntite)
            {
                case TypeEntite.IdActeurJuridique:
                    var aj = rdc.Societe_ActeurJuridique.Single(x => x.Id == er.Id);
                    return aj.Contact_Contactable ?? (aj.Contact_Contactable = make());
                case TypeEntite.IdDepartementCommercial:
                    // The commercial department is found by IdActeurJuridique, matching how
                    // EntiteOfAdressable builds its reference.
                    var dc = rdc.Societe_DepartementCommercial.Single(x => x.IdActeurJuridique == er.Id);
                    return dc.Contact_Contactable ?? (dc.Contact_Contactable = make());
                case TypeEntite.IdDepartementEditorial:
                    var de = rdc.Societe_DepartementEditorial.Single(x => x.Id == er.Id);
                    return de.Contact_Contactable ?? (de.Contact_Contactable = make());
                case TypeEntite.IdMarque:
                    var m = rdc.Societe_Marque.Single(x => x.Id == er.Id);
                    return m.Contact_Contactable ?? (m.Contact_Contactable = make());
                case TypeEntite.IdSerie:
                    var s = rdc.Serie_Serie.Single(x => x.Id == er.Id);
                    return s.Contact_Contactable ?? (s.Contact_Contactable = make());
                default:
                    // Any other entity type cannot be a contact target and fails the save.
                    throw new InvalidOperationException("Not a contactable entity: " + er);
            }
        }

        /// <summary>
        /// Copies a link's fields, roles, address and contact details (its own ones made, changed or dropped) to its row;
        /// nouvelles: the address rows made in the same save for the addresses the client sent, which the link may point at and
        /// whose new contact details it may take (linked to the rows made for them).
        /// </summary>
        public static void UpdateLien(Contact_Lien dbLien, Lien lien, RefonteDataContext rdc, IDictionary<Adresse, MoyenDeLiaison_Adresse> nouvelles = null)
        {
            dbLien.IdFonction = lien.IdFonction;
            dbLien.IdStatut = (byte)lien.Statut;
            dbLien.ActifDebut = lien.ActifDebut;
            dbLien.ActifFin = lien.ActifFin;
            dbLien.AbsentDebut = lien.AbsentDebut;
            dbLien.AbsentFin = lien.AbsentFin;
            dbLien.Commentaire = lien.Commentaire ?? "";
            // The address is resolved before the details, so a detail taken from a new address can
            // be matched to rows from the same save.
            dbLien.MoyenDeLiaison_Adresse = DbAdresse(lien.Adresse, nouvelles, rdc);
            // Role ids are made distinct, and a null role list counts as empty; roles are keyed by
            // IdRole alone.
            rdc.UpdateDbSet(dbLien.Contact_LienRole.ToList(), (lien.IdRoleCollection ?? new List<short>()).Distinct(), r => r.IdRole,
                idRole => new Contact_LienRole { Contact_Lien = dbLien, IdRole = idRole });

            // Kept contact details keep their row (key IdLien, IdTelecoordonnee) and take their new rank; a new one (id 0) gets a row.
            var old = dbLien.Contact_LienTelecoordonnee.ToList();
            var telecoordonnees = lien.TelecoordonneeList ?? new List<Telecoordonnee>();
            // Ids the client still sends; old rows missing from it are candidates for deleting
            // their detail below.
            var kept = new HashSet<int>(telecoordonnees.Where(t => t.IdTelecoordonnee.HasValue).Select(t => t.IdTelecoordonnee.Value));
            rdc.UpdateDbSet(old, telecoordonnees, lt => lt.IdTelecoordonnee, t => t.IdTelecoordonnee ?? 0,
                id => new Contact_LienTelecoordonnee { Contact_Lien = dbLien },
                (lt, t, rang) =>
                {
                    // Only a row without a detail gets one: an existing detail by id, the row made
                    // for a new address, or a new detail of the link's own.
                    if (lt.MoyenDeLiaison_Telecoordonnee == null)
                        lt.MoyenDeLiaison_Telecoordonnee = t.IdTelecoordonnee.HasValue ? rdc.MoyenDeLiaison_Telecoordonnee.Single(x => x.Id == t.IdTelecoordonnee.Value)
                            : NouvelleTelecoordonnee(t, nouvelles) ?? NewTelecoordonnee(rdc);
                    // rang comes from UpdateDbSet and is stored in a byte.
                    lt.Rang = (byte)rang;
                    // A detail that belongs to an address is left as is; only the link's own
                    // details take the values sent.
                    if (!lt.MoyenDeLiaison_Telecoordonnee.IdAdresse.HasValue)
                        SetTelecoordonnee(lt.MoyenDeLiaison_Telecoordonnee, t, rdc);
                    return true;
                });
            // The link's own contact details it no longer lists go with it.
            foreach (var lt in old.Where(lt => !kept.Contains(lt.IdTelecoordonnee) && !lt.MoyenDeLiaison_Telecoordonnee.IdAdresse.HasValue
                && lt.MoyenDeLiaison_Telecoordonnee.Contact_LienTelecoordonnee.All(o => o.IdLien == dbLien.Id)))
                rdc.MoyenDeLiaison_Telecoordonnee.DeleteOnSubmit(lt.MoyenDeLiaison_Telecoordonnee);
        }

        private static MoyenDeLiaison_Telecoordonnee NewTelecoordonnee(RefonteDataContext rdc)
        {
            // Only queued: the id comes on submit, and SetTelecoordonnee reads the 0 until then to
            // skip update stamps.
            var dbT = new MoyenDeLiaison_Telecoordonnee { QuandCreation = rdc.Now, IdUtilisateurCreation = CustomPrincipal.Current.Id };
            rdc.MoyenDeLiaison_Telecoordonnee.InsertOnSubmit(dbT);
            return dbT;
        }

        /// <summary>
        /// The row made in the same save (SaveAdresses, at its rank) for a new contact detail of an address the client sent
        /// (nouvelles), which the link took from that address; null when the detail is none of theirs.
        /// </summary>
        public static MoyenDeLiaison_Telecoordonnee NouvelleTelecoordonnee(Telecoordonnee t, IDictionary<Adresse, MoyenDeLiaison_Adresse> nouvelles)
        {
            // Each address sent is searched by IndexOf. A detail at index 1 of an address list
            // matches that address's new row with Id 0 and Rang 2.
            foreach (var kv in nouvelles ?? new Dictionary<Adresse, MoyenDeLiaison_Adresse>())
            {
                int i = kv.Key.TelecoordonneeList == null ? -1 : kv.Key.TelecoordonneeList.IndexOf(t);
                if (i >= 0)
                    return kv.Value.MoyenDeLiaison_Telecoordonnee.Single(x => x.Id == 0 && x.Rang == i + 1);
            }
            return null;
        }

        /// <summary>
        /// The row of a link's address: one an entity holds, one made in the same save (its id comes on insert), or the link's
        /// own one (held by no entity, made when new) saved as typed; null for none.
        /// </summary>
        public static MoyenDeLiaison_Adresse DbAdresse(Adresse a, IDictionary<Adresse, MoyenDeLiaison_Adresse> nouvelles, RefonteDataContext rdc)
        {
            if (a == null) return null;
            MoyenDeLiaison_Adresse dbA;
            // A new address already made in this save is reused rather than made twice.
            if (!a.IdAdresse.HasValue && nouvelles != null && nouvelles.TryGetValue(a, out dbA)) return dbA;
            // An address with an id must exist, or Single throws; one without an id becomes a new
            // row held by no entity.
            dbA = a.IdAdresse.HasValue ? rdc.MoyenDeLiaison_Adresse.Single(x => x.Id == a.IdAdresse.Value) : SocieteDomainService.NewAdresse(null, rdc);
            // An address an entity holds is not edited through the link; only an address held by
            // no entity takes the typed values.
            if (dbA.MoyenDeLiaison_Adressable == null)
                SocieteDomainService.SetAdresse(dbA, a, rdc);
            return dbA;
        }

        internal static void SetTelecoordonnee(MoyenDeLiaison_Telecoordonnee dbT, Telecoordonnee t, RefonteDataContext rdc)
        {
            // Null texts become empty strings; the other fields are copied as sent.
            dbT.IdTypeTelecoordonnee = t.IdTypeTelecoordonnee;
            dbT.Valeur = t.Valeur ?? "";
            dbT.Indicatif = t.Indicatif ?? "";
            dbT.IdTypeService = t.IdTypeService;
            dbT.DateValiditeDebut = t.DateValiditeDebut;
            dbT.DateValiditeFin = t.DateValiditeFin;
            // Rows not yet saved keep only their creation stamp; saved ones also get the time and
            // user of this update.
            if (dbT.Id != 0)
            {
                dbT.QuandMiseAJour = rdc.Now;
                dbT.IdUtilisateurMiseAJour = CustomPrincipal.Current.Id;
            }
        }

        /// <summary>Deletes links with their roles and contact-detail links (and the contact details only they held).</summary>
        internal static void DeleteLiens(IList<Contact_Lien> liens, RefonteDataContext rdc)
        {
            foreach (var l in liens)
            {
                // Copied to a list because the loop queues deletes of the rows it walks.
                foreach (var lt in l.Contact_LienTelecoordonnee.ToList())
                {
                    rdc.Contact_LienTelecoordonnee.DeleteOnSubmit(lt);
                    // The detail itself is deleted only when it belongs to no address and no other
                    // link points at it, the same rule UpdateLien uses.
                    if (!lt.MoyenDeLiaison_Telecoordonnee.IdAdresse.HasValue && lt.MoyenDeLiaison_Telecoordonnee.Contact_LienTelecoordonnee.All(o => o.IdLien == l.Id))
                        rdc.MoyenDeLiaison_Telecoordonnee.DeleteOnSubmit(lt.MoyenDeLiaison_Telecoordonnee);
                }
                // Roles are deleted along with the link so that no role row is left pointing at
                // the deleted link.
                rdc.Contact_LienRole.DeleteAllOnSubmit(l.Contact_LienRole.ToList());
                rdc.Contact_Lien.DeleteOnSubmit(l);
            }
        }

        #endregion
    }
}
