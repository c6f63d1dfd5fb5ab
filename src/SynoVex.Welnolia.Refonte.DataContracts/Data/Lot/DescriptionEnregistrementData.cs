/*
 * Pairs one record list entry with the optional id of the user following it; a null id means no
 * follower is set.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using System;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Lot
{
    [DataContract]
    public class DescriptionEnregistrementData
    {
        [DataMember]
        public EnregistrementListData Enregistrement { get; set; }
        [DataMember]
        public Int32? IdUtilisateurSuiviPar { get; set; }
    }
}
