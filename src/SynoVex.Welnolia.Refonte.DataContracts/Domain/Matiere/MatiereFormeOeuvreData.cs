/*
 * Holds a form record whose category is fixed at 6, as a serializable data contract. It extends
 * the base form with name parts, a title, title parts, title qualifiers and a list of qualifier
 * objects. Both building constructors start every string empty and both lists non-null. The copy
 * constructor gives the new object its own lists.
 */
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Matiere {
  [DataContract]
  public class MatiereFormeOeuvreData : FormeBaseData {
    /// <summary>
    /// Category 6 is fixed for this form. Both lists start empty, so the copy constructor can
    /// iterate them.
    /// </summary>
    public MatiereFormeOeuvreData()
      : base(id: null, idCategorie: 6, idSource: Source.Welnolia.GetId()) {
      NomDirect = "";
      Numerotation = "";
      Patronyme = "";
      Prenom = "";
      TermeRejete = "";
      Titre = "";
      Qualificatifs = new List<FormeCommunQualificatif>();
      QualificatifTitre = "";
      QualificatifTitreDate = "";
      PartiesTitre = new List<string>();
    }

    /// <summary>
    /// The caller supplies the identifier, which may be null, and the source byte; the category
    /// stays 6, and the other defaults match the parameterless constructor.
    /// </summary>
    public MatiereFormeOeuvreData(int? id, byte source)
      : base(id, idCategorie: 6, idSource: source) {
      NomDirect = "";
      Numerotation = "";
      Patronyme = "";
      Prenom = "";
      TermeRejete = "";
      Titre = "";
      Qualificatifs = new List<FormeCommunQualificatif>();
      QualificatifTitre = "";
      QualificatifTitreDate = "";
      PartiesTitre = new List<string>();
    }

    /// <summary>
    /// Both of the source's lists must be non-null, since a foreach over a null Qualificatifs or
    /// PartiesTitre throws NullReferenceException.
    /// </summary>
    public MatiereFormeOeuvreData(MatiereFormeOeuvreData data)
      : base(data) {
      NomDirect = data.NomDirect;
      Numerotation = data.Numerotation;
      Patronyme = data.Patronyme;
      Prenom = data.Prenom;
      TermeRejete = data.TermeRejete;
      Titre = data.Titre;
      // Qualifiers are cloned one by one, and the title parts are copied into a new list, so
      // editing the copy leaves the source unchanged.
      Qualificatifs = new List<FormeCommunQualificatif>();
      foreach (var qualificatif in data.Qualificatifs) {
        Qualificatifs.Add(new FormeCommunQualificatif(qualificatif));
      }
      QualificatifTitre = data.QualificatifTitre;
      QualificatifTitreDate = data.QualificatifTitreDate;
      PartiesTitre = new List<string>();
      // Title parts are strings, so copying their references still keeps the two lists
      // independent.
      foreach (var partieTitre in data.PartiesTitre) {
        PartiesTitre.Add(partieTitre);
      }
    }

    [DataMember] public string NomDirect { get; set; }
    [DataMember] public string Numerotation { get; set; }
    [DataMember] public string Patronyme { get; set; }
    [DataMember] public string Prenom { get; set; }
    [DataMember] public string TermeRejete { get; set; }
    [DataMember] public IList<FormeCommunQualificatif> Qualificatifs { get; set; }
    [DataMember] public string Titre { get; set; }
    [DataMember] public IList<string> PartiesTitre { get; set; }
    [DataMember] public string QualificatifTitre { get; set; }
    [DataMember] public string QualificatifTitreDate { get; set; }
  }
}
