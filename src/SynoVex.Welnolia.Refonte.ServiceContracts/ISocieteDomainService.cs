/*
 * Declares the WCF editing operations on companies, mostly as Get/Update pairs. Each Get returns a
 * whole object, such as the own address list, an inherited address, contact links, C14e/C15n links
 * or the sales department, and the matching Update takes that same type back. Own lists are
 * fetched by an EntiteReference and inherited items by int ids. A bulk assignment and three
 * Velralor creations close the contract, and each creation returns a collection of
 * EntiteReference.
 */
using System.Collections.Generic;
using System.ServiceModel;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Commercialisation;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Contact;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.MoyenDeLiaison;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Societe;

namespace SynoVex.Welnolia.Refonte.ServiceContracts
{
    /// <summary>Editing companies: own and inherited addresses, contact links, marketing links, Velralor creations.</summary>
    [ServiceContract]
    public interface ISocieteDomainService
    {
        /// <summary>
        /// UpdateAdressePropreList takes this same list type, so a read, edit and write round trip
        /// passes one object.
        /// </summary>
        [OperationContract]
        AdressePropreList GetAdressePropreList(EntiteReference entiteReference);

        [OperationContract]
        void UpdateAdressePropreList(AdressePropreList adressePropreList);

        /// <summary>
        /// The inherited address is fetched by a plain int address id, unlike the own list above,
        /// which takes an EntiteReference.
        /// </summary>
        [OperationContract]
        AdresseHeritage GetAdresseHeritage(int idAdresse);

        [OperationContract]
        void UpdateAdresseHeritage(AdresseHeritage adresseHeritage);

        [OperationContract]
        LienPropreList GetLienContactPropreList(EntiteReference contactable);

        [OperationContract]
        void UpdateLienContactPropreList(LienPropreList lienPropreList);

        /// <summary>
        /// Needs both the contact id and the link id to find one inherited link.
        /// </summary>
        [OperationContract]
        LienHeritage GetLienContactHeritage(int idContact, int idLien);

        [OperationContract]
        void UpdateLienContactHeritage(LienHeritage lienHeritage);

        [OperationContract]
        C14eLienPropreList GetC14eLienPropreList(EntiteReference commercialisable);

        [OperationContract]
        void UpdateC14eLienPropreList(C14eLienPropreList c14eLienPropreList);

        /// <summary>
        /// Pairs an EntiteReference with the int link id, whereas GetLienContactHeritage takes two
        /// ints.
        /// </summary>
        [OperationContract]
        C15nLienHeritage GetC15nLienHeritage(EntiteReference commercialisable, int idLien);

        [OperationContract]
        void UpdateC15nLienHeritage(C15nLienHeritage c15nLienHeritage);

        /// <summary>
        /// Keyed by the acteur juridique id rather than by an EntiteReference.
        /// </summary>
        [OperationContract]
        C15nDepartementCommercial GetC15nDepartementCommercial(int idActeurJuridique);

        [OperationContract]
        void UpdateC15nDepartementCommercial(C15nDepartementCommercial c15nDepartementCommercial);

        /// <summary>Sets the user following (suivi par) each brand.</summary>
        [OperationContract]
        void BulkAssignSuiviPar(List<int> idsMarque, int? idUtilisateurSuiviPar);

        /// <summary>Creates a brand for Velralor; returns the entities created.</summary>
        [OperationContract]
        ICollection<EntiteReference> CreateVelralorMarque(VelralorCreationMarque creation);

        /// <summary>
        /// Like CreateVelralorMarque, it returns the references of the entities it created.
        /// </summary>
        [OperationContract]
        ICollection<EntiteReference> CreateVelralorSociete(VelralorCreationSociete creation);

        [OperationContract]
        ICollection<EntiteReference> CreateVelralorParticulier(VelralorCreationParticulier creation);
    }
}
