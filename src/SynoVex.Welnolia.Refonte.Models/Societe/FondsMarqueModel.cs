/*
 * Models a marque fonds as a read-only node. It records whether idActeurJuridique owns it and
 * builds its séries and enregistrements child models through the ModelFactory, passing the same id
 * down. Its lists are built once in the constructor and never change.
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
    public class FondsMarqueModel : ObservableObject
    {
        #region Data
        private FondsMarqueData m_FondsMarqueData;
        #endregion

        #region Properties
        public bool IsOwned { get; private set; }
        public FondsListData FondsListData { get { return m_FondsMarqueData.FondsListData; } }

        public ReadOnlyCollection<FondsSerieModel> FondsSerieModelList { get; private set; }

        public ReadOnlyCollection<FondsEnregistrementModel> FondsEnregistrementModelList { get; private set; }
        #endregion

        internal FondsMarqueModel(FondsMarqueData fondsMarqueData, int idActeurJuridique, ModelFactory modelFactory)
        {
            m_FondsMarqueData = fondsMarqueData;

            // FondsListData and its proprietaire must be non-null, since the Id is read directly;
            // equality with idActeurJuridique alone decides IsOwned.
            IsOwned = (m_FondsMarqueData.FondsListData.ActeurJuridiqueProprietaire.Id == idActeurJuridique);

            // Each list is filled only when its source collection exists; otherwise the property
            // stays null, while an empty source gives an empty list.
            if (m_FondsMarqueData.FondsSerieDataCollection != null)
            {
                var fsml = from fsd in m_FondsMarqueData.FondsSerieDataCollection
                           select modelFactory.GetModel(fsd, idActeurJuridique);

                FondsSerieModelList = new ReadOnlyCollection<FondsSerieModel>(fsml.ToList());
            }

            if (m_FondsMarqueData.FondsEnregistrementDataCollection != null) 
            {
                var fsem = from fed in m_FondsMarqueData.FondsEnregistrementDataCollection
                           select modelFactory.GetModel(fed, idActeurJuridique);

                FondsEnregistrementModelList = new ReadOnlyCollection<FondsEnregistrementModel>(fsem.ToList());
            }
        }
    }
}
