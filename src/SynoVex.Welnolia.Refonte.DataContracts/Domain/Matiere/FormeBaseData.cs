/*
 * Base for the serializable subject-form records. It holds an optional id, a category, a source,
 * two text fields and a list of subdivisions. Subclasses fix the category and override IsValid to
 * add their own rules. The copy constructor clones each subdivision, so edits to the copy's list
 * don't reach the source's list.
 */
using SynoVex.Welnolia.Refonte.Constants.Global;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Matiere {
  [DataContract]
  public class FormeBaseData {
    [DataMember] public IList<SubdivisionData> Subdivisions;

    /// <summary>
    /// A null id marks a form with no id. The text fields start empty rather than null, and the
    /// subdivision list starts empty.
    /// </summary>
    public FormeBaseData(int? id, byte idCategorie, byte idSource) {
      Id = id;
      IdCategorie = idCategorie;
      IdSource = idSource;
      LibelleTete = "";
      FormeAuLong = "";
      Subdivisions = new List<SubdivisionData>();
    }

    public FormeBaseData(FormeBaseData data) {
      Id = data.Id;
      IdCategorie = data.IdCategorie;
      IdSource = data.IdSource;
      LibelleTete = data.LibelleTete;
      FormeAuLong = data.FormeAuLong;
      Subdivisions = new List<SubdivisionData>();
      // Each entry is rebuilt with SubdivisionData's copy constructor, so the two lists share no
      // instance.
      foreach (var subdivision in data.Subdivisions) {
        Subdivisions.Add(new SubdivisionData(subdivision));
      }
    }

    #region Data propertories
    [DataMember] public int? Id { get; set; }
    [DataMember] public byte IdCategorie { get; set; }
    [DataMember] public byte IdSource { get; set; }

    [DataMember] public string LibelleTete { get; set; }
    [DataMember] public string FormeAuLong { get; set; }
    #endregion Data propertories

    public virtual bool IsValid() {
      return true;
    }
  }
}
