using System;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Entree;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Exemplaire;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Formulaire;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Oeuvre;
using SynoVex.Welnolia.Refonte.DataContracts.Data.WithVentilation;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.Configuration;
using SynoVex.Welnolia.Refonte.Models;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Entree;
using SynoVex.Welnolia.Refonte.Search.Exemplaire;
using SynoVex.Welnolia.Refonte.Search.Formulaire;
using SynoVex.Welnolia.Refonte.Search.Oeuvre;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using DC = SynoVex.Welnolia.Refonte.DataContracts;
using SC = SynoVex.Welnolia.Refonte.ServiceContracts;
using System.Windows;
using SynoVex.Utility.WCF;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.SharedTools;
using SynoVex.Utility.ViewModels;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Reference;

namespace SynoVex.Welnolia.Refonte.ViewModels.Oeuvre
{
  #region FicheChangedExtraInfo

  /// <summary>
  /// Event arguments telling how a sheet changed: ChangeType gives the operation, and the nullable
  /// IdOeuvre may carry no work id.
  /// </summary>
  class FicheChangedExtraInfo : EventArgs
  {
    public enum ChangeType
    {
      CreatedNew,
      CompareMerge,
      CompareMergedFully,
      CompareMergedFullyToOther
    }
    public ChangeType Change;
    public int? IdOeuvre;
  }

  #endregion

}
