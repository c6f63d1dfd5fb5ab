/*
 * Two edit view models for an author's descriptive record, one for a congress and one for a
 * person, each fetching the record through a domain service, exposing its fields for binding and
 * writing it back on save. Each keeps the fetched record in m_Model; most editable properties read
 * and write m_Model directly and raise a change notification only when the value really differs,
 * while the ObvoLio counterparts are read-only. A reload replaces m_Model, rebuilds the date and
 * nationality child view models, moves event subscriptions from the old children to the new ones,
 * and then announces the reloaded properties by name. The planned notice id is normalized as it is
 * typed and then checked through the column indexer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Congres;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Personne;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.ViewModels;
using SynoVex.Utility;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.WCF;

namespace SynoVex.Welnolia.Refonte.ViewModels.Auteur
{
  //------------------------------------------------------------------------
  public class AuteurSignaletiqueCongresViewModel : FichePartEditViewModelBase
  {
    //----------------------------------------------------------------------
    public AuteurSignaletiqueCongresViewModel(int idCongres)
    {
      // The genre lookup list is read once here from the shared InstanceData; ReloadImplementation
      // never touches it, so later reloads keep the same list.
      InstanceData instance = InstanceData.Instance;
      GenreCongresList = instance.Congres.GenreList;

      // The id must be stored before Reload because ReloadImplementation reads m_IdCongres to
      // fetch the record.
      m_IdCongres = idCongres;

      Reload();
    }
    //----------------------------------------------------------------------
    public IList<IdLibelle<byte>> GenreCongresList { get; private set; }
    
    //----------------------------------------------------------------------
    protected override bool ReloadImplementation()
    {
      // The service holder is disposed when the using block ends, so only the fetched
      // CongresSignaletique is kept; it replaces m_Model, and every property below reads from the
      // new instance from here on.
      using (ServiceHolder<ICongresDomainService> service = ServiceFactory.CreateService<ICongresDomainService>())
      {
        m_Model = service.Proxy.GetCongresSignaletique(m_IdCongres);
      }

      // Désenregistrer les modifications de date obvolio/welnolia
      if (DateDebutVM != null)
      {
        // Handlers are detached from the outgoing date children before they are replaced;
        // otherwise a late change on an old child would still copy its date into the newly loaded
        // m_Model, and the old child would keep a reference to this view model.
        DateDebutVM.PropertyChanged -= DateDebut_PropertyChanged;
      }
      if (DateFinVM != null)
      {
        DateFinVM.PropertyChanged -= DateFin_PropertyChanged;
      }

      // Each date child is built from the Welnolia and ObvoLio values of the same date; only the
      // Welnolia side is written back, through the handlers below.
      DateDebutVM = new ObvoLioDateViewModel(m_Model.DateDebutWelnolia, m_Model.DateDebutObvoLio);
      DateFinVM = new ObvoLioDateViewModel(m_Model.DateFinWelnolia, m_Model.DateFinObvoLio);

      // Souscrire aux modifications de date obvolio/welnolia
      DateDebutVM.PropertyChanged += DateDebut_PropertyChanged;
      DateFinVM.PropertyChanged += DateFin_PropertyChanged;

      // Désenregistrer les modifications de Nationalite
      if (NationalitesEditVM != null)
      {
        NationalitesEditVM.PropertyChanged -= NationalitesEdit_PropertyChanged;
      }
      // Nationalities follow the same detach, replace and attach order as the dates, so only the
      // current child forwards its changes.
      NationalitesEditVM = new NationalitesEditViewModel(m_Model.IdNationaliteWelnolia, m_Model.IdNationaliteObvoLio);
      // Souscrire aux modifications de Nationalite
      NationalitesEditVM.PropertyChanged += NationalitesEdit_PropertyChanged;

      // m_Model was swapped without going through the setters, so each bound Welnolia field is
      // announced here by name; the strings must match the property names exactly or the bindings
      // keep showing the previous record.
      OnPropertyChanged("NoteNationaliteWelnolia");
      OnPropertyChanged("IdGenreCongresWelnolia");
      OnPropertyChanged("CommentaireWelnolia");
      OnPropertyChanged("SourceWelnolia");
      OnPropertyChanged("AdresseWelnolia");
      OnPropertyChanged("IdLangueEcritureWelnolia");
      OnPropertyChanged("IdLangueTraductionWelnolia");

      // The raw text field is seeded from the model, with null turned into an empty string so the
      // getter returns a string after a reload; it is assigned directly, so the normalizing setter
      // does not run.
      m_IdNoticeObvoLioPrevu = m_Model.IdNoticeObvoLioPrevu ?? string.Empty;
      OnPropertyChanged("IdNoticeObvoLioPrevu");

      return true;
    }

    //----------------------------------------------------------------------
    private void DateDebut_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Any property change on the start-date child, whatever its name, copies its Date into the
      // model's Welnolia start date and then re-announces DateDebutVM so bindings on it refresh.
      m_Model.DateDebutWelnolia = DateDebutVM.Date;
      OnPropertyChanged("DateDebutVM");
    }
    //----------------------------------------------------------------------
    private void DateFin_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // This mirrors the start-date handler for the end date; the ObvoLio end date in the model is
      // never written here.
      m_Model.DateFinWelnolia = DateFinVM.Date;
      OnPropertyChanged("DateFinVM");
    }

    //----------------------------------------------------------------------
    private void NationalitesEdit_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Nationality edits are only forwarded as a change of NationalitesEditVM; nothing is copied
      // into m_Model here.
      OnPropertyChanged("NationalitesEditVM");
    }
    //----------------------------------------------------------------------
    protected override EventArgs SaveImplementation()
    {
      using (ServiceHolder<ICongresDomainService> service = ServiceFactory.CreateService<ICongresDomainService>())
      {
        // The whole model is sent, including the notice id as normalized by the
        // IdNoticeObvoLioPrevu setter rather than the raw text shown in the field.
        service.Proxy.UpdateCongresSignaletique(m_Model);
      }

      // The returned EventArgs tells the caller that the signaletique part of the author changed.
      return new AuteurChangedExtraInfo() { Change = AuteurChangedExtraInfo.ChangeType.Signaletique };
    }
    //----------------------------------------------------------------------
    protected override void ClearImplementation()
    {
    }

    //----------------------------------------------------------------------
    public NationalitesEditViewModel NationalitesEditVM
    {
      get { return m_NationalitesEditVM; }
      set
      {
        // The comparison is by reference, so assigning the same child again raises nothing.
        if (value != m_NationalitesEditVM)
        {
          m_NationalitesEditVM = value;
          OnPropertyChanged("NationalitesEditVM");
        }
      }
    }
    //----------------------------------------------------------------------
    public string NoteNationaliteWelnolia
    {
      get { return m_Model.NoteNationaliteWelnolia; }
      set
      {
        // Strings compare by value, so retyping the same text raises no notification; the value is
        // stored as given, with no trimming.
        if (value != m_Model.NoteNationaliteWelnolia)
        {
          m_Model.NoteNationaliteWelnolia = value;
          OnPropertyChanged("NoteNationaliteWelnolia");
        }
      }
    }
    //----------------------------------------------------------------------
    public byte? IdGenreCongresWelnolia
    {
      get { return m_Model.IdGenreCongresWelnolia; }
      set
      {
        // Nullable comparison treats null to null as equal and null to a value as a change.
        if (value != m_Model.IdGenreCongresWelnolia)
        {
          m_Model.IdGenreCongresWelnolia = value;
          OnPropertyChanged("IdGenreCongresWelnolia");
        }
      }
    }
    //----------------------------------------------------------------------
    public byte? IdGenreCongresObvoLio
    {
      // Read-only: the ObvoLio values come from the fetched record and are never edited in this
      // class.
      get { return m_Model.IdGenreCongresObvoLio; }
    }
    //----------------------------------------------------------------------
    public ObvoLioDateViewModel DateDebutVM
    {
      get { return m_DateDebutVM; }
      set
      {
        if (value != m_DateDebutVM)
        {
          m_DateDebutVM = value;
          OnPropertyChanged("DateDebutVM");
        }
      }
    }
    //----------------------------------------------------------------------
    public ObvoLioDateViewModel DateFinVM
    {
      get { return m_DateFinVM; }
      set
      {
        if (value != m_DateFinVM)
        {
          m_DateFinVM = value;
          OnPropertyChanged("DateFinVM");
        }
      }
    }
    //----------------------------------------------------------------------
    public string DateDebut
    {
      // This reads through DateDebutVM, which stays null until ReloadImplementation has built it.
      get { return DateDebutVM.Text; }
    }
    //----------------------------------------------------------------------
    public string DateFin
    {
      get { return DateFinVM.Text; }
    }
    //----------------------------------------------------------------------
    public string CommentaireWelnolia
    {
      get { return m_Model.CommentaireWelnolia; }
      set
      {
        if (value != m_Model.CommentaireWelnolia)
        {
          m_Model.CommentaireWelnolia = value;
          OnPropertyChanged("CommentaireWelnolia");
        }
      }
    }
    //----------------------------------------------------------------------
    public string SourceWelnolia
    {
      get { return m_Model.SourceWelnolia; }
      set
      {
        if (value != m_Model.SourceWelnolia)
        {
          m_Model.SourceWelnolia = value;
          OnPropertyChanged("SourceWelnolia");
        }
      }
    }
    //----------------------------------------------------------------------
    public string SourceObvoLio
    {
      get { return m_Model.SourceObvoLio; }
    }
    //----------------------------------------------------------------------
    public string AdresseWelnolia
    {
      get { return m_Model.AdresseWelnolia; }
      set
      {
        if (value != m_Model.AdresseWelnolia)
        {
          m_Model.AdresseWelnolia = value;
          OnPropertyChanged("AdresseWelnolia");
        }
      }
    }
    //----------------------------------------------------------------------
    public string AdresseObvoLio
    {
      get { return m_Model.AdresseObvoLio; }
    }
    //----------------------------------------------------------------------
    public List<short> IdLangueEcritureWelnolia
    {
      get { return m_Model.IdLangueEcritureWelnolia; }
      set
      {
        // Lists compare by reference, so assigning back the same instance after editing it in
        // place raises no notification.
        if (value != m_Model.IdLangueEcritureWelnolia)
        {
          m_Model.IdLangueEcritureWelnolia = value;
          OnPropertyChanged("IdLangueEcritureWelnolia");
        }
      }
    }
    //----------------------------------------------------------------------
    public List<short> IdLangueEcritureObvoLio
    {
      get { return m_Model.IdLangueEcritureObvoLio; }
    }
    //----------------------------------------------------------------------
    public List<short> IdLangueTraductionWelnolia
    {
      get { return m_Model.IdLangueTraductionWelnolia; }
      set
      {
        if (value != m_Model.IdLangueTraductionWelnolia)
        {
          m_Model.IdLangueTraductionWelnolia = value;
          OnPropertyChanged("IdLangueTraductionWelnolia");
        }
      }
    }
    //----------------------------------------------------------------------
    public List<short> IdLangueTraductionObvoLio
    {
      get { return m_Model.IdLangueTraductionObvoLio; }
    }
    //----------------------------------------------------------------------
    public string IdNoticeObvoLioPrevu
    {
      get { return m_IdNoticeObvoLioPrevu; }
      set 
      {
        if (value != m_IdNoticeObvoLioPrevu)
        {
          // The raw text is kept for display while the model gets a normalized copy, so the field
          // shows what was typed and the validation below sees the normalized value.
          m_IdNoticeObvoLioPrevu = value;
          // Example: "FRBNF123456789" loses its five-character prefix to give "123456789", which
          // has nine characters, so the last one is dropped, leaving "12345678"; "FRBNF12345678"
          // ends at eight characters and stays; "   " ends as null.
          m_Model.IdNoticeObvoLioPrevu = m_IdNoticeObvoLioPrevu;

          // Enlever le préfixe éventuellement
          if (m_Model.IdNoticeObvoLioPrevu.StartsWith("FRBNF"))
          {
            // Substring(5) removes exactly the five characters of the prefix; StartsWith is
            // case-sensitive here, so a lower-case prefix stays in place.
            m_Model.IdNoticeObvoLioPrevu = m_Model.IdNoticeObvoLioPrevu.Substring(5);
          }

          // Enlever le dernier caractère Clé de Contrôle
          if (m_Model.IdNoticeObvoLioPrevu.Length == 9)
            {
            // Only a length of exactly 9 is trimmed; other lengths are kept as they are and left
            // to the indexer, so "1234567" stays and is reported as incorrect.
            m_Model.IdNoticeObvoLioPrevu = m_Model.IdNoticeObvoLioPrevu.Substring(0, 8);
          }

          if (string.IsNullOrWhiteSpace(m_Model.IdNoticeObvoLioPrevu))
          {
            // Blank input, including anything left blank after the steps above, is stored as null,
            // so the record carries no notice id and the indexer reports no error.
            m_Model.IdNoticeObvoLioPrevu = null;
          }
          // The notification names the raw text property, whose getter returns the typed value and
          // not the normalized model value.
          OnPropertyChanged("IdNoticeObvoLioPrevu");
        }
      }
    }

    //----------------------------------------------------------------------
    public string ARK
    {
      get { return m_Model.ARK; }
    }
    //----------------------------------------------------------------------
    public string ISNI
    {
      get { return m_Model.ISNI; }
    }

    //----------------------------------------------------------------------
    public override string Error
    {
      get
      {
        // Only the notice id column is listed, so it is the one source of the overall error text.
        return this.ConcatenatedColumnErrors(columnNames: "IdNoticeObvoLioPrevu");
      }
    }
    //----------------------------------------------------------------------
    public override string this[string columnName]
    {
      get
      {
        // The check reads the normalized model value: null or empty passes, and any length other
        // than 8 fails; every other column name returns null.
        if(columnName == "IdNoticeObvoLioPrevu")
        {
          if(!string.IsNullOrEmpty(m_Model.IdNoticeObvoLioPrevu))
          {
            if(m_Model.IdNoticeObvoLioPrevu.Length != 8)
            {
              return "Id Notice ObvoLio non correct";
            }
          }
        }
        return null;
      }
    }

    private int m_IdCongres;
    /// <summary>
    /// This is the record under edit; each reload replaces it and save sends it whole.
    /// </summary>
    private CongresSignaletique m_Model;
    private NationalitesEditViewModel m_NationalitesEditVM;
    private ObvoLioDateViewModel m_DateDebutVM;
    private ObvoLioDateViewModel m_DateFinVM;
    /// <summary>
    /// This holds the notice id exactly as typed, while the model holds the normalized form.
    /// </summary>
    private string m_IdNoticeObvoLioPrevu;
  }
  /// <summary>
  /// A person gets the same load, edit, save and validation pattern, with more fields and read-only
  /// labels that prefer the Welnolia value and fall back to the ObvoLio one.
  /// </summary>
  public class AuteurSignaletiquePersonneViewModel : FichePartEditViewModelBase
  {
    //----------------------------------------------------------------------
    public AuteurSignaletiquePersonneViewModel(int idPersonne)
    {
      // The lookup lists for the pickers are captured once from InstanceData; reloads do not touch
      // them.
      InstanceData instance = InstanceData.Instance;
      NationaliteList = instance.Global.NationaliteList;
      SexeList = instance.Global.SexeList;
      ProfessionList = instance.Personne.ProfessionList;
      EpoqueList = instance.Personne.EpoqueList;
      PeriodeHistoriqueList = instance.Personne.PeriodeHistoriqueList;

      // The id is stored before Reload because ReloadImplementation fetches the person by
      // m_IdPersonne.
      m_IdPersonne = idPersonne;

      Reload();
    }
    //----------------------------------------------------------------------
    public IList<IdLibelle<int>> NationaliteList { get; private set; }
    public IList<IdLibelle<byte>> SexeList { get; private set; }
    public IList<IdLibelle<short>> ProfessionList { get; private set; }
    public IList<IdLibelle<byte>> EpoqueList { get; private set; }
    public IList<IdLibelle<byte>> PeriodeHistoriqueList { get; private set; }

    //----------------------------------------------------------------------
    protected override bool ReloadImplementation()
    {
      using (ServiceHolder<IPersonneDomainService> service = ServiceFactory.CreateService<IPersonneDomainService>())
      {
        // This replaces m_Model; the service holder is disposed when the using block ends.
        m_Model = service.Proxy.GetPersonneSignaletique(m_IdPersonne);
      }

      // Désenregistrer les modifications de date obvolio/welnolia
      if (DateNaissanceVM != null)
      {
        // Handlers are detached from the old date children before they are replaced, so a late
        // change on one cannot write its date into the newly loaded model.
        DateNaissanceVM.PropertyChanged -= DateNaissance_PropertyChanged;
      }
      if (DateMortVM != null)
      {
        DateMortVM.PropertyChanged -= DateMort_PropertyChanged;
      }

      // The birth and death dates each get a child holding both sources; the handlers write back
      // only the Welnolia date.
      DateNaissanceVM = new ObvoLioDateViewModel(m_Model.DateNaissanceWelnolia, m_Model.DateNaissanceObvoLio);
      DateMortVM = new ObvoLioDateViewModel(m_Model.DateMortWelnolia, m_Model.DateMortObvoLio);

      // Souscrire aux modifications de date obvolio/welnolia
      DateNaissanceVM.PropertyChanged += DateNaissance_PropertyChanged;
      DateMortVM.PropertyChanged += DateMort_PropertyChanged;

      // Désenregistrer les modifications de Nationalite
      if (NationalitesEditVM != null)
      {
        NationalitesEditVM.PropertyChanged -= NationalitesEdit_PropertyChanged;
      }
      NationalitesEditVM = new NationalitesEditViewModel(m_Model.IdNationaliteWelnolia, m_Model.IdNationaliteObvoLio);
      // Souscrire aux modifications de Nationalite
      NationalitesEditVM.PropertyChanged += NationalitesEdit_PropertyChanged;

      // m_Model changed without going through the setters, so each bound Welnolia field is
      // announced here by name.
      OnPropertyChanged("IdSexeWelnolia");
      OnPropertyChanged("IdPaysNaissance");
      OnPropertyChanged("NoteNationaliteWelnolia");
      OnPropertyChanged("IdProfessionWelnolia");
      OnPropertyChanged("NoteProfessionWelnolia");
      OnPropertyChanged("IdEpoqueWelnolia");
      OnPropertyChanged("IdPeriodeHistoriqueWelnolia");
      OnPropertyChanged("CommentaireWelnolia");
      OnPropertyChanged("SourceWelnolia");
      OnPropertyChanged("IdLangueEcritureWelnolia");
      OnPropertyChanged("IdLangueTraductionWelnolia");

      // The value is seeded without the setter, so it is not normalized again; null becomes an
      // empty string.
      m_IdNoticeObvoLioPrevu = m_Model.IdNoticeObvoLioPrevu ?? string.Empty;
      OnPropertyChanged("IdNoticeObvoLioPrevu");

      return true;
    }
    //----------------------------------------------------------------------
    private void DateNaissance_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Any change on the birth-date child copies its Date into the Welnolia birth date and
      // re-announces DateNaissanceVM.
      m_Model.DateNaissanceWelnolia = DateNaissanceVM.Date;
      OnPropertyChanged("DateNaissanceVM");
    }
    //----------------------------------------------------------------------
    private void DateMort_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      m_Model.DateMortWelnolia = DateMortVM.Date;
      OnPropertyChanged("DateMortVM");
    }

    //----------------------------------------------------------------------
    private void NationalitesEdit_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // This only forwards the change; the model is not updated here.
      OnPropertyChanged("NationalitesEditVM");
    }
    //----------------------------------------------------------------------
    protected override EventArgs SaveImplementation()
    {
      using (ServiceHolder<IPersonneDomainService> service = ServiceFactory.CreateService<IPersonneDomainService>())
      {
        // The whole record is sent, with the notice id in its normalized form.
        service.Proxy.UpdatePersonneSignaletique(m_Model);
      }

      return new AuteurChangedExtraInfo() { Change = AuteurChangedExtraInfo.ChangeType.Signaletique };
    }
    //----------------------------------------------------------------------
    protected override void ClearImplementation()
    {
    }
    //----------------------------------------------------------------------
    public byte? IdSexeObvoLio
    {
      // Read-only: the ObvoLio value is shown for comparison and never edited here.
      get { return m_Model.IdSexeObvoLio; }
    }
    //----------------------------------------------------------------------
    public byte? IdSexeWelnolia
    {
      get { return m_Model.IdSexeWelnolia; }
      set
      {
        if (value != m_Model.IdSexeWelnolia)
        {
          m_Model.IdSexeWelnolia = value;
          OnPropertyChanged("IdSexeWelnolia");
        }
      }
    }
    //----------------------------------------------------------------------
    public string Sexe
    {
      get
      {
        // The Welnolia value wins whenever it is set: Welnolia null with ObvoLio 2 gives the label
        // for 2, and Welnolia 1 with ObvoLio 2 gives the label for 1. With neither set, the result
        // is an empty string and no lookup is made.
        byte? sexe = IdSexeWelnolia ?? IdSexeObvoLio;

        if (!sexe.HasValue)
        {
          return string.Empty;
        }

        return InstanceData.Instance.Global.GetSexe(sexe.Value);
      }
    }
    //----------------------------------------------------------------------
    public NationalitesEditViewModel NationalitesEditVM
    {
      get { return m_NationalitesEditVM; }
      set
      {
        if (value != m_NationalitesEditVM)
        {
          m_NationalitesEditVM = value;
          OnPropertyChanged("NationalitesEditVM");
        }
      }
    }
    //----------------------------------------------------------------------
    public int IdPaysNaissance
    {
      get { return m_Model.IdPaysNaissance; }
      set
      {
        if (value != m_Model.IdPaysNaissance)
        {
          m_Model.IdPaysNaissance = value;
          OnPropertyChanged("IdPaysNaissance");
        }
      }
    }
    //----------------------------------------------------------------------
    public string PaysDeNaissance
    {
      // IdPaysNaissance is a non-nullable int, so it goes straight to the lookup, with no fallback
      // and no empty case here.
      get { return InstanceData.Instance.Global.GetLocaliteIf(IdPaysNaissance); }
    }
    //----------------------------------------------------------------------
    public string NoteNationaliteWelnolia
    {
      get { return m_Model.NoteNationaliteWelnolia; }
      set
      {
        if (value != m_Model.NoteNationaliteWelnolia)
        {
          m_Model.NoteNationaliteWelnolia = value;
          OnPropertyChanged("NoteNationaliteWelnolia");
        }
      }
    }
    //----------------------------------------------------------------------
    public string NoteNationalite
    {
      // This is a read-only view of the Welnolia note only; there is no ObvoLio note to fall back
      // on in this class.
      get { return m_Model.NoteNationaliteWelnolia; }
    }
    //----------------------------------------------------------------------
    public ObvoLioDateViewModel DateNaissanceVM
    {
      get { return m_DateNaissanceVM; }
      set
      {
        if (value != m_DateNaissanceVM)
        {
          m_DateNaissanceVM = value;
          OnPropertyChanged("DateNaissanceVM");
        }
      }
    }
    //----------------------------------------------------------------------
    public ObvoLioDateViewModel DateMortVM
    {
      get { return m_DateMortVM; }
      set
      {
        if (value != m_DateMortVM)
        {
          m_DateMortVM = value;
          OnPropertyChanged("DateMortVM");
        }
      }
    }
    //----------------------------------------------------------------------
    public string DateNaissance
    {
      // This needs DateNaissanceVM, which exists only once ReloadImplementation has run.
      get { return DateNaissanceVM.Text; }
    }
    //----------------------------------------------------------------------
    public string DateMort
    {
      get { return DateMortVM.Text; }
    }
    //----------------------------------------------------------------------
    public short IdProfessionWelnolia
    {
      get { return m_Model.IdProfessionWelnolia; }
      set
      {
        if (value != m_Model.IdProfessionWelnolia)
        {
          m_Model.IdProfessionWelnolia = value;
          OnPropertyChanged("IdProfessionWelnolia");
        }
      }
    }
    //----------------------------------------------------------------------
    public string Profession
    {
      // IdProfessionWelnolia is not nullable, so unlike the other labels there is no fallback to a
      // national library value.
      get { return InstanceData.Instance.Personne.GetProfessionIf(IdProfessionWelnolia); }
    }
    //----------------------------------------------------------------------
    public string NoteProfessionWelnolia
    {
      get { return m_Model.NoteProfessionWelnolia; }
      set
      {
        if (value != m_Model.NoteProfessionWelnolia)
        {
          m_Model.NoteProfessionWelnolia = value;
          OnPropertyChanged("NoteProfessionWelnolia");
        }
      }
    }
    //----------------------------------------------------------------------
    public byte? IdEpoqueWelnolia
    {
      get { return m_Model.IdEpoqueWelnolia; }
      set
      {
        if (value != m_Model.IdEpoqueWelnolia)
        {
          m_Model.IdEpoqueWelnolia = value;
          OnPropertyChanged("IdEpoqueWelnolia");
        }
      }
    }
    //----------------------------------------------------------------------
    public byte? IdEpoqueObvoLio
    {
      get { return m_Model.IdEpoqueObvoLio; }
    }
    //----------------------------------------------------------------------
    public string Epoque
    {
      get
      {
        // This uses the same fallback as Sexe: Welnolia first, then ObvoLio, or else an empty
        // string with no lookup.
        byte? id = IdEpoqueWelnolia ?? IdEpoqueObvoLio;

        if (!id.HasValue)
        {
          return string.Empty;
        }

        return InstanceData.Instance.Personne.GetEpoqueIf(id.Value);
      }
    }
    //----------------------------------------------------------------------
    public byte? IdPeriodeHistoriqueWelnolia
    {
      get { return m_Model.IdPeriodeHistoriqueWelnolia; }
      set
      {
        if (value != m_Model.IdPeriodeHistoriqueWelnolia)
        {
          m_Model.IdPeriodeHistoriqueWelnolia = value;
          OnPropertyChanged("IdPeriodeHistoriqueWelnolia");
        }
      }
    }
    //----------------------------------------------------------------------
    public byte? IdPeriodeHistoriqueObvoLio
    {
      get { return m_Model.IdPeriodeHistoriqueObvoLio; }
    }
    //----------------------------------------------------------------------
    public string PeriodeHistorique
    {
      get
      {
        // The Welnolia period is used when set, otherwise the ObvoLio one; with neither, the
        // result is an empty string.
        byte? id = IdPeriodeHistoriqueWelnolia ?? IdPeriodeHistoriqueObvoLio;

        if (!id.HasValue)
        {
          return string.Empty;
        }

        return InstanceData.Instance.Personne.GetPeriodeHistoriqueIf(id.Value);
      }
    }
    //----------------------------------------------------------------------
    public string CommentaireWelnolia
    {
      get { return m_Model.CommentaireWelnolia; }
      set
      {
        if (value != m_Model.CommentaireWelnolia)
        {
          m_Model.CommentaireWelnolia = value;
          OnPropertyChanged("CommentaireWelnolia");
        }
      }
    }
    //----------------------------------------------------------------------
    public string SourceWelnolia
    {
      get { return m_Model.SourceWelnolia; }
      set
      {
        if (value != m_Model.SourceWelnolia)
        {
          m_Model.SourceWelnolia = value;
          OnPropertyChanged("SourceWelnolia");
        }
      }
    }
    //----------------------------------------------------------------------
    public string SourceObvoLio
    {
      get { return m_Model.SourceObvoLio; }
    }
    //----------------------------------------------------------------------
    public string SourceNote
    {
      get
      {
        StringBuilder sb = new StringBuilder();
        // The ObvoLio source goes first and the Welnolia source second, each passed through
        // AppendLineIf.
        sb.AppendLineIf(SourceObvoLio);
        sb.AppendLineIf(SourceWelnolia);
        return sb.ToString();
      }
    }
    //----------------------------------------------------------------------
    public List<short> IdLangueEcritureWelnolia
    {
      get { return m_Model.IdLangueEcritureWelnolia; }
      set
      {
        if (value != m_Model.IdLangueEcritureWelnolia)
        {
          m_Model.IdLangueEcritureWelnolia = value;
          OnPropertyChanged("IdLangueEcritureWelnolia");
        }
      }
    }
    //----------------------------------------------------------------------
    public List<short> IdLangueEcritureObvoLio
    {
      get { return m_Model.IdLangueEcritureObvoLio; }
    }
    //----------------------------------------------------------------------
    public string LanguesEcriture
    {
      get
      {
        // The fallback happens only on null: an empty Welnolia list still wins over a filled
        // ObvoLio list and is passed to the lookup as it is.
        List<short> ids = IdLangueEcritureWelnolia ?? IdLangueEcritureObvoLio;

        if(ids == null)
        {
          return string.Empty;
        }

        return InstanceData.Instance.Global.IdLanguesToString(ids);
      }
    }
    //----------------------------------------------------------------------
    public List<short> IdLangueTraductionWelnolia
    {
      get { return m_Model.IdLangueTraductionWelnolia; }
      set
      {
        if (value != m_Model.IdLangueTraductionWelnolia)
        {
          m_Model.IdLangueTraductionWelnolia = value;
          OnPropertyChanged("IdLangueTraductionWelnolia");
        }
      }
    }
    //----------------------------------------------------------------------
    public List<short> IdLangueTraductionObvoLio
    {
      get { return m_Model.IdLangueTraductionObvoLio; }
    }
    //----------------------------------------------------------------------
    public string LanguesTraduction
    {
      get
      {
        // This uses the same null-only fallback as LanguesEcriture, applied to the translation
        // languages.
        List<short> ids = IdLangueTraductionWelnolia ?? IdLangueTraductionObvoLio;

        if(ids == null)
        {
          return string.Empty;
        }

        return InstanceData.Instance.Global.IdLanguesToString(ids);
      }
    }
    //----------------------------------------------------------------------
    public string IdNoticeObvoLioPrevu
    {
      get { return m_IdNoticeObvoLioPrevu; }
      set
      {
        if (value != m_IdNoticeObvoLioPrevu)
        {
          // The normalization is the same as in the congress view model, with the raw text kept
          // here and a normalized copy in the model: "FRBNF987654321" becomes "987654321" and then
          // "98765432".
          m_IdNoticeObvoLioPrevu = value;
          m_Model.IdNoticeObvoLioPrevu = m_IdNoticeObvoLioPrevu;

          // Enlever le préfixe éventuellement
          if (m_Model.IdNoticeObvoLioPrevu.StartsWith("FRBNF"))
          {
            m_Model.IdNoticeObvoLioPrevu = m_Model.IdNoticeObvoLioPrevu.Substring(5);
          }

          // Enlever le dernier caractère Clé de Contrôle
          if (m_Model.IdNoticeObvoLioPrevu.Length == 9)
          {
            // Only a value of exactly nine characters is cut to eight.
            m_Model.IdNoticeObvoLioPrevu = m_Model.IdNoticeObvoLioPrevu.Substring(0, 8);
          }

          if (string.IsNullOrWhiteSpace(m_Model.IdNoticeObvoLioPrevu))
          {
            // A blank result is stored as null, which the indexer accepts.
            m_Model.IdNoticeObvoLioPrevu = null;
          }
          OnPropertyChanged("IdNoticeObvoLioPrevu");
        }
      }
    }

    //----------------------------------------------------------------------
    public string ARK
    {
      get { return m_Model.ARK; }
    }
    //----------------------------------------------------------------------
    public string ISNI
    {
      get { return m_Model.ISNI; }
    }

    //----------------------------------------------------------------------
    public override string Error
    {
      get
      {
        // Only the notice id column feeds the overall error text.
        return this.ConcatenatedColumnErrors(columnNames: "IdNoticeObvoLioPrevu");
      }
    }
    //----------------------------------------------------------------------
    public override string this[string columnName]
    {
      get
      {
        if (columnName == "IdNoticeObvoLioPrevu")
        {
          // Null or empty passes; otherwise the normalized value must be exactly eight characters
          // long.
          if (!string.IsNullOrEmpty(m_Model.IdNoticeObvoLioPrevu))
          {
            if(m_Model.IdNoticeObvoLioPrevu.Length != 8)
            {
              return "Id Notice ObvoLio non correct";
            }
          }
        }
        return null;
      }
    }

    private int m_IdPersonne;
    /// <summary>
    /// This is the record under edit; each reload replaces it and save sends it whole.
    /// </summary>
    private PersonneSignaletique m_Model;
    private NationalitesEditViewModel m_NationalitesEditVM;
    private ObvoLioDateViewModel m_DateNaissanceVM;
    private ObvoLioDateViewModel m_DateMortVM;
    /// <summary>
    /// This holds the notice id as typed, while the model holds the normalized value.
    /// </summary>
    private string m_IdNoticeObvoLioPrevu;
  }
}
