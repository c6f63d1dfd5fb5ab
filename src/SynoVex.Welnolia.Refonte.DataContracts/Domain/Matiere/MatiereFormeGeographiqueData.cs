/*
 * Holds a form record whose category is fixed at 4, as a serializable data contract. It adds an
 * entry element, a rejected term, two locations and a designation to the base form fields. An
 * instance is built with default values, built from a given identifier and source, or copied from
 * another instance.
 */
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Matiere {
  [DataContract]
  public class MatiereFormeGeographiqueData : FormeBaseData {
    /// <summary>
    /// Category 4 is fixed for this form. All strings start empty.
    /// </summary>
    public MatiereFormeGeographiqueData()
      : base(id: null, idCategorie: 4, idSource: Source.Welnolia.GetId()) {
      ElementEntree = "";
      TermeRejete = "";
      Localisation1 = "";
      Localisation2 = "";
      Designation = "";
    }

    /// <summary>
    /// The caller supplies the identifier, which may be null, and the source byte, while the
    /// category stays 4; the strings are set to empty rather than left null.
    /// </summary>
    public MatiereFormeGeographiqueData(int? id, byte source)
      : base(id, idCategorie: 4, idSource: source) {
      ElementEntree = "";
      TermeRejete = "";
      Localisation1 = "";
      Localisation2 = "";
      Designation = "";
    }

    /// <summary>
    /// The copy keeps the source's identifier and category through the base copy.
    /// </summary>
    public MatiereFormeGeographiqueData(MatiereFormeGeographiqueData data)
      : base(data) {
      ElementEntree = data.ElementEntree;
      TermeRejete = data.TermeRejete;
      Localisation1 = data.Localisation1;
      Localisation2 = data.Localisation2;
      Designation = data.Designation;
    }

    [DataMember] public string ElementEntree { get; set; }
    [DataMember] public string TermeRejete { get; set; }
    [DataMember] public string Localisation1 { get; set; }
    [DataMember] public string Localisation2 { get; set; }
    [DataMember] public string Designation { get; set; }
  }
}
