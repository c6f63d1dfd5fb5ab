/*
 * Describes one batch edit applied to a set of records. Each region pairs an Operation field with
 * the value it governs: availability, publication date, price including tax, distributor, and
 * accessibility with its embargo settings. Values are plain serialized properties with no
 * initializers, so a new instance has null ids and null references or nullable values.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts.Data;

namespace SynoVex.Welnolia.Refonte.DataContracts.Enregistrement
{
    [DataContract]
    public class ModificationGroupee
    {
        /// <summary>
        /// Ids of the records the batch targets. The collection is null until the caller sets it.
        /// </summary>
        [DataMember]
        public ICollection<int> IdsEnregistrement { get; set; }

        #region Disponibilité
        [DataMember]
        public Operation DispoChange { get; set; }

        /// <summary>
        /// Unlike the other values this byte is not nullable, so an unset instance carries 0 rather
        /// than null.
        /// </summary>
        [DataMember]
        public byte IdDisponibilite { get; set; }
        #endregion

        #region Date parution
        [DataMember]
        public Operation DateParutChange { get; set; }

        [DataMember]
        public DateTime? DateParution { get; set; }
        #endregion

        #region Prix
        [DataMember]
        public Operation PrixTTCChange { get; set; }

        [DataMember]
        public decimal? PrixTTC { get; set; }
        #endregion

        #region Distributeur
        [DataMember]
        public Operation DistributeurChange { get; set; }

        [DataMember]
        public EntiteReference Distributeur { get; set; }
        #endregion

        #region Accessibilité
        /// <summary>
        /// This one flag sits beside three values: the accessibility type and both embargo dates.
        /// The résumé embargo below has its own EmbargoResumeChange flag.
        /// </summary>
        [DataMember]
        public Operation AccessChange { get; set; }
        
        [DataMember]
        public byte? IdTypeAccessibiliteChange { get; set; }

        [DataMember]
        public DateTime? DateEmbargo { get; set; }

        [DataMember]
        public DateTime? DateLeveeEmbargoDiffusion { get; set; }

        [DataMember]
        public Operation EmbargoResumeChange { get; set; }

        [DataMember]
        public bool? EmbargoResume { get; set; }
        #endregion
    }
}
