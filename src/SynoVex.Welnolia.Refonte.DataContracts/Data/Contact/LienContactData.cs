/*
 * Groups contact links into three serialized lists. The first holds links directly. The other two
 * hold pairs that map an entity reference and label to the links attached through it. The
 * parameterless constructor creates all three lists empty, and HasContacts reports whether any
 * list has an entry.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Domain.MoyenDeLiaison;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Contact
{
    [DataContract]
    public class LienContactData
    {
        [DataMember]
        public IList<LienContact> LienContactPropreList { get; set; }

        [DataMember]
        public IList<KeyValuePair<EntiteReferenceLibelle, IList<LienContact>>> LienContactHeriteList { get; set; }
        
        [DataMember]
        public IList<KeyValuePair<EntiteReferenceLibelle, IList<LienContact>>> LienContactConsolideList { get; set; }

        /// <summary>
        /// All three lists must be non-null. The constructor creates all three lists.
        /// </summary>
        public bool HasContacts
        {
            get
            {
                // The sum counts pairs, not the links inside them. With Propre empty, one Herite
                // pair whose inner list is empty, and Consolide empty, the sum is 0 + 1 + 0 = 1,
                // so the result is true. It throws NullReferenceException if a public setter or
                // deserialized data left a list null.
                return
                    LienContactPropreList.Count + LienContactHeriteList.Count + LienContactConsolideList.Count > 0;
            }
        }

        public LienContactData()
        {
            LienContactPropreList = new List<LienContact>();
            LienContactHeriteList = new List<KeyValuePair<EntiteReferenceLibelle, IList<LienContact>>>();
            LienContactConsolideList = new List<KeyValuePair<EntiteReferenceLibelle, IList<LienContact>>>();
        }

        [DataContract]
        public class LienContact
        {
            [DataMember]
            public EntiteReferenceLibelle Contact { get; set; }

            [DataMember]
            public byte IdCivilite { get; set; }

            [DataMember]
            public int IdLien { get; set; }

            /// <summary>
            /// Like IdRoleCollection, this list is not created anywhere in this class, so it is
            /// null until assigned.
            /// </summary>
            [DataMember]
            public IList<KeyValuePair<short, EntiteReferenceLibelle>> ContactLieList { get; set; }

            [DataMember]
            public short IdFonction { get; set; }

            [DataMember]
            public ICollection<short> IdRoleCollection { get; set; }

            [DataMember]
            public byte IdStatut { get; set; }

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

            [DataMember]
            public string Prenom { get; set; }

            [DataMember]
            public string Nom { get; set; }
        }
    }
}
