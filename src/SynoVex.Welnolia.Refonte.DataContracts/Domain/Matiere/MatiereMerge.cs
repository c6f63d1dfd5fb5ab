/*
 * Carries a request to merge two subjects, named by this and other ids that have private setters
 * and are given through ServerCreate. Boolean members record whether each side has a record and
 * whether to merge fully or move the record toward this or the other side. The underscored members
 * hold whether merging is possible and byte codes for warnings and errors. The server stamps the
 * other subject's version, update time and updating user through ServerSetOtherGestion.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Matiere {
  [DataContract]
  public class MatiereMerge : DomainBase {
    [DataMember] public int ThisIdMatiere { get; private set; }
    [DataMember] public int OtherIdMatiere { get; private set; }

    [DataMember] public bool _CanMerge { get; set; }
    [DataMember] public IList<byte> _MergeWarnings { get; set; }
    [DataMember] public IList<byte> _MergeErrors { get; set; }

    [DataMember] public bool ThisHasEnregistrement { get; set; }
    [DataMember] public bool OtherHasEnregistrement { get; set; }
    [DataMember] public bool MergeCompletelyToThis { get; set; }
    [DataMember] public bool MergeCompletelyToOther { get; set; }
    [DataMember] public bool MoveEnregistrementToThis { get; set; }
    [DataMember] public bool MoveEnregistrementToOther { get; set; }

    [DataMember] public int OtherVersion { get; private set; }
    [DataMember] public DateTime OtherQuandMiseAJour { get; private set; }
    [DataMember] public int OtherIdUtilisateurMiseAJour { get; private set; }

    #region Methods ServerOnly
    /// <summary>
    /// These three members have private setters, and this is the only method here that sets them.
    /// </summary>
    public void ServerSetOtherGestion(int version, DateTime quandMiseAJour, int idUtilisateurMiseAJour) {
      OtherVersion = version;
      OtherQuandMiseAJour = quandMiseAJour;
      OtherIdUtilisateurMiseAJour = idUtilisateurMiseAJour;
    }
    #endregion Methods ServerOnly

    /// <summary>
    /// Leaves both lists null rather than empty before an update is sent.
    /// </summary>
    public override void PrepareForUpdate() {
      _MergeWarnings = null;
      _MergeErrors = null;
    }
    #region Constructors ServerOnly
    public static MatiereMerge ServerCreate(int thisIdMatiere, int otherIdMatiere) { return new MatiereMerge(thisIdMatiere, otherIdMatiere); }

    private MatiereMerge(int thisIdMatiere, int otherIdMatiere) {
      ThisIdMatiere = thisIdMatiere;
      OtherIdMatiere = otherIdMatiere;
    }
    #endregion Constructors ServerOnly
  }
}
