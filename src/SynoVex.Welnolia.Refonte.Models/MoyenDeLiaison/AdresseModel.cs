/*
 * Wraps an Adresse data contract as a bindable view model. Every setter writes straight into the
 * wrapped object and raises change notifications, so the object returned by GetData carries the
 * edits. Two observable collections mirror lists held by the Adresse and push their contents back
 * into it whenever they change. Validation of the address type list, the city and the country is
 * exposed through IDataErrorInfo. BackupAdresseOnly takes a detached snapshot of the address
 * fields, and RestoreAdresseOnly writes that snapshot back through the setters so that bindings
 * refresh.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.MoyenDeLiaison;
using SynoVex.Welnolia.Refonte.Shared.Extensions.MoyenDeLiaison;
using SynoVex.Utility;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.Models.MoyenDeLiaison
{
  public class AdresseModel : ObservableObject, IDataErrorInfo
  {
    /// <summary>
    /// The wrapped contract. The constructor sets it once and nothing replaces it, so every
    /// property reads and writes this one instance.
    /// </summary>
    private Adresse m_Adresse;

    public int? IdAdresse { get { return m_Adresse.IdAdresse; } }
    /// <summary>
    /// A null IdAdresse marks an address that has not been stored yet. Nothing in this model
    /// assigns an id.
    /// </summary>
    public bool IsNew { get { return m_Adresse.IdAdresse == null; } }
    /// <summary>
    /// Bindable copy of m_Adresse.IdTypeAdresse. Edits to it are pushed back by
    /// IdTypeAdresseCollection_CollectionChanged.
    /// </summary>
    public ObservableCollection<short> IdTypeAdresseCollection { get; private set; }
    public string ComplementsLocalisation
    {
      get { return m_Adresse.ComplementsLocalisation; }
      set
      {
        // Returning early on an unchanged value avoids notifications that would re-run bindings
        // and validation for nothing. The other setters use the same guard.
        if (value == m_Adresse.ComplementsLocalisation) return;

        m_Adresse.ComplementsLocalisation = value;
        OnPropertyChanged("ComplementsLocalisation");
        // AdresseComplet is computed from the address fields, so each field setter also raises it.
        // The two validity-date setters are the exception.
        OnPropertyChanged("AdresseComplet");
      }
    }
    public string NumeroVoie
    {
      get { return m_Adresse.NumeroVoie; }
      set
      {
        if (value == m_Adresse.NumeroVoie) return;

        m_Adresse.NumeroVoie = value;
        OnPropertyChanged("NumeroVoie");
        OnPropertyChanged("AdresseComplet");
      }
    }
    public short IdTypeVoie
    {
      get { return m_Adresse.IdTypeVoie; }
      set
      {
        if (value == m_Adresse.IdTypeVoie) return;

        m_Adresse.IdTypeVoie = value;
        OnPropertyChanged("IdTypeVoie");
        OnPropertyChanged("AdresseComplet");
      }
    }
    public string NomVoie
    {
      get { return m_Adresse.NomVoie; }
      set
      {
        if (value == m_Adresse.NomVoie) return;

        m_Adresse.NomVoie = value;
        OnPropertyChanged("NomVoie");
        OnPropertyChanged("AdresseComplet");
      }
    }
    public string ComplementsAdresse
    {
      get { return m_Adresse.ComplementsAdresse; }
      set
      {
        if (value == m_Adresse.ComplementsAdresse) return;

        m_Adresse.ComplementsAdresse = value;
        OnPropertyChanged("ComplementsAdresse");
        OnPropertyChanged("AdresseComplet");
      }
    }
    public string CodePostal
    {
      get { return m_Adresse.CodePostal; }
      set
      {
        if (value == m_Adresse.CodePostal) return;

        m_Adresse.CodePostal = value;
        OnPropertyChanged("CodePostal");
        OnPropertyChanged("AdresseComplet");
      }
    }
    public string Ville
    {
      get { return m_Adresse.Ville; }
      set
      {
        if (value == m_Adresse.Ville) return;

        m_Adresse.Ville = value;
        OnPropertyChanged("Ville");
        OnPropertyChanged("AdresseComplet");
      }
    }
    public string DepartementEtatProvince
    {
      get { return m_Adresse.DepartementEtatProvince; }
      set
      {
        if (value == m_Adresse.DepartementEtatProvince) return;

        m_Adresse.DepartementEtatProvince = value;
        OnPropertyChanged("DepartementEtatProvince");
        OnPropertyChanged("AdresseComplet");
      }
    }
    public int IdLocalitePays
    {
      get { return m_Adresse.IdLocalitePays; }
      set
      {
        if (value == m_Adresse.IdLocalitePays) return;

        m_Adresse.IdLocalitePays = value;
        OnPropertyChanged("IdLocalitePays");
        OnPropertyChanged("AdresseComplet");
      }
    }
    public DateTime? DateValiditeDebut
    {
      get { return m_Adresse.DateValiditeDebut; }
      set
      {
        if (value == m_Adresse.DateValiditeDebut) return;

        m_Adresse.DateValiditeDebut = value;
        OnPropertyChanged("DateValiditeDebut");
      }
    }
    public DateTime? DateValiditeFin
    {
      get { return m_Adresse.DateValiditeFin; }
      set
      {
        if (value == m_Adresse.DateValiditeFin) return;

        m_Adresse.DateValiditeFin = value;
        OnPropertyChanged("DateValiditeFin");
      }
    }

    /// <summary>
    /// Stays null when the source Adresse had no TelecoordonneeList, so check it before use.
    /// </summary>
    public ObservableCollection<TelecoordonneeModel> TelecoordonneeModelList { get; private set; }

    /// <summary>
    /// Maps the selected type ids to display strings through the shared TypeAdresseDictionary. The
    /// value is rebuilt on each read and re-announced whenever the id collection changes.
    /// </summary>
    public IList<string> TypeAdresseList
    {
      get
      {
        InstanceData instanceData = InstanceData.Instance;
        return IdTypeAdresseCollection.IdsToStrings(instanceData.MoyenDeLiaison.TypeAdresseDictionary);
      }
    }
    public string AdresseComplet
    {
      get
      {
        InstanceData instanceData = InstanceData.Instance;
        // Formatting is handed to CompleteAdresseAsString with the InstanceData singleton's
        // lookups. Nothing is cached, so the text follows edits at once.
        return m_Adresse.CompleteAdresseAsString(instanceData.Global, instanceData.MoyenDeLiaison);
      }
    }

    #region IDataErrorInfo Members

    public string Error
    {
      // Combines the messages of the three columns that carry rules, which the indexer below
      // checks.
      get { return this.ConcatenatedColumnErrors("IdTypeAdresseCollection", "Ville", "IdLocalitePays"); }
    }

    public string this[string columnName]
    {
      get
      {
        // Only three columns have rules. Any other name yields null, which IDataErrorInfo reads as
        // valid.
        switch (columnName)
        {
          case "IdTypeAdresseCollection":
            if (IdTypeAdresseCollection.Count == 0)
            {
              return "Champ type d'adresse obligatoire";
            }
            break;
          case "Ville":
            if (Ville.IsNullOrWhiteSpace())
            {
              return "Champ ville obligatoire";
            }
            break;
          case "IdLocalitePays":
            // A country id of 0 counts as no country chosen.
            if (IdLocalitePays == 0)
            {
              return "Champ pays obligatoire";
            }
            break;
        }
        return null;
      }
    }

    #endregion //IDataErrorInfo Members

    /// <summary>
    /// Returns the live wrapped instance, not a copy, so edits made through this model after the
    /// call are visible to the caller.
    /// </summary>
    public SynoVex.Welnolia.Refonte.DataContracts.Domain.MoyenDeLiaison.Adresse GetData()
    {
      return m_Adresse;
    }

    /// <summary>
    /// Snapshot for RestoreAdresseOnly. ToList gives the type ids their own list, so later edits to
    /// m_Adresse do not alter the snapshot. IdAdresse and TelecoordonneeList are not captured.
    /// </summary>
    public object BackupAdresseOnly()
    {
      return new Adresse
      {
        IdTypeAdresse = m_Adresse.IdTypeAdresse.ToList(),
        ComplementsLocalisation = m_Adresse.ComplementsLocalisation,
        NumeroVoie = m_Adresse.NumeroVoie,
        IdTypeVoie = m_Adresse.IdTypeVoie,
        NomVoie = m_Adresse.NomVoie,
        ComplementsAdresse = m_Adresse.ComplementsAdresse,
        CodePostal = m_Adresse.CodePostal,
        Ville = m_Adresse.Ville,
        DepartementEtatProvince = m_Adresse.DepartementEtatProvince,
        IdLocalitePays = m_Adresse.IdLocalitePays,
        DateValiditeDebut = m_Adresse.DateValiditeDebut,
        DateValiditeFin = m_Adresse.DateValiditeFin
      };
    }

    public AdresseModel RestoreAdresseOnly(object backup)
    {
      // The cast throws InvalidCastException unless backup is an Adresse, as produced by
      // BackupAdresseOnly.
      var theBackup = (Adresse)backup;
      // Fills the bindable collection rather than m_Adresse directly. Any CollectionChanged it
      // raises is copied back into m_Adresse by the handler.
      theBackup.IdTypeAdresse.AssignTo(IdTypeAdresseCollection);
      // Assigning through the setters lets each value that differs raise its notifications.
      // Returning this allows the call to be chained.
      ComplementsLocalisation = theBackup.ComplementsLocalisation;
      NumeroVoie = theBackup.NumeroVoie;
      IdTypeVoie = theBackup.IdTypeVoie;
      NomVoie = theBackup.NomVoie;
      ComplementsAdresse = theBackup.ComplementsAdresse;
      CodePostal = theBackup.CodePostal;
      Ville = theBackup.Ville;
      DepartementEtatProvince = theBackup.DepartementEtatProvince;
      IdLocalitePays = theBackup.IdLocalitePays;
      DateValiditeDebut = theBackup.DateValiditeDebut;
      DateValiditeFin = theBackup.DateValiditeFin;
      return this;
    }

    internal AdresseModel(Adresse adresse, ModelFactory modelFactory)
    {
      if (adresse == null)
        throw new ArgumentNullException("adresse");

      m_Adresse = adresse;

      // The ObservableCollection constructor copies the ids, so changes made later to
      // adresse.IdTypeAdresse from outside are not seen. Syncing runs one way, from this
      // collection to the contract.
      this.IdTypeAdresseCollection = new ObservableCollection<short>(adresse.IdTypeAdresse);
      this.IdTypeAdresseCollection.CollectionChanged += IdTypeAdresseCollection_CollectionChanged;

      if (adresse.TelecoordonneeList != null)
      {
        // Each contact entry is wrapped through the factory.
        IEnumerable<TelecoordonneeModel> l =
          adresse.TelecoordonneeList.Select(tc => modelFactory.GetModel(tc));
        this.TelecoordonneeModelList = new ObservableCollection<TelecoordonneeModel>(l);
        this.TelecoordonneeModelList.CollectionChanged += TelecoordonneeModelList_CollectionChanged;
      }
    }

    private void IdTypeAdresseCollection_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
      // Any change pushes the whole collection back through AssignTo rather than applying just the
      // delta. TypeAdresseList is derived from these ids, so it is then re-announced.
      this.IdTypeAdresseCollection.AssignTo(m_Adresse.IdTypeAdresse);
      OnPropertyChanged("TypeAdresseList");
    }

    private void TelecoordonneeModelList_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
      // GetData on each model returns the wrapped contract itself, so the address's list ends up
      // holding the same objects the models edit.
      this.TelecoordonneeModelList.Select(tcm => tcm.GetData()).AssignTo(m_Adresse.TelecoordonneeList);
    }
  }
}
