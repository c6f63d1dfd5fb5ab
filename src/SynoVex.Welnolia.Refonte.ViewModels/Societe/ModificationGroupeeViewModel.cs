/*
 * Reassigns the "suivi par" user of several companies at once in the grouped-modification dialog.
 * The caller must call BeginModify first, which creates the id list, then Modify once per selected
 * line to collect its id, then EndModify. EndModify sends all the collected ids with the chosen
 * user in one service call.
 */
using System;
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Societe
{
   public class ModificationGroupeeViewModel : ModificationGroupeeDialogViewModel<SocieteListData>.ModificationGroupeeViewModel
   {
      public ModificationGroupeeViewModel()
      {
         try
         {
            IList<IdCodeLibelle<int>> utilisateurList;
            using (var proxy = ServiceFactory.CreateService<ISystemeService>())
            {
               utilisateurList = proxy.Proxy.GetUtilisateursPP("CRE");
            }
            // Id 0, labelled "Inconnu", is listed first, ahead of the users, who are shown by
            // their code.
            SuiviParList = new List<IdLibelle<int>>{IdLibelle.New(0, "Inconnu")};
            foreach (var utilisateur in utilisateurList)
            {
               SuiviParList.Add(new IdLibelle<int>(utilisateur.Id, utilisateur.Code));
            }
            OnPropertyChanged("SuiviParList");
         }
         catch (Exception e)
         {
            // If loading fails, the error is shown and SuiviParList stays null, leaving no choices
            // to bind.
            ExceptionDialogViewModel.ShowDialog("Chargement de la liste des utilisateurs", e);
         }
      }

      #region Public Properties

      public List<IdLibelle<int>> SuiviParList { get; private set; }

      #endregion Public Properties

      #region Private Members

      private int? m_IdUtilisateurSuiviPar;
      private List<int> m_IdSocieteMarqueList;

      #endregion Private Members

      #region Overrides

      public override void BeginModify(int count)
      {
         // Capacity is set to the announced line count; calling Modify before this would fail on a
         // null list.
         m_IdSocieteMarqueList = new List<int>(count);
      }

      public override void Modify(CommonLineViewModel<SocieteListData> item)
      {
         m_IdSocieteMarqueList.Add(item.EntiteReference.Id);
      }

      public int? IdUtilisateurSuiviPar
      {
         get
         {
            return m_IdUtilisateurSuiviPar;
         }
         set
         {
            if (m_IdUtilisateurSuiviPar != value)
            {
               m_IdUtilisateurSuiviPar = value;
               OnPropertyChanged("IdUtilisateurSuiviPar");
            }
         }
      }

      public override void EndModify()
      {
         using (var proxy = ServiceFactory.CreateService<ISocieteDomainService>())
         {
            // The nullable user id is passed unchanged, so null is sent when nothing is selected.
            proxy.Proxy.BulkAssignSuiviPar(m_IdSocieteMarqueList, IdUtilisateurSuiviPar);
         }
      }

      public override bool PostProcess(bool cancelled)
      {
         // Reports true whether or not the run was cancelled.
         return true;
      }
      #endregion

      #region Error
      public override string Error
      {
         get
         {
            // No validation: both Error and the indexer return null for every column.
            return null;
         }
      }

      public override string this[string columnName]
      {
         get
         {
            return null;
         }
      }
      #endregion
   }
}
