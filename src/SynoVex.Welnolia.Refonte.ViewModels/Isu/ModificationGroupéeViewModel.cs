/*
 * Supplies the dialog content for a grouped writer assignment. The constructor loads the writer
 * list from the system service and puts a "no writer" choice with id 0 first. BeginModify must run
 * before Modify, because it creates the id list that Modify fills; EndModify then sends every
 * collected id with the picked writer in one BulkAssignRedacteur call. PostProcess reports success
 * whenever the picker loaded, and Error and the indexer return null, so no validation message
 * blocks the dialog.
 */
using System;
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ViewModels.Systeme;
using SynoVex.Utility.WCF;
using SynoVex.Welnolia.Refonte.Search.Enregistrement;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Isu
{
  public class ModificationGroupéeViewModel : ModificationGroupeeDialogViewModel<IsuListData>.ModificationGroupeeViewModel
  {
    public UtilisateurPickerViewModel UtilisateurPickerViewModel { private set; get; }

    public ModificationGroupéeViewModel()
    {
      IList<IdCodeLibelle<Int32>> utilisateurspp;
      try
      {
        using (var serviceHolder = ServiceFactory.CreateService<ISystemeService>())
        {
          utilisateurspp = serviceHolder.Proxy.GetUtilisateursPP("RED", 10);
        }
      }
      catch (Exception e)
      {
        ExceptionDialogViewModel.ShowDialog("Chargement de la liste des rédacteurs", e);
        // When loading fails the picker stays null, so EndModify then changes nothing and
        // PostProcess reports it as not made.
        return;
      }
      // Inserted at index 0 so the id 0 "no writer" entry comes first in the picker.
      utilisateurspp.Insert(0, new IdCodeLibelle<int>(0, "aucun", "Aucun rédacteur"));
      UtilisateurPickerViewModel = new UtilisateurPickerViewModel(utilisateurspp);
    }

    #region ModificationGroupeeViewModel
    public override void BeginModify(Int32 count)
    {
      // Presized to the number of lines about to be passed to Modify.
      m_IdIsuList = new List<int>(count);
    }

    public override void Modify(CommonLineViewModel<IsuListData> item)
    {
      // Only the entity id of each line is kept.
      m_IdIsuList.Add(item.EntiteReference.Id);
    }

    public override void EndModify()
    {
      if (UtilisateurPickerViewModel == null)
        return;
      using (var serviceHolder = ServiceFactory.CreateService<IEnregistrementDomainService>())
      {
        // A single service call covers the whole selection; picking the id 0 entry sends 0 as the
        // writer.
        serviceHolder.Proxy.BulkAssignRedacteur(m_IdIsuList, UtilisateurPickerViewModel.IdUtilisateur);
      }
    }

    public override bool PostProcess(bool cancelled)
    {
      // The cancelled flag is not consulted; the result depends only on whether the picker loaded.
      return UtilisateurPickerViewModel != null;
    }

    public override string Error
    {
      get { return null; }
    }

    public override string this[string columnName]
    {
      get { return null; }
    }
    #endregion

    private List<int> m_IdIsuList;
  }
}
