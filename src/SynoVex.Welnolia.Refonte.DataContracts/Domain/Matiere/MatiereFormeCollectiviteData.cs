/*
 * Collective-entity form with the category fixed at 3. It holds a territory and an ordered list of
 * names, each with an article, a label, a visibility flag, an article-keeping flag and qualifiers.
 * A new form starts with four blank names. IsValid walks the names in order: filled names must
 * come before any blank one, each filled name needs a label, and at least one filled name must be
 * visible.
 */
using SynoVex.Welnolia.Refonte.Constants.Global;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Matiere {
  [DataContract]
  public class MatiereFormeCollectiviteData : FormeBaseData {
    public MatiereFormeCollectiviteData(int? id, byte idSource)
      : base(id, idCategorie: 3, idSource: idSource) {
      Territoire = "";
      Noms = new List<Nom>();
      Noms.Add(new Nom());
      Noms.Add(new Nom());
      Noms.Add(new Nom());
      Noms.Add(new Nom());
    }

    public MatiereFormeCollectiviteData(MatiereFormeCollectiviteData data)
      : base(data) {
      Territoire = data.Territoire;
      Noms = new List<Nom>();
      foreach (var nom in data.Noms) {
        Noms.Add(new Nom(nom));
      }
    }

    [DataMember] public string Territoire { get; set; }
    [DataMember] public IList<Nom> Noms { get; private set; }

    /// <summary>
    /// Example: [filled visible, blank, filled] gives false because the third name follows a gap.
    /// [filled hidden, blank, blank, blank] gives false because no visible name was seen. [filled
    /// visible, blank, blank, blank] gives true.
    /// </summary>
    public override bool IsValid() {
      var hasNom = false;
      var isInterrupted = false;
      foreach (var nom in Noms) {
        if (nom.IsEmpty()) {
          isInterrupted = true;
        } else if (!nom.IsValid() || isInterrupted) {
          return false;
        } else if (nom.Visible) {
          hasNom = true;
        }
      }
      return hasNom;
    }

    [DataContract]
    public class Nom {
      public Nom() {
        Visible = true;
        Article = "";
        Libelle = "";
        MaintienArticle = true;
        Qualificatifs = new List<FormeCommunQualificatif>();
      }

      public Nom(Nom data) {
        Visible = data.Visible;
        Article = data.Article;
        Libelle = data.Libelle;
        MaintienArticle = data.MaintienArticle;
        Qualificatifs = new List<FormeCommunQualificatif>();
        foreach (var qualificatif in data.Qualificatifs) {
          Qualificatifs.Add(new FormeCommunQualificatif(qualificatif));
        }
      }

      #region Data propertories
      [DataMember] public bool Visible { get; set; }
      [DataMember] public string Article { get; set; }
      [DataMember] public string Libelle { get; set; }
      [DataMember] public bool MaintienArticle { get; set; }
      [DataMember] public IList<FormeCommunQualificatif> Qualificatifs { get; private set; }
      #endregion Data propertories

      public bool IsValid() {
        return Libelle.Trim().Length > 0;
      }
      /// <summary>
      /// Only the article, the label and the qualifier count decide blankness. Visible and
      /// MaintienArticle are ignored, so a new Nom counts as blank.
      /// </summary>
      public bool IsEmpty() {
        return Article.Trim().Length == 0 && Libelle.Trim().Length == 0 && Qualificatifs.Count == 0;
      }
    }
  }
}
