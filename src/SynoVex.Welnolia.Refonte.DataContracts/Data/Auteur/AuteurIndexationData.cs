/*
 * Adds two lists to DomainBase: theme ids and LienDewey links. Neither list is initialized, so
 * both stay null until assigned.
 */
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Auteur
{
    [DataContract]
    public class AuteurIndexationData : DomainBase
    {
        [DataMember]
        public IList<int> IdTheme { get; set; }

        [DataMember]
        public IList<LienDewey> Dewey { get; set; }
    }
}
