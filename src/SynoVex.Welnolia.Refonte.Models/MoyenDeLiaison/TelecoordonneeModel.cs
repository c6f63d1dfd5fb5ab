/*
 * Wraps one Telecoordonnee contact entry for binding. The validation code treats email, landline,
 * fax, mobile and web site types. Setters write into the wrapped object and raise notifications,
 * including one for the formatted TelecoordonneeComplete text. Validation of Valeur first requires
 * a value, then picks a format pattern by IdTypeTelecoordonnee. BackupAll and RestoreAll snapshot
 * and restore the editable fields plus FromAdresse. GetData hands out the wrapped instance, which
 * AdresseModel collects into its address's list.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Text.RegularExpressions;
using SynoVex.Welnolia.Refonte.ClientLayer;
using InstanceData = SynoVex.Welnolia.Refonte.ClientLayer.InstanceData;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.MoyenDeLiaison;
using SynoVex.Welnolia.Refonte.Shared.Extensions.MoyenDeLiaison;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.Models.MoyenDeLiaison
{
  /// <summary>
  /// The debugger shows the formatted text plus whether the entry came from an address.
  /// </summary>
  [DebuggerDisplay("{TelecoordonneeComplete,nq} ({FromAdresse ? \"From adresse\" : \"Proper\",nq})")]
  public class TelecoordonneeModel : ObservableObject, IDataErrorInfo
  {
    private Telecoordonnee m_Telecoordonnee;

    public int? IdTelecoordonnee { get { return m_Telecoordonnee.IdTelecoordonnee; } }
    public short IdTypeTelecoordonnee
    {
      get { return m_Telecoordonnee.IdTypeTelecoordonnee; }
      set
      {
        if (value == m_Telecoordonnee.IdTypeTelecoordonnee) return;

        m_Telecoordonnee.IdTypeTelecoordonnee = value;
        OnPropertyChanged("IdTypeTelecoordonnee");
        // Valeur is raised too so that bound views re-query its validation, because the format
        // rule for Valeur depends on this type.
        OnPropertyChanged("Valeur");
        OnPropertyChanged("TelecoordonneeComplete");
      }
    }
    public string Valeur
    {
      get { return m_Telecoordonnee.Valeur; }
      set
      {
        // Compares against the property, which reads the same field the other setters compare
        // against.
        if (value == Valeur) return;

        m_Telecoordonnee.Valeur = value;
        OnPropertyChanged("Valeur");
        OnPropertyChanged("TelecoordonneeComplete");
      }
    }
    public string Indicatif
    {
      get { return m_Telecoordonnee.Indicatif; }
      set
      {
        if (value == m_Telecoordonnee.Indicatif) return;

        m_Telecoordonnee.Indicatif = value;
        OnPropertyChanged("Indicatif");
        OnPropertyChanged("TelecoordonneeComplete");
      }
    }
    public short IdTypeService
    {
      get { return m_Telecoordonnee.IdTypeService; }
      set
      {
        if (value == m_Telecoordonnee.IdTypeService) return;

        m_Telecoordonnee.IdTypeService = value;
        OnPropertyChanged("IdTypeService");
        OnPropertyChanged("TelecoordonneeComplete");
      }
    }
    public DateTime? DateValiditeDebut
    {
      get { return m_Telecoordonnee.DateValiditeDebut; }
      set
      {
        if (value == m_Telecoordonnee.DateValiditeDebut) return;

        m_Telecoordonnee.DateValiditeDebut = value;
        OnPropertyChanged("DateValiditeDebut");
      }
    }
    public DateTime? DateValiditeFin
    {
      get { return m_Telecoordonnee.DateValiditeFin; }
      set
      {
        if (value == m_Telecoordonnee.DateValiditeFin) return;

        m_Telecoordonnee.DateValiditeFin = value;
        OnPropertyChanged("DateValiditeFin");
      }
    }
    /// <summary>
    /// Set only from the contract's _FromAdresse, at construction or by RestoreAll, and it never
    /// raises a notification.
    /// </summary>
    public bool FromAdresse { get; private set; }

    public string TelecoordonneeComplete
    {
      get
      {
        InstanceData instanceData = InstanceData.Instance;
        return m_Telecoordonnee.CompleteTelecoordonneeAsString(instanceData.MoyenDeLiaison);
      }
    }

    #region IDataErrorInfo Members

    [SuppressMessage("Microsoft.Design", "CA1065", Justification = "The simple, unsupported usage of the class does not throw anything.")]
    public string Error
    {
      // The object-level error is just the Valeur check, which includes the type-specific format
      // rule.
      get { return this["Valeur"]; }
    }

    [SuppressMessage("Microsoft.Design", "CA1062", Justification = "ArgumentNullException will be thrown by IsNullOrWhiteSpace if columnName is null.")]
    [SuppressMessage("Microsoft.Design", "CA1065", Justification = "Throwing exceptions for unimplemented members is recommended by MSDN.")]
    public string this[string columnName]
    {
      get
      {
        // The listed columns without rules return null. Any other column name throws
        // NotImplementedException.
        switch (columnName)
        {
          case "Valeur":
            {
              // A blank value returns the required-field message. A filled value leaves the switch
              // via break and reaches the format check below, so the regexes never see null.
              if (Valeur.IsNullOrWhiteSpace())
                return "Champ Valeur obligatoire";
              break;
            }
          case "IdTypeTelecoordonnee":
          case "Indicatif":
          case "IdTypeService":
          case "DateValiditeDebut":
          case "DateValiditeFin":
            return null;
          default:
            throw new NotImplementedException();
        }

        bool isOk = false;
        string errMsg = "";
        // Type ids not listed here accept any non-blank value.
        switch (IdTypeTelecoordonnee)
        {
          case Constants.MoyenDeLiaison.TypeTelecoordonnee.IdEmail: //Email
            isOk = Regex.IsMatch(Valeur, @"\A(?:[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?)\Z", RegexOptions.IgnoreCase);
            errMsg = "Format de l'email non valide !";
            break;
          case Constants.MoyenDeLiaison.TypeTelecoordonnee.IdTelephone: //Fixe
          case Constants.MoyenDeLiaison.TypeTelecoordonnee.IdFax: //Fax
          case Constants.MoyenDeLiaison.TypeTelecoordonnee.IdGsm: //Mobile
            // Accepts an optional leading plus, then one or more digits, dots or spaces. For
            // example, "+33 1.23" passes and "01-23" fails on the dash.
            isOk = Regex.IsMatch(Valeur, @"^[+]?([0-9. ])+$", RegexOptions.IgnoreCase);
            // Inside this case exactly one of the three conditions is true, so only one
            // placeholder is non-empty. For a fax the message reads "Format du fax non valide !".
            errMsg = string.Format("Format du {0}{1}{2} non valide !", IdTypeTelecoordonnee == Constants.MoyenDeLiaison.TypeTelecoordonnee.IdFax ? "fax" : "", IdTypeTelecoordonnee == Constants.MoyenDeLiaison.TypeTelecoordonnee.IdTelephone ? "téléphone" : "", IdTypeTelecoordonnee == Constants.MoyenDeLiaison.TypeTelecoordonnee.IdGsm ? "téléphone portable" : "");
            break;
          case Constants.MoyenDeLiaison.TypeTelecoordonnee.IdInternet: //Site internet
            isOk = Regex.IsMatch(Valeur, @"^(http(s)?://)?(([a-z0-9-])+(\.))*([a-z])+(([a-z0-9-/\?\=\&]))*$", RegexOptions.IgnoreCase);
            errMsg = "Format du site internet non valide !";
            break;
          default:
            isOk = true;
            errMsg = "";
            break;
        }

        // Null tells IDataErrorInfo that the value is valid.
        return (isOk ? null : errMsg);
      }
    }

    #endregion //IDataErrorInfo Members

    /// <summary>
    /// Snapshot in a detached Telecoordonnee. IdTelecoordonnee is not copied, and FromAdresse is
    /// carried in _FromAdresse.
    /// </summary>
    public object BackupAll()
    {
      return new Telecoordonnee
        {
          IdTypeTelecoordonnee = m_Telecoordonnee.IdTypeTelecoordonnee,
          Valeur = m_Telecoordonnee.Valeur,
          Indicatif = m_Telecoordonnee.Indicatif,
          IdTypeService = m_Telecoordonnee.IdTypeService,
          DateValiditeDebut = m_Telecoordonnee.DateValiditeDebut,
          DateValiditeFin = m_Telecoordonnee.DateValiditeFin,
          _FromAdresse = FromAdresse
        };
    }

    public TelecoordonneeModel RestoreAll(object backup)
    {
      // The cast throws unless backup is a Telecoordonnee, as produced by BackupAll.
      var theBackup = (Telecoordonnee)backup;
      // Values go through the setters so that each changed field notifies. FromAdresse is set
      // directly and stays silent.
      this.IdTypeTelecoordonnee = theBackup.IdTypeTelecoordonnee;
      this.Valeur = theBackup.Valeur;
      this.Indicatif = theBackup.Indicatif;
      this.IdTypeService = theBackup.IdTypeService;
      this.DateValiditeDebut = theBackup.DateValiditeDebut;
      this.DateValiditeFin = theBackup.DateValiditeFin;
      this.FromAdresse = theBackup._FromAdresse;
      return this;
    }

    public Telecoordonnee GetData()
    {
      return m_Telecoordonnee;
    }

    internal TelecoordonneeModel(Telecoordonnee telecoordonnee)
    {
      // The instance is kept, not copied. FromAdresse is read from _FromAdresse only here, so
      // later changes to that contract field are not picked up.
      m_Telecoordonnee = telecoordonnee;
      this.FromAdresse = telecoordonnee._FromAdresse;
    }
  }
}
