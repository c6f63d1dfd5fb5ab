/*
 * Describes one accompanying material of a series by its free-text Description.
 */
namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Serie {
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class MaterielData  {
        [DataMember]
        public String Description { get; set; }
    }
}
