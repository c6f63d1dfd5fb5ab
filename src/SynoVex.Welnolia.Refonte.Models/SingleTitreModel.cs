/*
 * Wraps one SingleTitre data object so its five text parts can be edited and validated: each
 * setter writes through, notifies its own property and the derived TitreNorme, and marks
 * IsChanged. IDataErrorInfo checks every part for leading or trailing spaces and enforces their
 * order, so a rejected term, hidden term or first subtitle needs a libellé and a second subtitle
 * needs a first one. Backup copies the data and IsChanged into an opaque object, which Restore
 * writes back into the same wrapped instance before notifying every property.
 */
using System;
using System.ComponentModel;

using static SynoVex.Welnolia.Refonte.DataContracts.Domain.TitreDetails;
using SynoVex.Welnolia.Refonte.Shared.Extensions.Titre;
using SynoVex.Utility;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;


namespace SynoVex.Welnolia.Refonte.Models
{
  public class SingleTitreModel :
    ObservableObject,
    IDataErrorInfo
  {
    public string TermeRejete 
    {
      get { return m_SingleTitre.TermeRejete; }
      set
      {
        if (value == m_SingleTitre.TermeRejete)
          return;

        m_SingleTitre.TermeRejete = value;
        OnPropertyChanged(nameof(TermeRejete));
        // TitreNorme is computed from all the parts, so every part setter also notifies it.
        OnPropertyChanged(nameof(TitreNorme));
        // Only a caller setting IsChanged, or Restore, ever sets it back to false.
        IsChanged = true;
      }
    }


    public string Libelle 
    {
      get { return m_SingleTitre.Libelle; }
      set
      {
        if (value == m_SingleTitre.Libelle)
          return;

        m_SingleTitre.Libelle = value;
        OnPropertyChanged(nameof(Libelle));
        OnPropertyChanged(nameof(TitreNorme));
        IsChanged = true;
      }
    }


    public string TermeCache 
    {
      get { return m_SingleTitre.TermeCache; }
      set
      {
        if (value == m_SingleTitre.TermeCache)
          return;

        m_SingleTitre.TermeCache = value;
        OnPropertyChanged(nameof(TermeCache));
        OnPropertyChanged(nameof(TitreNorme));
        IsChanged = true;
      }
    }


    public string SousTitre1 
    {
      get { return m_SingleTitre.SousTitre1; }
      set
      {
        if (value == m_SingleTitre.SousTitre1)
          return;

        m_SingleTitre.SousTitre1 = value;
        OnPropertyChanged(nameof(SousTitre1));
        OnPropertyChanged(nameof(TitreNorme));
        IsChanged = true;
      }
    }


    public string SousTitre2 
    {
      get { return m_SingleTitre.SousTitre2; }
      set
      {
        if (value == m_SingleTitre.SousTitre2)
          return;

        m_SingleTitre.SousTitre2 = value;
        OnPropertyChanged(nameof(SousTitre2));
        OnPropertyChanged(nameof(TitreNorme));
        IsChanged = true;
      }
    }


    public string TitreNorme
    {
      // Recomputed on each read from the current parts; it has no field of its own.
      get { return m_SingleTitre.TitreNorme(); }
    }


    public bool IsChanged
    {
      get { return m_IsChanged; }

      set
      {
        if (value == m_IsChanged)
          return;

        m_IsChanged = value;
        OnPropertyChanged(nameof(IsChanged));
      }
    }
    private bool m_IsChanged;


    public string Error
    {
      // Built from the indexer messages of the five edited columns.
      get { return this.ConcatenatedColumnErrors(nameof(TermeRejete), nameof(Libelle), nameof(TermeCache), nameof(SousTitre1), nameof(SousTitre2)); }
    }
  

    public string this[string columnName]
    {
      get
      {
        switch (columnName)
        {
          case nameof(TermeRejete):
            return CheckNeedsTrim(TermeRejete, "terme rejeté");

          case nameof(Libelle):

            // Only the exact empty string counts as missing; a null Libelle goes to CheckNeedsTrim
            // instead.
            if (Libelle == "")
            {
              // When empty libellés are allowed, this falls through to the dependency checks, e.g.
              // Libelle "" with TermeCache "x" gives the terme caché message.
              if (!m_AllowEmptyTitre)
                return "libellé obligatoire";
            }
            else
              return CheckNeedsTrim(Libelle, "libellé");

            // Reached only with an empty Libelle that is allowed; a non-empty libellé has already
            // returned its trim check.
            if (!string.IsNullOrWhiteSpace(TermeRejete))
              return "Un terme rejeté nécessite un libelle";

            if (!string.IsNullOrWhiteSpace(TermeCache))
              return "Un terme caché nécessite un libelle";

            // SousTitre2 is not checked here; an orphan second subtitle is reported on SousTitre1.
            if (!string.IsNullOrWhiteSpace(SousTitre1))
              return "Un sous-titre nécessite un libelle";

            return null;

          case nameof(TermeCache):
            return CheckNeedsTrim(TermeCache, "terme caché");

          case nameof(SousTitre1):

            // An empty first subtitle is valid unless SousTitre2 holds text.
            if (SousTitre1 == "")
            {
              if (!string.IsNullOrWhiteSpace(SousTitre2))
                return "Un sous-sous-titre nécessite un sous-titre";

              return null;
            }
            else
              return CheckNeedsTrim(SousTitre1, "sous-titre");

          case nameof(SousTitre2):
            return CheckNeedsTrim(SousTitre2, "sous-sous-titre");

          default:
            // Any column other than the five edited parts throws.
            throw new NotSupportedException();
        }
      }
    }


    private string CheckNeedsTrim(string s, string name)
    {
      // Null means no error, matching the IDataErrorInfo convention that the indexer returns.
      if (!s.NeedsTrim())
        return null;

      return $"{name} ne peut pas commencer ni terminer par des espaces";
    }


    private readonly SingleTitre m_SingleTitre;
    private readonly bool m_AllowEmptyTitre;


    public SingleTitre GetData()
    {
      return m_SingleTitre;
    }


    private class BackupObject
    {
      public SingleTitre SingleTitreBackup { get; set; }
      public bool        IsChangedBackup   { get; set; }
    }

    
    public object Backup()
    {
      // The data goes into a fresh SingleTitre through CopyTo, rather than the backup keeping a
      // reference to the wrapped object.
      var backup = new BackupObject() 
      { SingleTitreBackup = new SingleTitre(), IsChangedBackup = IsChanged, };
      m_SingleTitre.CopyTo(backup.SingleTitreBackup);
      return backup;
    }
    
    
    public SingleTitreModel Restore(object backup)
    {
      // Accepts only what Backup returned; an object of another type makes the cast throw.
      var b = (BackupObject)backup;
      b.SingleTitreBackup.CopyTo(m_SingleTitre);
      // Written to the field, bypassing the IsChanged setter; OnAllPropertiesChanged then notifies
      // every property at once.
      m_IsChanged = b.IsChangedBackup;
      OnAllPropertiesChanged();
      return this;
    }


    /// <summary>
    /// singleTitre is kept by reference, so edits go straight into the caller's object;
    /// allowEmptyTitre decides whether an empty libellé is an error.
    /// </summary>
    public SingleTitreModel(SingleTitre singleTitre, bool allowEmptyTitre = false)
    {
      m_SingleTitre      = singleTitre;
      m_AllowEmptyTitre  = allowEmptyTitre;
      m_IsChanged        = false;
    }
  }
}
