/*
 * Builds the detail summary for one suppression row. The constructor synchronously fetches the
 * full suppression data by movement id and sets a message saying whether the paper EAN matched a
 * record. The ONIX view and the record summary are built on first read and then cached. The
 * validation and edit interfaces have empty bodies, so the object never reports errors and ignores
 * edit transactions.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX;
using System.ComponentModel;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.WCF;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
using SynoVex.Welnolia.Refonte.Search.ImportONIX;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.Search;

namespace SynoVex.Welnolia.Refonte.ViewModels.ImportONIX
{
  public class SuppressionSyntheseViewModel : ViewModelBase, IDataErrorInfo, IEditableObject
  {
    SuppressionListData m_ListData;
    SuppressionData m_Data;
    ONIXViewModel m_ONIX;
    EnregistrementSyntheseViewModel m_SyntheseEnregistrement;

    public SuppressionSyntheseViewModel(SuppressionListData data)
    {
      this.m_ListData = data;
      // Load runs from the constructor with no exception handling, so a failed service call makes
      // the constructor throw.
      Load();
    }

    void Load()
    {
      using (var service = ServiceFactory.CreateService<IImportONIXService>())
        m_Data = service.Proxy.GetSuppressionData(m_ListData.IdMouvement);

      // A null IdEnregistrementPapier means the paper EAN matched no record, and the message says
      // so.
      if (m_Data.IdEnregistrementPapier == null)
      {
        MessageSynthese = "EAN Papier " + m_ListData.EANPapier + " non trouvé en base";
      }
      else
      {
        MessageSynthese = "EAN Papier " + m_ListData.EANPapier;
      }
    }

    public SuppressionListData Content
    {
      get { return this.m_ListData; }
    }

    public SuppressionData Content2
    {
      get { return m_Data; }
    }

    public string MessageSynthese { get; set; }

    public ONIXViewModel ONIX
    {
      get
      {
        if (m_ONIX == null)
        {
          // Uses IdDernierMouvement from the list row, not the IdMouvement used to load m_Data.
          m_ONIX = new ONIXViewModel(new EntiteReference(Constants.Global.TypeEntite.IdMouvement, m_ListData.IdDernierMouvement));
        }
        return m_ONIX;
      }
    }

    public EnregistrementSyntheseViewModel SyntheseEnregistrement
    {
      get
      {
        if (m_SyntheseEnregistrement == null)
        {
          // Returns null when no paper record exists. Nothing is cached in that case, so the check
          // runs again on each read.
          if (m_Data.IdEnregistrementPapier != null)
          {
            var enregistrementVM = EnregistrementViewModel.FindOrCreate(new EntiteReference(Constants.Global.TypeEntite.IdEnregistrement, m_Data.IdEnregistrementPapier.Value), true);
            m_SyntheseEnregistrement = new ViewModels.Enregistrement.EnregistrementSyntheseViewModel(enregistrementVM);
          }
        }
        return m_SyntheseEnregistrement;
      }
    }

    /// <summary>
    /// The edit methods do nothing, so edits are neither buffered nor rolled back.
    /// </summary>
    public void BeginEdit()
    {
    }

    public void CancelEdit()
    {
    }

    public void EndEdit()
    {
    }

    /// <summary>
    /// Both members return null, so this object never reports a validation error.
    /// </summary>
    public string Error
    {
      get { return null; }
    }

    public string this[string columnName]
    {
      get { return null; }
    }
  }
}
