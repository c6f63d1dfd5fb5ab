using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Oeuvre;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
using SynoVex.Welnolia.Refonte.Search.Oeuvre;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using SynoVex.Utility.WCF;

namespace SynoVex.Welnolia.Refonte.ViewModels.Oeuvre
{
  /// <summary>
  /// Vue-modèle de l'accès aux œuvres obsolètes
  /// </summary>
  public class OeuvreObsoleteAccessViewModel : AccessPanelViewModel
  {
    /// <summary>
    /// Liste d'œuvre connue du VM
    /// </summary>
    public OeuvreListViewModel OeuvreListViewModel { get; private set; }
    /// <summary>
    /// Commande de rafraîchissement de la liste
    /// </summary>
    public ICommand RefreshCommand { get; private set; }
    /// <summary>
    /// Commande de suppression des œuvres cochées
    /// </summary>
    public ICommand DeleteCommand { get; private set; }

    /// <summary>
    /// Constructeur
    /// </summary>
    public OeuvreObsoleteAccessViewModel()
    {
      Title = "Œuvres obsolètes";
      RefreshCommand = new DelegateCommand(Refresh);
      DeleteCommand = new DelegateCommand(Delete, CanDelete);
      OeuvreListViewModel = new OeuvreListViewModel(true, false, false);
      Refresh();
    }

    /// <summary>
    /// Recherche les œuvres obsolètes (EtatTypeValeur=0)
    /// </summary>
    public void Refresh()
    {
      // Lists only works in the Obsolete state.
      var oeuvreQuery = new OeuvreQuery { Gestion = { EtatCollection = { Etat.@default } } };
      var oeuvreResultList = OeuvreListViewModel.Load(oeuvreQuery);
      OeuvreListViewModel.Refresh(oeuvreQuery, oeuvreResultList);
    }

    /// <summary>
    /// Suppression des œuvres cochées dans la liste des œuvres obsolètes
    /// </summary>
    public void Delete()
    {
      // On sauvegarde les id à supprimer avant de rafraichir
      if (!OeuvreListViewModel.HasChecked)
      {
        return;
      }
      // Ids are captured now because the final Refresh rebuilds the list and drops the checks.
      var idOeuvrModelList = OeuvreListViewModel.EnumerateChecked().Select(old => old.EntiteReference.Id).ToList();
      List<int> idOeuvreOiapP;
      try
      {
        // The server returns the checked ids that have OIAP links. If this fails, nothing is
        // deleted and the list is not refreshed.
        using (ServiceHolder<IOeuvreDomainService> serviceOeuvreDomain = ServiceFactory.CreateService<IOeuvreDomainService>())
        {
          // Signalement des œuvres ayant des OIAP
          idOeuvreOiapP = serviceOeuvreDomain.Proxy.ReportHavingOeuvresIdentiques(idOeuvrModelList);
        }
      }
      catch (Exception ex)
      {
        ExceptionDialogViewModel.ShowDialog(ex);
        return;
      }

      // Recherche des OIAP avec demande de feedback utilisateur
      bool shouldDeleteOiapP = false;
      // Asks only when some works have links. Yes deletes them with the rest, No removes them from
      // the ids to delete, and Cancel or any other reply stops without deleting or refreshing.
      if (idOeuvreOiapP.Count != 0)
      {
        var messageBoxReply = UIVisualizerService.ShowQuestion(
              MessageBoxReply.Yes | MessageBoxReply.No | MessageBoxReply.Cancel,
              "Voulez-vous supprimer ces œuvres aussi", "Certaines œuvres ont un lien OIAP");
        switch (messageBoxReply)
        {
          case MessageBoxReply.Yes:
            shouldDeleteOiapP = true;
            break;
          case MessageBoxReply.No:
            shouldDeleteOiapP = false;
            // On supprime les œuvres dont l'OIAP est non-vide de notre liste d'œuvres à supprimer
            foreach (var id in idOeuvreOiapP)
            {
              idOeuvrModelList.Remove(id);
            }
            break;
          case MessageBoxReply.Cancel:
          default:
            return;
        }
      }

      // Suppression d'œuvres obsolètes
      try
      {
        // After No, the list may be empty; the delete call is still made with it.
        using (var serviceOeuvreDomain = ServiceFactory.CreateService<IOeuvreDomainService>())
        {
          serviceOeuvreDomain.Proxy.DeleteOeuvresObsoletes(idOeuvrModelList, shouldDeleteOiapP);
        }
      }
      catch (RetryableServerException ex)
      {
        // On sait que c'est ServerException qui enrobe une erreur SQL
        var sqlEx = ex.InnerException as SqlException;
        // A SqlException inside a RetryableServerException is reported as a state change since the
        // list was shown; the message is singular when one id was sent.
        if (sqlEx != null)
        {
          // Message lorsque le serveur signale que les œuvres ont changé de statut entre le premier écran
          // et la suppression effective
          string s;
          if (idOeuvrModelList.Count == 1)
          {
            s = "L'œuvre n'est entretemps plus obsolète et ne peut pas être supprimée";
          }
          else
          {
            s = "Une ou plusieurs œuvres ne sont entretemps plus obsolètes et ne peuvent pas être supprimées";
          }
          UIVisualizerService.ShowError(MessageBoxReply.OK, s, "Erreur de suppression");
        }
        else
        {
          ExceptionDialogViewModel.ShowDialog(ex.InnerException);
        }
      }
      catch (Exception ex)
      {
        ExceptionDialogViewModel.ShowDialog(ex);
      }

      // Runs after success and after a handled failure, so the list reflects the server state.
      Refresh();
    }

    /// <summary>
    /// CanExecute of DeleteCommand.
    /// </summary>
    public bool CanDelete()
    {
      return OeuvreListViewModel.HasChecked;
    }
  }
}
