/*
 * Chronological subject form with the category fixed at 5. It adds an entry element, a start date
 * and an end date kept as strings with a boolean flag for each, and a qualifier. The parameterless
 * constructor takes the Welnolia source from GetId, the second constructor takes id and source
 * from the caller, and the copy constructor copies every added member and lets the base clone the
 * subdivisions.
 */
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Matiere {
  [DataContract]
  public class MatiereFormeChronologiqueData : FormeBaseData {
    public MatiereFormeChronologiqueData()
      : base(id: null, idCategorie: 5, idSource: Source.Welnolia.GetId()) {
      // DateDebutAvJC and DateFinAvJC are not assigned in either creating constructor, so they
      // start false.
      ElementEntree = "";
      DateDebut = "";
      DateFin = "";
      Qualificatif = "";
    }

    public MatiereFormeChronologiqueData(int? id, byte source)
      : base(id, idCategorie: 5, idSource: source) {
      ElementEntree = "";
      DateDebut = "";
      DateFin = "";
      Qualificatif = "";
    }

    public MatiereFormeChronologiqueData(MatiereFormeChronologiqueData data)
      : base(data) {
      ElementEntree = data.ElementEntree;
      DateDebut = data.DateDebut;
      DateDebutAvJC = data.DateDebutAvJC;
      DateFin = data.DateFin;
      DateFinAvJC = data.DateFinAvJC;
      Qualificatif = data.Qualificatif;
    }

    [DataMember] public string ElementEntree { get; set; }
    [DataMember] public string DateDebut { get; set; }
    [DataMember] public bool DateDebutAvJC { get; set; }
    [DataMember] public string DateFin { get; set; }
    [DataMember] public bool DateFinAvJC { get; set; }
    [DataMember] public string Qualificatif { get; set; }
  }
}
