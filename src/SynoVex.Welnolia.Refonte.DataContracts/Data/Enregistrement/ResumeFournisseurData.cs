/*
 * Serializable pair of a summary text and the supplier that provided it, typed as Fournisseur.
 */
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement
{
    [DataContract]
    public class ResumeFournisseurData
    {
        [DataMember]
        public string Resume { get; set; }

        [DataMember]
        public Fournisseur IdFournisseur { get; set; }
    }
}
