/*
 * Subject form with the category fixed at 1. It adds an entry element, a rejected term, start and
 * end dates kept as strings, and a qualifier. The creating constructors start these strings empty,
 * and the copy constructor copies them while the base copy constructor clones the subdivisions. No
 * IsValid override, so the base version returning true applies.
 */
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Matiere {
  [DataContract]
  public class MatiereFormeNomCommunData : FormeBaseData {
    /// <summary>
    /// Category 1 is fixed for this form. The parameterless constructor uses Source.Welnolia as
    /// its source.
    /// </summary>
    public MatiereFormeNomCommunData()
      : base(id: null, idCategorie: 1, idSource: Source.Welnolia.GetId()) {
      ElementEntree = "";
      TermeRejete = "";
      DateDebut = "";
      DateFin = "";
      Qualificatif = "";
    }

    /// <summary>
    /// Id and source come from the caller. The category stays the same as in the parameterless
    /// constructor.
    /// </summary>
    public MatiereFormeNomCommunData(int? id, byte source)
      : base(id, idCategorie: 1, idSource: source) {
      ElementEntree = "";
      TermeRejete = "";
      DateDebut = "";
      DateFin = "";
      Qualificatif = "";
    }

    public MatiereFormeNomCommunData(MatiereFormeNomCommunData data)
      : base(data) {
      ElementEntree = data.ElementEntree;
      TermeRejete = data.TermeRejete;
      DateDebut = data.DateDebut;
      DateFin = data.DateFin;
      Qualificatif = data.Qualificatif;
    }

    [DataMember] public string ElementEntree { get; set; }
    [DataMember] public string TermeRejete { get; set; }
    [DataMember] public string DateDebut { get; set; }
    [DataMember] public string DateFin { get; set; }
    [DataMember] public string Qualificatif { get; set; }
  }
}
