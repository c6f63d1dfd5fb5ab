/*
 * Pairs a FondsEnregistrementData record with a bindable FondsListData. It decides once, at
 * construction, whether the record's owner is the legal actor the caller passed in.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.Models.Societe
{
  public class FondsEnregistrementModel : ObservableObject
  {
    private FondsListData m_FondsListData;

    /// <summary>
    /// Fixed at construction. It is true only when IdActeurJuridiqueProprietaire equals the
    /// idActeurJuridique given to the constructor.
    /// </summary>
    public bool IsOwned { get; private set; }
    public FondsEnregistrementData FondsEnregistrementData { get; private set; }

    public FondsListData FondsListData
    {
      get
      {
        return m_FondsListData;
      }
      set
      {
        // Only a different value replaces the data and raises FondsListData.
        if (value == m_FondsListData) return;

        m_FondsListData = value;
        OnPropertyChanged("FondsListData");
      }
    }

    internal FondsEnregistrementModel(FondsEnregistrementData fondsEnregistrementData, int idActeurJuridique)
    {
      FondsEnregistrementData = fondsEnregistrementData;
      IsOwned = fondsEnregistrementData.IdActeurJuridiqueProprietaire == idActeurJuridique;
    }
  }
}
