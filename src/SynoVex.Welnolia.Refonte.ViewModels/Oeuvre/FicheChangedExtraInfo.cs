/*
 * Event arguments that report a change to a fiche through two public fields, a ChangeType value
 * and an optional oeuvre identifier, which the raiser fills in directly.
 */
using System;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Oeuvre;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.Models;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Oeuvre;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using DC = SynoVex.Welnolia.Refonte.DataContracts;
using SC = SynoVex.Welnolia.Refonte.ServiceContracts;
using System.Windows;
using SynoVex.Utility.WCF;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Oeuvre
{
  #region FicheChangedExtraInfo

  class FicheChangedExtraInfo : EventArgs
  {
    /// <summary>
    /// Plain enum with four members; an unassigned Change field defaults to the first member,
    /// CreatedNew, whose value is zero.
    /// </summary>
    public enum ChangeType
    {
      CreatedNew,
      CompareMerge,
      CompareMergedFully,
      CompareMergedFullyToOther
    }
    public ChangeType Change;
    /// <summary>
    /// Nullable, so it stays null unless set; check HasValue before using it as an identifier.
    /// </summary>
    public int? IdOeuvre;
  }

  #endregion

}
