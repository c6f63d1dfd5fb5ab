/*
 * Wraps an EntiteGestion data object so Etat and Statut can be bound and edited: each property
 * reads and writes straight through to the wrapped object and raises a change notification only
 * when the value differs. Validation through IDataErrorInfo reports no errors for the entity or
 * any column.
 */
using System.ComponentModel;

using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Utility.ViewModels;


namespace SynoVex.Welnolia.Refonte.Models
{
  public class EntiteGestionModel :
    ObservableObject,
    IDataErrorInfo
  {
    public Etat Etat
    {
      get { return EntiteGestion.Etat; }
      set
      {
        if (value == EntiteGestion.Etat)
          return;

        EntiteGestion.Etat = value;
        OnPropertyChanged(nameof(Etat));
      }
    }


    public Statut Statut
    {
      get { return EntiteGestion.Statut; }
      set
      {
        if (value == EntiteGestion.Statut)
          return;

        EntiteGestion.Statut = value;
        OnPropertyChanged(nameof(Statut));
      }
    }


    public string Error
    {
      get { return null; }
    }


    public string this[string columnName]
    {
      get { return null; }
    }

    
    public EntiteGestion EntiteGestion { get; private set; }


    /// <summary>
    /// Internal, so code outside this assembly obtains it through ModelFactory.GetModel rather than
    /// constructing it; a null entity throws at once.
    /// </summary>
    internal EntiteGestionModel(EntiteGestion entiteGestion)
    {
      if (entiteGestion == null)
        throw new System.ArgumentNullException(nameof(entiteGestion));

      EntiteGestion = entiteGestion;
    }
  }
}
