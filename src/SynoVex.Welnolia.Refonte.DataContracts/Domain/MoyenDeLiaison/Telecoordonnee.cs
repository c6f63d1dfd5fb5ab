/*
 * Contact entry with type and service ids, a value, a prefix, validity dates, an update stamp, and
 * the flags _FromAdresse and _EstLié. A new entry gets the telephone type id, empty text, service
 * 0 and _EstLié false. CreateCopy copies each member onto a fresh instance, and ServerCreate gives
 * an entry its id.
 */
using System;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.MoyenDeLiaison {
  [DataContract]
  public class Telecoordonnee {
    public Telecoordonnee() {
      IdTelecoordonnee = default(int?);
      IdTypeTelecoordonnee = Constants.MoyenDeLiaison.TypeTelecoordonnee.IdTelephone;
      Valeur = "";
      Indicatif = "";
      IdTypeService = 0;
      _EstLié = false;
    }

    /// <summary>
    /// IdTelecoordonnee has a private setter, so this initializer inside the class is what lets the
    /// copy keep the source id.
    /// </summary>
    public static Telecoordonnee CreateCopy(Telecoordonnee src) {
      return new Telecoordonnee() {
        IdTelecoordonnee = src.IdTelecoordonnee,
        _FromAdresse = src._FromAdresse,
        IdTypeTelecoordonnee = src.IdTypeTelecoordonnee,
        Valeur = src.Valeur,
        Indicatif = src.Indicatif,
        IdTypeService = src.IdTypeService,
        DateValiditeDebut = src.DateValiditeDebut,
        DateValiditeFin = src.DateValiditeFin,
        _QuandMiseAJour = src._QuandMiseAJour,
        _IdUtilisateurMiseAJour = src._IdUtilisateurMiseAJour,
        _EstLié = src._EstLié,
      };
    }

    #region Data propertories
    [DataMember] public int? IdTelecoordonnee { get; private set; }

    [DataMember] public bool _FromAdresse { get; set; }

    [DataMember] public short IdTypeTelecoordonnee { get; set; }
    [DataMember] public string Valeur { get; set; }
    [DataMember] public string Indicatif { get; set; }
    [DataMember] public short IdTypeService { get; set; }

    [DataMember] public DateTime? DateValiditeDebut { get; set; }
    [DataMember] public DateTime? DateValiditeFin { get; set; }

    [DataMember] public DateTime _QuandMiseAJour { get; set; }
    [DataMember] public int _IdUtilisateurMiseAJour { get; set; }

    [DataMember] public bool _EstLié { get; set; }
    #endregion Data propertories

    #region Constructors ServerOnly
    public static Telecoordonnee ServerCreate(int idTelecoordonnee) { return new Telecoordonnee(idTelecoordonnee); }

    /// <summary>
    /// Sets only the id. Valeur and Indicatif stay null and the type id stays 0, unlike in the
    /// public constructor.
    /// </summary>
    private Telecoordonnee(int idTelecoordonnee) {
      IdTelecoordonnee = idTelecoordonnee;
    }
    #endregion Constructors ServerOnly
  }
}
