/*
 * Defines a company name (Appellation) with dates and a list of labels (Libelle), each with a
 * nullable Id. The public constructors leave Id null, and ServerCreate sets it through a private
 * constructor.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Societe
{
    [DataContract]
    public class Appellation
    {
        public Appellation()
        {
            Id = null;
            FormeClassement = "";
            DateDebut = "";
            DateFin = "";
            LibelleList = new List<Libelle>();
        }

        [DataMember]
        public int? Id { get; private set; }

        [DataMember]
        public string FormeClassement { get; set; }

        [DataMember]
        public string DateDebut { get; set; }

        [DataMember]
        public string DateFin { get; set; }

        [DataMember]
        public IList<Libelle> LibelleList { get; set; }

        public static Appellation ServerCreate(int id)
        {
            return new Appellation(id);
        }

        /// <summary>
        /// Does not chain to the public constructor, so an Appellation from ServerCreate has null
        /// strings and a null LibelleList instead of empty ones.
        /// </summary>
        private Appellation(int id)
        {
            Id = id;
        }
    }

    [DataContract]
    public class Libelle
    {
        public Libelle()
        {
            Id = null;
        }

        [DataMember]
        public int? Id { get; private set; }

        [DataMember]
        public byte IdTypeLibelle { get; set; }

        [DataMember]
        public string FormeLongue { get; set; }

        [DataMember]
        public string FormeNormee { get; set; }

        /// <summary>
        /// Not nullable, so an unset value reads as 0.
        /// </summary>
        [DataMember]
        public int IdLocalitePays { get; set; }

        public static Libelle ServerCreate(int id)
        {
            return new Libelle(id);
        }

        private Libelle(int id)
        {
            Id = id;
        }
    }
}
