/*
 * Person-name form with the category fixed at 2. It holds the parts of a personal name (surname,
 * given name, initial, direct name, numbering parts, rejected term, entry element, rest of name),
 * type, form and language ids, and a qualifier list. IsValid accepts two shapes only: a
 * surname-based name or a direct name. The copy constructor copies each member and clones the
 * qualifiers one by one.
 */
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Matiere {
  [DataContract]
  public class MatiereFormePersonneData : FormeBaseData {
    public MatiereFormePersonneData(int? id, byte idSource)
      : base(id, idCategorie: 2, idSource: idSource) {
      // Ids start at 0 and strings at empty, so the Length calls in IsValid find no null on a new
      // instance.
      IdTypeNom = 0;
      IdFormeNom = 0;
      IdLangueFormeNom = 0;
      Patronyme = "";
      Prenom = "";
      TermeRejetee = "";
      InitialPrenom = "";
      NomDirect = "";
      NumerotationNomCompose = "";
      NumerotationNomDirect = "";
      ElementEntree = "";
      ResteDuNom = "";
      Numerotation = "";
      Qualificatifs = new List<FormeCommunQualificatif>();
    }

    public MatiereFormePersonneData(MatiereFormePersonneData data)
      : base(data) {
      IdTypeNom = data.IdTypeNom;
      IdFormeNom = data.IdFormeNom;
      Patronyme = data.Patronyme;
      Prenom = data.Prenom;
      TermeRejetee = data.TermeRejetee;
      InitialPrenom = data.InitialPrenom;
      NumerotationNomCompose = data.NumerotationNomCompose;
      NomDirect = data.NomDirect;
      NumerotationNomDirect = data.NumerotationNomDirect;
      ElementEntree = data.ElementEntree;
      ResteDuNom = data.ResteDuNom;
      Numerotation = data.Numerotation;
      Qualificatifs = new List<FormeCommunQualificatif>();
      foreach (var qualificatif in data.Qualificatifs) {
        Qualificatifs.Add(new FormeCommunQualificatif(qualificatif));
      }
      IdLangueFormeNom = data.IdLangueFormeNom;
    }

    #region Data propertories ServerOnly
    [DataMember] public byte IdTypeNom { get; set; }
    [DataMember] public byte IdFormeNom { get; set; }
    /// <summary>
    /// Not in PAE - ClientOnly
    /// </summary>
    [DataMember] public short IdLangueFormeNom { get; set; }
    [DataMember] public string Patronyme { get; set; }
    [DataMember] public string Prenom { get; set; }
    [DataMember] public string TermeRejetee { get; set; }
    [DataMember] public string InitialPrenom { get; set; }
    [DataMember] public string NumerotationNomCompose { get; set; }
    [DataMember] public string NomDirect { get; set; }
    [DataMember] public string NumerotationNomDirect { get; set; }
    [DataMember] public string ElementEntree { get; set; }
    [DataMember] public string ResteDuNom { get; set; }
    [DataMember] public string Numerotation { get; set; }
    /// <summary>
    /// Not in PAE - ClientOnly
    /// </summary>
    [DataMember] public List<FormeCommunQualificatif> Qualificatifs { get; private set; }
    #endregion Data propertories ServerOnly

    /// <summary>
    /// With a surname, NomDirect must be empty and exactly one of Prenom and InitialPrenom must be
    /// set (the ^). TermeRejetee is not checked in that case. Without a surname, NomDirect must be
    /// set and Prenom, TermeRejetee and InitialPrenom must all be empty. Lengths are not trimmed,
    /// so a single space counts as filled. Example: Patronyme "A", Prenom "B", InitialPrenom "B."
    /// gives false. Patronyme empty, NomDirect "C" and the rest empty gives true.
    /// </summary>
    public override bool IsValid() {
      if (Patronyme.Length > 0) {
        if (NomDirect.Length > 0) return false;
        return Prenom.Length > 0 ^ InitialPrenom.Length > 0;
      }
      return NomDirect.Length > 0 && Patronyme.Length + Prenom.Length + TermeRejetee.Length + InitialPrenom.Length == 0;
    }
  }
}
