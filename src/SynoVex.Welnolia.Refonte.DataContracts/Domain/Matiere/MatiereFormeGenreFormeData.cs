/*
 * Subject form that adds an entry element, a rejected term, start and end dates kept as plain
 * strings, and a qualifier to the base form fields. Both creating constructors set these strings
 * to empty. The copy constructor copies them and leaves the cloning of subdivisions to the base
 * copy constructor. IsValid is not overridden, so the base always-true check applies.
 */
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.Constants.Global;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Matiere {
  [DataContract]
  public class MatiereFormeGenreFormeData : FormeBaseData {
    /// <summary>
    /// Category 8 is fixed for this form. The parameterless constructor uses Source.Welnolia as
    /// its source.
    /// </summary>
    public MatiereFormeGenreFormeData()
      : base(id: null, idCategorie: 8, idSource: Source.Welnolia.GetId()) {
      ElementEntree = "";
      TermeRejete = "";
      DateDebut = "";
      DateFin = "";
      Qualificatif = "";
    }

    /// <summary>
    /// Takes id and source from the caller, unlike the parameterless constructor, which fixes the
    /// source. The five strings still start empty.
    /// </summary>
    public MatiereFormeGenreFormeData(int? id, byte source)
      : base(id, idCategorie: 8, idSource: source) {
      ElementEntree = "";
      TermeRejete = "";
      DateDebut = "";
      DateFin = "";
      Qualificatif = "";
    }

    public MatiereFormeGenreFormeData(MatiereFormeGenreFormeData data)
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
