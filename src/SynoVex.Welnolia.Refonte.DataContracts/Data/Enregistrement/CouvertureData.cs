/*
 * Serializable record of one cover image: its numeric id, the supplying Fournisseur and when it
 * was sent.
 */
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using System;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement
{
    [DataContract]
    public class CouvertureData
    {
        [DataMember]
        public int Id;

        [DataMember]
        public Fournisseur Fournisseur;

        [DataMember]
        public DateTime QuandEnvoi;        
    }
}
