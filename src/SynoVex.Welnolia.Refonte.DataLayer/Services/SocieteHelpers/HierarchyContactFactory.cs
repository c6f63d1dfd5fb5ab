/*
 * Builds a LienContactData that groups contact links (Contact_Lien rows) by the hierarchy nodes
 * around an entity. GetLienContactData runs three steps in a fixed order. The base class first
 * generates the graph. GetPayloads then stores the link ids of each node as its payload. GetDbData
 * loads the rows, roles and contact labels for those ids into the dictionaries and lookups that
 * the assembly loop reads. Each step depends on fields set by the one before it, so reordering
 * them leaves the later steps reading empty graphs or null fields. Each node's list ends up in the
 * inherited, consolidated or own part of the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Contact;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services.SocieteHelpers
{
    class HierarchyContactFactory : HierarchyGraphFactory<HierarchyContactFactory.NodePayload, object>
    {
        public class NodePayload
        {
            /// <summary>
            /// Ids are added in the order of the GetPayloads queries, sorted by IdContactable and
            /// then RangContact, and that order carries through to the output list of the node.
            /// </summary>
            public List<int> IdsLien;
        }

        /// <summary>
        /// Keyed by link id; stays null until GetDbData runs.
        /// </summary>
        private Dictionary<int, Contact_Lien> m_DbLienPerIdLien;
        private Dictionary<int, EntiteReferenceLibelle> m_ContactPerIdContact;
        /// <summary>
        /// ILookup returns an empty sequence for a missing key, so a link with no roles gets an
        /// empty IdRoleCollection instead of an exception.
        /// </summary>
        private ILookup<int, short> m_IdRolesPerIdLien;
        private Dictionary<int, MoyenDeLiaison_Adresse> m_DbAdressePerIdAdresse;
        private ILookup<int, MoyenDeLiaison_Telecoordonnee> m_DbTelecoordonneesPerIdLien;
        private readonly MoyenDeLiaisonDataService m_MoyenDeLiaisonDataService;

        public HierarchyContactFactory(MoyenDeLiaisonDataService moyenDeLiaisonDataService, EntiteDataService entiteDataService, RefonteDataContext refonteDataContext, EntiteReference entiteReference)
            : base(entiteDataService, refonteDataContext, entiteReference, Depth.Serie)
        {
            m_MoyenDeLiaisonDataService = moyenDeLiaisonDataService;
        }

        public LienContactData GetLienContactData()
        {
            GenerateHierarchyGraph();

            GetPayloads();

            GetDbData();

            var result = new LienContactData();

            foreach (var node in GetAllNodesWithPayload())
            {
                var lienContactList = new List<LienContactData.LienContact>();

                foreach (var id in node.Payload.IdsLien)
                {
                    // Every id here came from the payloads that GetDbData used to query
                    // Contact_Lien, so the indexer finds the row as long as it is still in the
                    // table.
                    var dbLien = m_DbLienPerIdLien[id];

                    // Contact comes from the labels prepared in GetDbData, while name and civilité
                    // are read from the navigation property. Adresse is fetched through the
                    // service once per link.
                    var Lien = new LienContactData.LienContact
                    {
                        Contact = m_ContactPerIdContact[dbLien.IdContact],
                        IdCivilite = dbLien.Contact_Contact.IdCivilite,
                        IdLien = dbLien.Id,
                        IdFonction = dbLien.IdFonction,
                        IdRoleCollection = m_IdRolesPerIdLien[id].ToList(),
                        IdStatut = dbLien.IdStatut,
                        ActifDebut = dbLien.ActifDebut,
                        ActifFin = dbLien.ActifFin,
                        AbsentDebut = dbLien.AbsentDebut,
                        AbsentFin = dbLien.AbsentFin,
                        Commentaire = dbLien.Commentaire,
                        Adresse = m_MoyenDeLiaisonDataService.GetAdresseTelecoordonnees(dbLien,m_RefonteDataContext),
                        Nom = dbLien.Contact_Contact.Nom,
                        Prenom = dbLien.Contact_Contact.Prenom
                    };
                    lienContactList.Add(Lien);

                }
                // A node that is neither ancestor nor offspring is taken as the entity itself. If
                // several reached this branch, the last one would replace the earlier lists.
                if (node.IsAncestor)
                {
                    // The label is left null here and filled in by SetLibelles at the end of the
                    // method.
                    var entiteRef = new EntiteReferenceLibelle(node.EntiteReference, null);
                    result.LienContactHeriteList.Add(new KeyValuePair<EntiteReferenceLibelle, IList<LienContactData.LienContact>>(entiteRef, lienContactList));
                }
                else if (node.IsOffspring)
                {
                    var entiteRef = new EntiteReferenceLibelle(node.EntiteReference, null);
                    result.LienContactConsolideList.Add(new KeyValuePair<EntiteReferenceLibelle, IList<LienContactData.LienContact>>(entiteRef, lienContactList));
                }
                else
                {
                    result.LienContactPropreList = lienContactList;
                }
            }

            // No node reached the else branch, so the own list is set to an empty array, which
            // keeps callers from seeing null.
            if (result.LienContactPropreList == null)
            {
                result.LienContactPropreList = new LienContactData.LienContact[0]; 
            }

            // Only the inherited and consolidated keys need labels. They are gathered so that
            // SetLibelles handles them all in one call.
            var entiteReferenceCollection =
                        result.LienContactHeriteList.Select(kv => kv.Key).Concat(
                        result.LienContactConsolideList.Select(kv => kv.Key));

            m_EntiteDataService.SetLibelles(entiteReferenceCollection.ToList(), m_RefonteDataContext);
            return result;
        }

        private void GetPayloads()
        {
            // Keys of the acteur juridique node dictionary. The query keeps only those rows and
            // joins them to their links through the shared IdContactable.
            var idsSAJ = m_HierarchyGraph.AJNodeDictionary.Keys.ToList();
            var aj = m_RefonteDataContext.Societe_ActeurJuridique.Where(saj => idsSAJ.Contains(saj.Id));
            var ljList = from saj in aj
                         join cl in m_RefonteDataContext.Contact_Lien on saj.IdContactable equals cl.IdContactable
                         orderby cl.IdContactable.Value, cl.RangContact
                         select new { IdActeurJuridique = saj.Id, IdLien = cl.Id };


            // ToLookup keeps source order within each group, so a node's ids stay ranked by
            // RangContact. A node with no matching link gets no payload here.
            foreach (var kv in ljList.ToLookup(kv => kv.IdActeurJuridique, kv => kv.IdLien))
            {
                m_HierarchyGraph.AJNodeDictionary[kv.Key].Payload = new NodePayload { IdsLien = kv.ToList() };
            }

            var idsSDC = m_HierarchyGraph.DCNodeDictionary.Keys.ToList();
            // Départements commerciaux are filtered and keyed by IdActeurJuridique, not by their
            // own Id, so DCNodeDictionary must be keyed the same way.
            var dc = m_RefonteDataContext.Societe_DepartementCommercial.Where(sdc => idsSDC.Contains(sdc.IdActeurJuridique));
            var ljList1 = from sdc in dc
                          join cl in m_RefonteDataContext.Contact_Lien on sdc.IdContactable equals cl.IdContactable
                          orderby cl.IdContactable.Value, cl.RangContact
                          select new { sdc.IdActeurJuridique, IdLien = cl.Id };


            foreach (var kv in ljList1.ToLookup(kv => kv.IdActeurJuridique, kv => kv.IdLien))
            {
                m_HierarchyGraph.DCNodeDictionary[kv.Key].Payload = new NodePayload { IdsLien = kv.ToList() };
            }

            var idsSDE = m_HierarchyGraph.DENodeDictionary.Keys.ToList();
            // Same pattern for départements éditoriaux, matched and keyed by their own Id.
            var de = m_RefonteDataContext.Societe_DepartementEditorial.Where(sde => idsSDE.Contains(sde.Id));
            var ljList2 = from sde in de
                          join cl in m_RefonteDataContext.Contact_Lien on sde.IdContactable equals cl.IdContactable
                          orderby cl.IdContactable.Value, cl.RangContact
                          select new { IdDepartementEditorial = sde.Id, IdLien = cl.Id };


            foreach (var kv in ljList2.ToLookup(kv => kv.IdDepartementEditorial, kv => kv.IdLien))
            {
                m_HierarchyGraph.DENodeDictionary[kv.Key].Payload = new NodePayload { IdsLien = kv.ToList() };
            }

            var idsSM = m_HierarchyGraph.MNodeDictionary.Keys.ToList();
            // Same pattern for marques.
            var m = m_RefonteDataContext.Societe_Marque.Where(sm => idsSM.Contains(sm.Id));
            var ljList3 = from sm in m
                          join cl in m_RefonteDataContext.Contact_Lien on sm.IdContactable equals cl.IdContactable
                          orderby cl.IdContactable.Value, cl.RangContact
                          select new { IdMarque = sm.Id, IdLien = cl.Id };


            foreach (var kv in ljList3.ToLookup(kv => kv.IdMarque, kv => kv.IdLien))
            {
                m_HierarchyGraph.MNodeDictionary[kv.Key].Payload = new NodePayload { IdsLien = kv.ToList() };
            }

            var idsSS = m_HierarchyGraph.SNodeDictionary.Keys.ToList();
            // Same pattern for séries, read from Serie_Serie.
            var s = m_RefonteDataContext.Serie_Serie.Where(ss => idsSS.Contains(ss.Id));
            var ljList4 = from ss in s
                          join cl in m_RefonteDataContext.Contact_Lien on ss.IdContactable equals cl.IdContactable
                          orderby cl.IdContactable.Value, cl.RangContact
                          select new { IdSerie = ss.Id, IdLien = cl.Id };


            foreach (var kv in ljList4.ToLookup(kv => kv.IdSerie, kv => kv.IdLien))
            {
                m_HierarchyGraph.SNodeDictionary[kv.Key].Payload = new NodePayload { IdsLien = kv.ToList() };
            }
        }

        private void GetDbData()
        {
            // Flattens the link ids of all node payloads. This list drives every query below.
            var idsLienList = GetAllNodePayloads().SelectMany(npl => npl.IdsLien).ToList();

            // Materialised right away, so the link rows are read in one query.
            m_DbLienPerIdLien = m_RefonteDataContext.Contact_Lien.Where(cl => idsLienList.Contains(cl.Id)).ToDictionary(cl => cl.Id);

            // Deferred until ToLookup below, which runs it once and groups role ids by link.
            var idsRolesList = m_RefonteDataContext.Contact_LienRole.Where(clr => idsLienList.Contains(clr.IdLien))
                                        .Select(clr => new { clr.IdLien, clr.IdRole });

            m_IdRolesPerIdLien = idsRolesList.ToLookup(clr => clr.IdLien, clr => clr.IdRole);

            // Rebuilt on each call, which keeps Add from failing on ids left over from an earlier
            // run.
            m_ContactPerIdContact = new Dictionary<int, EntiteReferenceLibelle>();
            var idsContactList = m_DbLienPerIdLien.Values.Select(cl => cl.IdContact).Distinct().ToList();
            var idsContactDeList = m_RefonteDataContext.Contact_LienContact.Where(clc => idsContactList.Contains(clc.IdContactDe)).Select(clc => clc.IdContactDe).ToList();
            idsContactList.AddRange(idsContactDeList.Distinct());
            var dbContactList = m_RefonteDataContext.Contact_Contact.Where(cc => idsContactList.Contains(cc.Id))
                                                .Select(cc => new { cc.Id, cc.IdCivilite, cc.Prenom, cc.Nom});
            foreach ( var contact in dbContactList)
            {
                var entiteReference = EntiteReference.NewForContact(contact.Id);
                // For Prenom "Anne" and Nom "Martin" the label is "Anne Martin". With an empty
                // Prenom it is just "Martin", with no leading space.
                var libelle = contact.Prenom.Length == 0 ? contact.Nom : contact.Prenom + ' ' + contact.Nom;
                m_ContactPerIdContact.Add(contact.Id, new EntiteReferenceLibelle(entiteReference,libelle));
            }


            // Only links that carry an address contribute, and each address id is queried once.
            var idsAdresseList = m_DbLienPerIdLien.Values.Where(cl => cl.IdAdresse.HasValue).Select(cl => cl.IdAdresse.Value).Distinct().ToList();
            var dbAdresseList =
                m_RefonteDataContext.MoyenDeLiaison_Adresse.Where(mdla => idsAdresseList.Contains(mdla.Id));
            m_DbAdressePerIdAdresse = dbAdresseList.ToDictionary(mdla => mdla.Id);

            // Ordering by IdLien and then Rang means each lookup group lists its telecoordonnées
            // in rank order.
            var dbTelecoordonneesList =
                from tc in m_RefonteDataContext.Contact_LienTelecoordonnee
                where idsLienList.Contains(tc.IdLien)
                orderby tc.IdLien, tc.Rang
                select new {tc.IdLien, tc.MoyenDeLiaison_Telecoordonnee};

            m_DbTelecoordonneesPerIdLien = dbTelecoordonneesList.ToLookup(tc => tc.IdLien, tc => tc.MoyenDeLiaison_Telecoordonnee);
        }
    }
}
