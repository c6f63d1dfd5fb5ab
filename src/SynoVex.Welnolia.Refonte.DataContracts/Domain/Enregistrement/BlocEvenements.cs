/*
 * Data contracts for the events block of a record. BlocEvenements pairs a record id with a list of
 * Evenement. Each Evenement carries a type, a timestamp and links to other records, and each link
 * has its own timestamp. The block keeps the list reference it is given, so the caller and the
 * block share one list.
 */
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement
{
    [DataContract]
    public class BlocEvenements : DomainBase
    {
        [DataMember]
        public int IdEnregistrement { get; private set; }

        [DataMember]
        public IList<Evenement> EvenementList { get; private set; }

        public static BlocEvenements ServerCreate(int idEnregistrement, IList<Evenement> evenementList)
        {
            return new BlocEvenements(idEnregistrement, evenementList);
        }

        private BlocEvenements(int idEnregistrement, IList<Evenement> evenementList)
        {
            IdEnregistrement = idEnregistrement;
            EvenementList = evenementList;
        }
    }

    [DataContract]
    public class Evenement
    {
        /// <summary>
        /// Public constructor for a new event: Id stays null and the link list starts empty, so
        /// links can be added right away.
        /// </summary>
        public Evenement()
        {
            LienEnregistrementList = new List<LienEnregistrement>();
        }

        [DataMember]
        public int? Id { get; private set; }

        [DataMember]
        public TypeEvenement TypeEvenement { get; set; }

        [DataMember]
        public DateTime Quand { get; set; }

        [DataMember]
        public IList<LienEnregistrement> LienEnregistrementList { get; private set; }

        /// <summary>
        /// Rebuilds a stored event from inside this assembly. It takes the given link list rather
        /// than creating one, so a null argument leaves LienEnregistrementList null.
        /// </summary>
        internal Evenement(int id, IList<LienEnregistrement> lienEnregistrementList)
        {
            Id = id;
            LienEnregistrementList = lienEnregistrementList;
        }

        [DataContract]
        public class LienEnregistrement
        {
            [DataMember]
            public int IdEnregistrement { get; set; }

            [DataMember]
            public DateTime Quand { get; set; }
        }
    }
}
