/*
 * List of addresses owned by one entity reference. The constructor is internal, and when no list
 * is passed it creates an empty one, so AdresseList is not null right after construction.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.MoyenDeLiaison {
  [DataContract]
  public class AdressePropreList : DomainBase {
    [DataMember] public EntiteReference Adressable { get; private set; }
    [DataMember] public IList<Adresse> AdresseList { get; private set; }

    internal AdressePropreList(EntiteReference adressable, IList<Adresse> adresseList = null) {
      Adressable = adressable;
      AdresseList = adresseList ?? new List<Adresse>();
    }
  }
}
