/*
 * Inheritance settings for one address: a consolidation flag and two collections of entity
 * references, one to include and one to exclude. The id has a private setter and is given through
 * ServerCreate. Nothing here creates the collections.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.MoyenDeLiaison {
  [DataContract]
  public class AdresseHeritage {
    [DataMember] public int IdAdresse { get; private set; }

    [DataMember] public bool Consolider { get; set; }

    [DataMember] public ICollection<EntiteReference> Inclure { get; set; }

    [DataMember] public ICollection<EntiteReference> Exclure { get; set; }

    #region Constructors ServerOnly
    public static AdresseHeritage ServerCreate(int idAdresse) { return new AdresseHeritage(idAdresse); }

    private AdresseHeritage(int idAdresse) {
      IdAdresse = idAdresse;
    }
    #endregion Constructors ServerOnly
  }
}
