/*
 * Edits a title and its parallel titles as SingleTitreModel instances and keeps an aggregate
 * IsChanged flag. The flag is true when the main title, any parallel title, or the parallel list
 * itself has changed. A weak listener watches IsChanged on each registered SingleTitreModel and
 * recalculates the aggregate. The collection handler keeps the listener's registrations in step
 * with adds, removes and replaces. Backup captures the main title's backup, each parallel model
 * paired with its own backup, and the list flag. Restore rebuilds everything from that, and
 * GetData copies the parallel titles into the wrapped TitreDetails before returning it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Utility;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.Models
{
  public class TitreDetailsModel : ObservableObject, IDataErrorInfo
  {
    private bool m_IsChanged;
    /// <summary>
    /// Set to true on any change to the parallel list and left true. Only Restore sets it back, to
    /// the value saved by Backup.
    /// </summary>
    private bool m_IsTitreParalleleModelListChanged;
    private readonly TitreDetails m_TitreDetails;
    /// <summary>
    /// One listener is shared by the main title and all parallel titles, so registering and
    /// unregistering must match list membership.
    /// </summary>
    private readonly WeakPropertyChangedEventListener<SingleTitreModel> m_WeakPropertyChangedEventListener;

    public SingleTitreModel TitreModel { get; private set; }
    public ObservableCollection<SingleTitreModel> TitreParalleleModelList { get; private set; }

    public bool IsChanged
    {
      get
      {
        return m_IsChanged;
      }
      private set
      {
        if (value == m_IsChanged) return;

        m_IsChanged = value;
        OnPropertyChanged("IsChanged");
      }
    }

    private void CalculateIsChanged()
    {
      // The list flag keeps this true even after every remaining model reports false. For example,
      // removing a parallel title leaves IsChanged true.
      IsChanged = TitreModel.IsChanged || m_IsTitreParalleleModelListChanged || TitreParalleleModelList.Any(tpm => tpm.IsChanged);
    }

    public string GetTitreNorme()
    {
      var sb = new StringBuilder();

      sb.Append(TitreModel.TitreNorme);
      // With main title "A" and parallels "B" and "C", the result is "A = B = C". With no
      // parallels it is just the main title's TitreNorme.
      foreach (var st in TitreParalleleModelList)
      {
        sb.Append(" = ");
        sb.Append(st.TitreNorme);
      }

      return sb.ToString();
    }

    #region IDataErrorInfo Members

    public string Error
    {
      get { return this.ConcatenatedColumnErrors("TitreModel", "TitreParalleleModelList"); }
    }

    public string this[string columnName]
    {
      get
      {
        switch (columnName)
        {
          case "TitreModel":
            return TitreModel.Error;
          case "TitreParalleleModelList":
            // Reports only the first non-null error among the parallel titles, in list order.
            return TitreParalleleModelList.Select(tpm => tpm.Error).Where(s => s != null).FirstOrDefault();
          default:
            // Any other column name throws.
            throw new NotSupportedException();
        }
      }
    }

    #endregion IDataErrorInfo Members

    public TitreDetails GetData()
    {
      // Parallel titles reach m_TitreDetails.TitresParalleles only through this call.
      TitreParalleleModelList.Select(stm => stm.GetData()).AssignTo(m_TitreDetails.TitresParalleles);
      return m_TitreDetails;
    }

    public object Backup()
    {
      // Each model instance is kept with its own backup, so Restore can put the same objects back,
      // including ones removed from the list since.
      return new BackupObject { TitreModelBackup = TitreModel.Backup(),
                                TitreParalleleModelListBackup = TitreParalleleModelList.Select(tpm => Tuple.Create(tpm, tpm.Backup())).ToList(),
                                IsTitreParalleleModelListChanged = m_IsTitreParalleleModelListChanged };
    }

    public TitreDetailsModel Restore(object backup)
    {
      var backupObject = (BackupObject)backup;
      TitreModel.Restore(backupObject.TitreModelBackup);

      foreach (var tpm in TitreParalleleModelList)
      {
        // Clear raises a Reset, and the collection handler does not unregister on Reset, so
        // sources are unregistered here first.
        m_WeakPropertyChangedEventListener.UnregisterSource(tpm);
      }
      TitreParalleleModelList.Clear();
      foreach (var titreParalleleModelAndBackup in backupObject.TitreParalleleModelListBackup)
      {
        var titreParalleleModel = titreParalleleModelAndBackup.Item1;
        var titreParalleleModelBackup = titreParalleleModelAndBackup.Item2;
        // Each Add raises CollectionChanged, which registers the model again and sets the list
        // flag to true.
        TitreParalleleModelList.Add(titreParalleleModel.Restore(titreParalleleModelBackup));
      }

      // This must come after the loop, because the Adds above have just set the flag to true.
      m_IsTitreParalleleModelListChanged = backupObject.IsTitreParalleleModelListChanged;
      CalculateIsChanged();

      return this;
    }

    public TitreDetailsModel(TitreDetails titreDetails)
    {
      m_TitreDetails = titreDetails;

      TitreModel = new SingleTitreModel(titreDetails.Titre, false);
      IEnumerable<SingleTitreModel> titreParalleleModelList = titreDetails.TitresParalleles.Select(st => new SingleTitreModel(st, false));
      TitreParalleleModelList = new ObservableCollection<SingleTitreModel>(titreParalleleModelList);

      // Built with the recalculation callback and a selector naming IsChanged, so it reacts to
      // that property of each registered model.
      m_WeakPropertyChangedEventListener = new WeakPropertyChangedEventListener<SingleTitreModel>(TitreModel_IsChanged_PropertyChanged, stm => stm.IsChanged);
      m_WeakPropertyChangedEventListener.RegisterSource(TitreModel);
      foreach (var tpm in TitreParalleleModelList)
      {
        m_WeakPropertyChangedEventListener.RegisterSource(tpm);
      }
      // Subscribed after the initial models are registered, so the starting list does not count as
      // a list change.
      TitreParalleleModelList.CollectionChanged += TitreParalleleModelList_CollectionChanged;
    }

    private void TitreModel_IsChanged_PropertyChanged(SingleTitreModel singleTitreModel, PropertyChangedEventArgs e)
    {
      CalculateIsChanged();
    }

    private void TitreParalleleModelList_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
      // Any action, including Move and Reset, marks the list as changed.
      m_IsTitreParalleleModelListChanged = true;
      CalculateIsChanged();

      // Registrations follow only Add, Remove and Replace. Move keeps the same items, and Reset
      // lists no items, which is why Restore unregisters before calling Clear.
      switch (e.Action)
      {
        case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
        case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
        case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
          if (e.OldItems != null)
          {
            foreach (SingleTitreModel stm in e.OldItems)
            {
              m_WeakPropertyChangedEventListener.UnregisterSource(stm);
            }
          }
          if (e.NewItems != null)
          {
            foreach(SingleTitreModel stm in e.NewItems)
            {
              m_WeakPropertyChangedEventListener.RegisterSource(stm);
            }
          }
          break;
      }
    }

    /// <summary>
    /// Private, so only Restore can read what Backup returns as a plain object.
    /// </summary>
    private class BackupObject
    {
      public object TitreModelBackup { get; set; }
      public List<Tuple<SingleTitreModel, object>> TitreParalleleModelListBackup { get; set; }
      public bool IsTitreParalleleModelListChanged { get; set; }
    }

  }
}
