/*
 * Postal address record. It holds type ids, street parts, postal code, city, region, a locality
 * id, validity dates and an update stamp, plus telecoordinates kept both as a list and as four
 * single entries. The public constructor fills strings with empty values and creates empty
 * collections and four blank entries. ServerCreate sets only the id.
 * CreateCopyWithoutTelecoordonnees copies the address part onto a fresh instance.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.MoyenDeLiaison {
  [DataContract]
  public class Adresse {
    public Adresse() {
      // default(int?) is null, so an address built here has no id. Only the private constructor
      // behind ServerCreate sets one.
      IdAdresse = default(int?);
      IdTypeAdresse = new List<short>();
      ComplementsLocalisation = "";
      NumeroVoie = "";
      IdTypeVoie = 0;
      TypeVoieLibelle = "";
      NomVoie = "";
      ComplementsAdresse = "";
      CodePostal = "";
      Ville = "";
      DepartementEtatProvince = "";
      IdLocalitePays = 0;
      TelecoordonneeList = new List<Telecoordonnee>();
      Telephone = new TelecoordonneeAdressePAE();
      TelephonePortable = new TelecoordonneeAdressePAE();
      SiteInternet = new TelecoordonneeAdressePAE();
      Email = new TelecoordonneeAdressePAE();
    }

    /// <summary>
    /// The public constructor runs first and the initializer then overwrites the listed members.
    /// Anything not named keeps the constructor's value, which includes the telecoordinate list and
    /// the four single entries. IdTypeAdresse is copied with ToList, so adding a type id to the
    /// copy leaves src unchanged.
    /// </summary>
    public static Adresse CreateCopyWithoutTelecoordonnees(Adresse src) {
      return new Adresse() {
        IdAdresse = src.IdAdresse,
        IdTypeAdresse = src.IdTypeAdresse.ToList(),
        ComplementsLocalisation = src.ComplementsLocalisation,
        NumeroVoie = src.NumeroVoie,
        IdTypeVoie = src.IdTypeVoie,
        NomVoie = src.NomVoie,
        ComplementsAdresse = src.ComplementsAdresse,
        CodePostal = src.CodePostal,
        Ville = src.Ville,
        DepartementEtatProvince = src.DepartementEtatProvince,
        IdLocalitePays = src.IdLocalitePays,
        DateValiditeDebut = src.DateValiditeDebut,
        DateValiditeFin = src.DateValiditeFin,
        _QuandMiseAJour = src._QuandMiseAJour,
        _IdUtilisateurMiseAJour = src._IdUtilisateurMiseAJour,
      };
    }

    #region Data propertories
    [DataMember] public int? IdAdresse { get; private set; }

    [DataMember] public ICollection<short> IdTypeAdresse { get; set; }

    [DataMember] public string ComplementsLocalisation { get; set; }
    [DataMember] public string NumeroVoie { get; set; }
    [DataMember] public short IdTypeVoie { get; set; }
    /// <summary>
    /// ServerOnly
    /// </summary>
    [DataMember] public string TypeVoieLibelle { get; set; }
    /// <summary>
    /// ClientOnly
    /// </summary>
    [DataMember] public string LibelleTypeVoie { get; set; }
    [DataMember] public string NomVoie { get; set; }
    [DataMember] public string ComplementsAdresse { get; set; }
    [DataMember] public string CodePostal { get; set; }
    [DataMember] public string Ville { get; set; }
    [DataMember] public string DepartementEtatProvince { get; set; }
    [DataMember] public int IdLocalitePays { get; set; }

    [DataMember] public DateTime? DateValiditeDebut { get; set; }
    [DataMember] public DateTime? DateValiditeFin { get; set; }

    [DataMember] public DateTime _QuandMiseAJour { get; set; }
    [DataMember] public int _IdUtilisateurMiseAJour { get; set; }
    #endregion Data propertories

    [DataMember] public IList<Telecoordonnee> TelecoordonneeList { get; set; }

    [DataMember] public TelecoordonneeAdressePAE Telephone { get; set; }
    [DataMember] public TelecoordonneeAdressePAE TelephonePortable { get; set; }
    [DataMember] public TelecoordonneeAdressePAE Email { get; set; }
    [DataMember] public TelecoordonneeAdressePAE SiteInternet { get; set; }

    #region Constructors ServerOnly
    public static Adresse ServerCreate(int idAdresse) { return new Adresse(idAdresse); }

    /// <summary>
    /// Sets only the id. Strings, collections and the four single entries stay null here, unlike in
    /// the public constructor.
    /// </summary>
    private Adresse(int idAdresse) {
      IdAdresse = idAdresse;
    }
    #endregion Constructors ServerOnly
  }
}
