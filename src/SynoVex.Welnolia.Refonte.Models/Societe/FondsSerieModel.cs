/*
 * Models a série fonds as a read-only node that can hold further séries as well as
 * enregistrements. Child models come from the ModelFactory, each given the same idActeurJuridique,
 * so ownership at every depth is judged against one id. The lists are built once at construction
 * and never change.
 */
using System.Collections.ObjectModel;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Societe;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using System.Collections.ObjectModel;

namespace SynoVex.Welnolia.Refonte.Models.Societe
{
    public class FondsSerieModel : ObservableObject
    {
        #region Data

        private FondsSerieData m_FondsSerieData;
        #endregion

        #region Properties

        public bool IsOwned { get; private set; }
        public FondsListData FondsListData { get { return m_FondsSerieData.FondsListData; } }

        public ReadOnlyCollection<FondsSerieModel> FondsSerieModelList { get; private set; }

        public ReadOnlyCollection<FondsEnregistrementModel> FondsEnregistrementModelList { get; private set; }
        #endregion

        internal FondsSerieModel(FondsSerieData fondsSerieData, int idActeurJuridique, ModelFactory modelFactory)
        {
            m_FondsSerieData = fondsSerieData;

            // A série with no ActeurJuridiqueProprietaire gets IsOwned false instead of failing;
            // otherwise IsOwned is true only when its Id equals idActeurJuridique. FondsListData
            // itself must still be non-null.
            IsOwned = m_FondsSerieData.FondsListData.ActeurJuridiqueProprietaire != null && m_FondsSerieData.FondsListData.ActeurJuridiqueProprietaire.Id == idActeurJuridique;

            // A null child collection leaves its list property null; a non-null one becomes a list
            // with one model per item, in source order, and an empty one gives an empty list.
            if (m_FondsSerieData.FondsSerieDataCollection != null)
            {
                var fsml = from fsd in m_FondsSerieData.FondsSerieDataCollection
                           select modelFactory.GetModel(fsd, idActeurJuridique);

                FondsSerieModelList = new ReadOnlyCollection<FondsSerieModel>(fsml.ToList());
            }

            if (m_FondsSerieData.FondsEnregistrementDataCollection != null)
            {
                var fsem = from fed in m_FondsSerieData.FondsEnregistrementDataCollection
                           select modelFactory.GetModel(fed, idActeurJuridique);

                FondsEnregistrementModelList = new ReadOnlyCollection<FondsEnregistrementModel>(fsem.ToList());
            }
        }
    }
}
