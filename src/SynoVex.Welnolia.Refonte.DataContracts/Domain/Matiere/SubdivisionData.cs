/*
 * Category id and label for one entry of a form's subdivision list. The copy constructor copies
 * both fields into a new instance, and CopyTo copies them into an existing one.
 */
using SynoVex.Welnolia.Refonte.Constants.Global;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Matiere {
  [DataContract]
  public class SubdivisionData {
    public SubdivisionData() {
      IdCategorie = 0;
      Libelle = "";
    }

    public SubdivisionData(SubdivisionData data) {
      IdCategorie = data.IdCategorie;
      Libelle = data.Libelle;
    }

    [DataMember] public byte IdCategorie { get; set; }
    [DataMember] public string Libelle { get; set; }

    public void CopyTo(SubdivisionData dst) {
      dst.IdCategorie = IdCategorie;
      dst.Libelle = Libelle;
    }
  }
}
