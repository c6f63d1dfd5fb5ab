/*
 * Data contract for one contact, sent with the contact's links to other contacts and its links to
 * contactable entities. The constructor builds the base entity reference from the contact entity
 * type and the given id, and copies that id into IdContact. It also creates both link lists empty,
 * so callers can add to them directly. The nested types are plain data holders that the caller
 * fills.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Domain.MoyenDeLiaison;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.Constants.MoyenDeLiaison;
using SynoVex.Welnolia.Refonte.Constants.Systeme;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Contact
{
    [DataContract]
    public class ContactData : CommonData
    {
        [DataMember]
        public int IdContact { get; private set; }
        [DataMember]
        public byte IdCivilite { set; get; }
        [DataMember]
        public string Prenom { set; get; }
        [DataMember]
        public string Nom { set; get; }
        [DataMember]
        public string Commentaire { get; set; }

        [DataMember]
        public IList<LienContact> LiensContact { get; private set; }

        [DataMember]
        public IList<Lien> Liens { get; private set; }

        public ContactData(int idContact, string libelle) : base(new EntiteReference(Constants.Global.TypeEntite.IdContact, idContact), libelle)
        {
            IdContact = idContact;
            LiensContact = new List<LienContact>();
            Liens = new List<Lien>();
        }

        [DataContract]
        public class LienContact
        {
            [DataMember]
            public EntiteReferenceLibelle ContactLie { get; set; }
            [DataMember]
            public short IdTypeLienContact { get; set; }
            [DataMember]
            public bool IsReverse { get; set; }
        }

        [DataContract]
        public class Lien
        {
            [DataMember]
            public int IdLien { get; private set; }
            [DataMember]
            public string Societe { get; set; }
            [DataMember]
            public EntiteReferenceLibelle Contactable { get; set; }
            [DataMember]
            public string Fonction { get; set; }
            [DataMember]
            public string Roles { get; set; }
            [DataMember]
            public string Statut { get; set; }
            [DataMember]
            public DateTime? ActifDebut { get; set; }
            [DataMember]
            public DateTime? ActifFin { get; set; }
            [DataMember]
            public DateTime? AbsentDebut { get; set; }
            [DataMember]
            public DateTime? AbsentFin { get; set; }
            [DataMember]
            public string Commentaire { get; set; }
            [DataMember]
            public Adresse Adresse { get; set; }

            /// <summary>
            /// IdLien has a private setter, so this constructor argument is the only way code
            /// outside deserialization sets it.
            /// </summary>
            public Lien(int idLien)
            {
                IdLien = idLien;
            }
        }
    }
}
