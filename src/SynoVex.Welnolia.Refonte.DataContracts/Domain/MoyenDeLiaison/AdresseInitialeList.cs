/*
 * Address list with no owning entity, plus a set of address ids to exclude. The HashSet holds an
 * id added twice only once.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.MoyenDeLiaison {
  /// <summary>
  /// ClientOnly
  /// </summary>
  [DataContract]
  public class AdresseInitialeList : AdressePropreList {
    #region Constructors ClientOnly
    public AdresseInitialeList() : base(adressable: null) {
      IdAdresseExclureCollection = new HashSet<int>();
    }
    #endregion Constructors ClientOnly

    /// <summary>
    /// ClientOnly
    /// </summary>
    [DataMember] public ICollection<int> IdAdresseExclureCollection { get; set; }
  }
}
