/*
 * Reads contact records from a RefonteDataContext and shapes them into data contracts: lookup
 * tables, a contact's list entry, its full detail, its link hierarchy and a single link.
 * GetContactData is the main path. It loads the contact, its contact-to-contact links in both
 * directions, and its links with roles, status and address. It then resolves each link's
 * contactable to an entity reference, and the entity service fills all the labels in one batch.
 * The entity service is not a constructor argument but is assigned through the EntiteDataService
 * setter, which must happen before GetContactData or GetLienContactData is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using SynoVex.Welnolia.Refonte.Constants.Contact;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Contact;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services.GestionHelpers;
using SynoVex.Welnolia.Refonte.DataLayer.Services.SocieteHelpers;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
   public partial class ContactDataService: ContactTableData
   {
      #region Private fields

      /// <summary>
      /// Supplies the full name with civility for labels and converts raw status ids in
      /// GetContactData.
      /// </summary>
      private readonly GlobalDataService m_GlobalDataService;
      /// <summary>
      /// Builds the address and telecoordonnees for each link, in both GetContactData and
      /// GetLienContact.
      /// </summary>
      private readonly MoyenDeLiaisonDataService m_MoyenDeLiaisonDataService;
      /// <summary>
      /// Null until the EntiteDataService setter runs; GetContactData dereferences it and so throws
      /// NullReferenceException while it is still unset.
      /// </summary>
      private volatile EntiteDataService m_EntiteDataService;

      #endregion


      #region Public methods

      /// <summary>
      /// Packs the four lookup lists held by this instance into one transport object, without
      /// querying the database.
      /// </summary>
      public DataContracts.Contact.TableData GetTableData()
      {
         return new DataContracts.Contact.TableData()
                {
                   FonctionList = FonctionList,
                   RoleList = RoleList,
                   TypeLienContactList = TypeLienContactList,
                   TypeLienContactReciproqueList = TypeLienContactReciproqueList,
                };
      }

      /// <summary>
      /// The reference is typed as a contact with the row's id, and its label is the full name with
      /// civility taken from the global service.
      /// </summary>
      public EntiteReferenceLibelle NewEntiteReferenceLibelle(Contact_Contact dbContact)
      {
         return new EntiteReferenceLibelle(EntiteReference.NewForContact(dbContact.Id), dbContact.NomCompletWithCivilite(m_GlobalDataService));
      }

      #endregion


      #region Internal methods

      /// <summary>
      /// Takes only two of the three dependencies; the entity service is injected afterwards, which
      /// allows the two services to be wired to each other.
      /// </summary>
      internal ContactDataService(GlobalDataService globalDataService, MoyenDeLiaisonDataService moyenDeLiaisonDataService)
      {
         m_GlobalDataService = globalDataService;
         m_MoyenDeLiaisonDataService = moyenDeLiaisonDataService;
      }

      /// <summary>
      /// Write-only injection point for the entity service, used by GetContactData and
      /// GetLienContactData.
      /// </summary>
      internal EntiteDataService EntiteDataService
      {
         set { m_EntiteDataService = value; }
      }

      /// <summary>
      /// Probes five entity tables in a fixed order: acteur juridique, departement commercial,
      /// departement editorial, marque, then serie. Each id that is found is removed from the
      /// pending list, so later queries search only what is left, and the method returns as soon as
      /// nothing remains. Example: for ids [5, 9], where 5 is an acteur juridique and 9 a marque,
      /// the list shrinks to [9] after the first query and is empty after the marque query. The
      /// result is {5: ActeurJuridique, 9: Marque}, and the serie table is never queried.
      /// </summary>
      public static Dictionary<int, EntiteReference> GetEntiteReferences(IEnumerable<int> idsContactable, RefonteDataContext rdc)
      {
         Dictionary<int, EntiteReference> result = new Dictionary<int, EntiteReference>();

         // Copied into a list because the probes mutate it and also use it in Contains, which
         // becomes an IN filter in each query.
         List<int> idsContactableList = idsContactable.ToList();

         // Runs even for empty input; it then matches nothing and the count check below returns an
         // empty dictionary.
         var acteursJuridiques = rdc.Societe_ActeurJuridique.Where(saj => idsContactableList.Contains(saj.IdContactable.Value))
                     .Select(saj => new
                                    {
                                       IdContactable = saj.IdContactable.Value,
                                       IdActeurJuridique = saj.Id
                                    });

         foreach (var x in acteursJuridiques)
         {
            // Remove drops only the first occurrence, so an id passed twice stays pending and is
            // probed again in the following tables.
            idsContactableList.Remove(x.IdContactable);
            // Add throws ArgumentException if two matched rows share one contactable id.
            result.Add(x.IdContactable, new EntiteReference(Constants.Global.TypeEntite.IdActeurJuridique, x.IdActeurJuridique));
         }

         if (idsContactableList.Count == 0)
         {
            return result;
         }


         // The reference stores the department's IdActeurJuridique rather than the department
         // row's own Id.
         var departementsCommerciaux = rdc.Societe_DepartementCommercial.Where(sdc => idsContactableList.Contains(sdc.IdContactable.Value))
                     .Select(sdc => new
                                    {
                                       IdContactable = sdc.IdContactable.Value,
                                       IdActeurJuridique = sdc.IdActeurJuridique
                                    });

         foreach (var x in departementsCommerciaux)
         {
            idsContactableList.Remove(x.IdContactable);
            result.Add(x.IdContactable, new EntiteReference(Constants.Global.TypeEntite.IdDepartementCommercial, x.IdActeurJuridique));
         }

         if (idsContactableList.Count == 0)
         {
            return result;
         }


         var departementsEditoriaux = rdc.Societe_DepartementEditorial.Where(sde => idsContactableList.Contains(sde.IdContactable.Value))
                     .Select(sde => new
                                    {
                                       IdContactable = sde.IdContactable.Value,
                                       IdDepartementEditorial = sde.Id
                                    });

         foreach (var x in departementsEditoriaux)
         {
            idsContactableList.Remove(x.IdContactable);
            result.Add(x.IdContactable, new EntiteReference(Constants.Global.TypeEntite.IdDepartementEditorial, x.IdDepartementEditorial));
         }

         if (idsContactableList.Count == 0)
         {
            return result;
         }


         var marques = rdc.Societe_Marque.Where(sm => idsContactableList.Contains(sm.IdContactable.Value))
                     .Select(sm => new
                                   {
                                      IdContactable = sm.IdContactable.Value,
                                      IdMarque = sm.Id
                                   });

         foreach (var x in marques)
         {
            idsContactableList.Remove(x.IdContactable);
            result.Add(x.IdContactable, new EntiteReference(Constants.Global.TypeEntite.IdMarque, x.IdMarque));
         }

         if (idsContactableList.Count == 0)
         {
            return result;
         }


         var series = rdc.Serie_Serie.Where(ss => idsContactableList.Contains(ss.IdContactable.Value))
                     .Select(ss => new
                                   {
                                      IdContactable = ss.IdContactable.Value,
                                      IdSerie = ss.Id
                                   });

         foreach (var x in series)
         {
            idsContactableList.Remove(x.IdContactable);
            result.Add(x.IdContactable, new EntiteReference(Constants.Global.TypeEntite.IdSerie, x.IdSerie));
         }

         if (idsContactableList.Count == 0)
         {
            return result;
         }

         // Reached only when some ids matched none of the five tables; the exception message names
         // the leftover ids.
         throw new InvalidClientDataException("Unknown IdContactable: " + StringUtils.IdsToString(idsContactableList, id => id.ToString(), 3, ", ..."));
      }


      /// <summary>
      /// Builds the lightweight list entry. A missing contact still yields an entry, whose number
      /// is computed from the id alone and whose label is that number in guillemets; Statut is then
      /// not assigned.
      /// </summary>
      internal SocieteListData GetContactListData(int idContact, RefonteDataContext rdc)
      {
         var data = new SocieteListData(Constants.Global.TypeEntite.IdContact, idContact);

         var dbContact = rdc.Contact_Contact.SingleOrDefault(x => x.Id == idContact);

         if (dbContact == null)
         {
            data.NoCalipse = Constants.Contact.Contact.NoCalipse(idContact);
            data.Libelle = "«" + data.NoCalipse + "»";
         }
         else
         {
            data.Libelle = dbContact.NomCompletWithCivilite(m_GlobalDataService);
            data.NoCalipse = dbContact.NoCalipse();

            // A second query that only asks whether any link is active and whether any is
            // inactive, so link rows are not loaded.
            var result = rdc.Contact_Contact.Where(cc => cc.Id == idContact)
                            .Select(cc => new { HasActive = cc.Contact_Lien.Any(cl => cl.IdStatut == Statut.Actif.GetId()), HasInactive = cc.Contact_Lien.Any(cl => cl.IdStatut == Statut.Inactif.GetId()) })
                            .Single();

            // Active takes precedence over inactive. A contact with no links, or only links with
            // other statuses, gets Inconnu.
            if (result.HasActive)
            {
               data.Statut = Statut.Actif;
            }
            else if (result.HasInactive)
            {
               data.Statut = Statut.Inactif;
            }
            else
            {
               data.Statut = Statut.Inconnu;
            }
         }

         return data;
      }


      /// <summary>
      /// Returns null when the contact does not exist; otherwise it fills a ContactData in several
      /// separate queries, as traced below.
      /// </summary>
      internal ContactData GetContactData(int idContact, RefonteDataContext rdc)
      {
         var dbContact = rdc.Contact_Contact.SingleOrDefault(x => x.Id == idContact);

         if (dbContact == null)
         {
            return null;
         }

         var contactData = new ContactData(idContact, dbContact.NomCompletWithCivilite(m_GlobalDataService));
         contactData.NoCalipse = dbContact.NoCalipse();

         // Copies the creation and update audit fields from the row.
         CommonDataUtils.SetCreationMiseAJour(contactData, dbContact);

         contactData.IdCivilite = dbContact.IdCivilite;
         contactData.Prenom = dbContact.Prenom;
         contactData.Nom = dbContact.Nom;
         contactData.Commentaire = dbContact.Commentaire;

         // Links that start from this contact, ordered by the rank of their link type. The linked
         // contact is the one read through the Contact_Contact navigation, and IsReverse is false.
         var liensContactDe = rdc.Contact_LienContact.Where(clc => clc.IdContactDe == idContact)
                     .OrderBy(clc => clc.Contact_TypeLienContact.Rang)
                     .Select(clc => new
                                    {
                                       clc.IdTypeLienContact,
                                       clc.Contact_Contact
                                    });

         foreach (var x in liensContactDe)
         {
            var idTypeLienContact = x.IdTypeLienContact;
            var contactLie = x.Contact_Contact;

            var lienContact = new ContactData.LienContact();
            lienContact.ContactLie = this.NewEntiteReferenceLibelle(contactLie);
            lienContact.IdTypeLienContact = idTypeLienContact;
            lienContact.IsReverse = false;
            contactData.LiensContact.Add(lienContact);
         }


         // Links that point to this contact. The linked contact is the originating one, and
         // IsReverse is true so the link type can be read in its reciprocal sense.
         var liensContactA = rdc.Contact_LienContact.Where(clc => clc.IdContactA == idContact)
                     .OrderBy(clc => clc.Contact_TypeLienContact.Rang)
                     .Select(clc => new
                                    {
                                       clc.IdTypeLienContact,
                                       clc.IdContactDeContact_Contact
                                    });

         foreach (var x in liensContactA)
         {
            var idTypeLienContact = x.IdTypeLienContact;
            var contactLie = x.IdContactDeContact_Contact;

            var lienContact = new ContactData.LienContact();
            lienContact.ContactLie = this.NewEntiteReferenceLibelle(contactLie);
            lienContact.IdTypeLienContact = idTypeLienContact;
            lienContact.IsReverse = true;
            contactData.LiensContact.Add(lienContact);
         }


         // Keyed by contactable id. Every link that shares one contactable is kept in its list and
         // later receives the Contactable reference.
         var idToContactDataLien = new LookupUsingList<int, ContactData.Lien>();

         var liens = rdc.Contact_Lien.Where(cl => cl.IdContact == idContact);

         var overallStatut = Statut.Inconnu;

         // One role query is sent per link, so the number of round trips grows with the number of
         // links.
         foreach (var y in liens)
         {
            int idLien = y.Id;
            var lien = new ContactData.Lien(idLien);
            lien.Fonction = GetFonctionIf(y.IdFonction);

            var idsRoleQuery = rdc.Contact_LienRole.Where(clr => clr.IdLien == idLien)
                        .OrderBy(clr => clr.Contact_Role.Rang)
                        .Select(clr => clr.IdRole);

            var idsRole = idsRoleQuery.ToList();

            // Role ids keep their rank order and are turned into one comma-separated string
            // through roleDictionary.
            lien.Roles = StringUtils.IdsToString(idsRole, roleDictionary, ", ");

            lien.Statut = this.m_GlobalDataService.GetStatut(y.IdStatut);

            lien.ActifDebut = y.ActifDebut;
            lien.ActifFin = y.ActifFin;
            lien.AbsentDebut = y.AbsentDebut;
            lien.AbsentFin = y.AbsentFin;
            lien.Commentaire = y.Commentaire;

            lien.Adresse = m_MoyenDeLiaisonDataService.GetAdresseTelecoordonnees(y, rdc);

            // A link with a contactable waits for the batch resolution below; one without it takes
            // its Societe straight from the Contactable navigation.
            if (y.IdContactable.HasValue)
            {
               idToContactDataLien.Add(y.IdContactable.Value, lien);
            }
            else
            {
               lien.Societe = y.Contactable;
            }

            contactData.Liens.Add(lien);

            // Folds the link statuses into one value: Actif wins whenever it appears, and Inactif
            // is kept only while no Actif has been seen. Example: Inactif, Actif, Inactif gives
            // Inactif, then Actif, and it stays Actif. Any other status leaves the value
            // unchanged, so a contact without active or inactive links stays Inconnu.
            switch ((Statut)y.IdStatut)
            {
               case Statut.Actif:
                  overallStatut = Statut.Actif;
                  break;

               case Statut.Inactif:
                  if (overallStatut != Statut.Actif)
                  {
                     overallStatut = Statut.Inactif;
                  }

                  break;
            }
         }

         contactData.Statut = overallStatut;

         // The lookup keys are the distinct contactable ids, so each contactable is loaded once
         // however many links share it.
         var ids = idToContactDataLien.Select(g => g.Key).ToList();

         var contactables = rdc.Contact_Contactable.Where(contactable => ids.Contains(contactable.Id));

         var entiteReferences = new List<EntiteReferenceLibelle>();

         foreach (var x in contactables)
         {
            int idEntite;

            // Each contactable type expects at least one row in its matching collection and uses
            // the first. The departement commercial case again stores IdActeurJuridique, as in
            // GetEntiteReferences, and any other type raises NotSupportedException.
            switch (x.IdTypeEntite)
            {
               case Constants.Global.TypeEntite.IdActeurJuridique:
                  idEntite = x.Societe_ActeurJuridique[0].Id;
                  break;

               case Constants.Global.TypeEntite.IdDepartementCommercial:
                  idEntite = x.Societe_DepartementCommercial[0].IdActeurJuridique;
                  break;

               case Constants.Global.TypeEntite.IdDepartementEditorial:
                  idEntite = x.Societe_DepartementEditorial[0].Id;
                  break;

               case Constants.Global.TypeEntite.IdMarque:
                  idEntite = x.Societe_Marque[0].Id;
                  break;

               case Constants.Global.TypeEntite.IdSerie:
                  idEntite = x.Serie_Serie[0].Id;
                  break;

               default:
                  throw new NotSupportedException();
            }

            // Created with a null label. One instance is shared by all links of this contactable,
            // so the labels filled in below reach every one of them.
            var Contactable = new EntiteReferenceLibelle(new EntiteReference(x.IdTypeEntite, idEntite), null);

            entiteReferences.Add(Contactable);

            foreach (var lienForContactable in idToContactDataLien[x.Id])
            {
               lienForContactable.Contactable = Contactable;
            }
         }

         // Fills every collected label in one call; this requires the entity service to have been
         // injected.
         m_EntiteDataService.SetLibelles(entiteReferences, rdc);

         return contactData;
      }


      /// <summary>
      /// Builds a new factory per call with this request's context and entity reference, and
      /// delegates the whole hierarchy build to it.
      /// </summary>
      public LienContactData GetLienContactData(EntiteReference entiteReference, RefonteDataContext rdc)
      {
         var hierarchyContactFactory = new HierarchyContactFactory(m_MoyenDeLiaisonDataService, m_EntiteDataService, rdc, entiteReference);
         return hierarchyContactFactory.GetLienContactData();
      }

      /// <summary>
      /// Returns null when no link has this id. The label here is the first name and last name, or
      /// the last name alone when the first name is null or empty, so it differs from the
      /// civility-prefixed label used elsewhere; the civility is returned separately as an id.
      /// </summary>
      public LienContactData.LienContact GetLienContact(int idLien, RefonteDataContext rdc)
      {
         var contactLien = rdc.Contact_Lien.SingleOrDefault(r => r.Id == idLien);


         if (contactLien == null)
         {
            return null;
         }
         else
         {
            var lienContact = new LienContactData.LienContact();
            // get contact data
            lienContact.Contact = new EntiteReferenceLibelle(EntiteReference.NewForContact(contactLien.Contact_Contact.Id),
               (String.IsNullOrEmpty(contactLien.Contact_Contact.Prenom) ? contactLien.Contact_Contact.Nom : contactLien.Contact_Contact.Prenom + " " + contactLien.Contact_Contact.Nom));
            lienContact.IdCivilite = contactLien.Contact_Contact.IdCivilite;
            // get data in lien
            lienContact.IdLien = contactLien.Id;
            // Raw ids are returned here instead of resolved names, unlike the display strings
            // built in GetContactData.
            lienContact.IdFonction = contactLien.IdFonction;

            // get roles list
            lienContact.IdRoleCollection = rdc.Contact_LienRole.Where(clr => clr.IdLien == idLien).Select(clr => clr.IdRole).ToList();

            // Role ids come without the rank ordering used in GetContactData.
            lienContact.IdStatut = contactLien.IdStatut;

            lienContact.ActifDebut = contactLien.ActifDebut;
            lienContact.ActifFin = contactLien.ActifFin;
            lienContact.AbsentDebut = contactLien.AbsentDebut;
            lienContact.AbsentFin = contactLien.AbsentFin;
            lienContact.Commentaire = contactLien.Commentaire;

            // get adresse / telecoordonnees
            lienContact.Adresse = m_MoyenDeLiaisonDataService.GetAdresseTelecoordonnees(contactLien, rdc);

            return lienContact;
         }

      }
   }

   #endregion
}
