/*
 * Models one appellation of a series: its type, main title, variant titles, and start and end
 * dates kept as strings. The public constructor builds one with a null Id, while ServerCreate
 * builds one with a known Id.
 */
namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Serie {
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [DataContract]
    public class Appellation {
        #region Membres

        [DataMember]
        public Int32? Id { get; private set; }
        [DataMember]
        public byte IdTypeAppellation { get; set; }
        [DataMember]
        public TitreDetails Titre { get; set; }
        [DataMember]
        public IList<TitreDetails.SingleTitre> Variantes { get; set; }
        [DataMember]
        public String DateDebut { get; set; }
        [DataMember]
        public String DateFin { get; set; }

        #endregion Membres
        #region Constructeur

        /// <summary>
        /// Id stays null here, and only the private overload sets it. The dates default to empty
        /// strings rather than null, and Variantes defaults to an empty list.
        /// </summary>
        public Appellation(byte idTypeAppellation) {
            Id = null;
            IdTypeAppellation = idTypeAppellation;
            Titre = null;
            Variantes = new List<TitreDetails.SingleTitre>();
            DateDebut = "";
            DateFin = "";
        }

        #endregion

        #region Methodes

        public static Appellation ServerCreate(Int32 id, byte idTypeAppellation) {
            return new Appellation(id, idTypeAppellation);
        }

        /// <summary>
        /// Runs the public constructor first for the defaults and then sets Id. A server-built
        /// appellation therefore has the same empty Variantes and empty dates as one built with the
        /// public constructor.
        /// </summary>
        private Appellation(Int32 id, byte idTypeAppellation)
            : this(idTypeAppellation) {
            this.Id = id;
        }

        #endregion
    }
}
