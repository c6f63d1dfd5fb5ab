/*
 * Builds a read-only tree for one fonds relative to idActeurJuridique. The constructor records
 * whether that id owns the fonds and turns each non-null child collection of marques, séries and
 * enregistrements into a read-only list of models through the given ModelFactory. The same
 * idActeurJuridique is passed to every child, so ownership anywhere in the tree is judged against
 * one id. Nothing changes after construction.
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
    public class FondsActeurJuridiqueModel : ObservableObject
    {
        #region Data
        private FondsActeurJuridiqueData m_FondsActeurJuridiqueData;
        #endregion

        #region Properties
        public bool IsOwned { get; private set; }
        public FondsListData FondsListData { get { return m_FondsActeurJuridiqueData.FondsListData; } }

        public ReadOnlyCollection<FondsMarqueModel> FondsMarqueModelList { get; private set; }

        public ReadOnlyCollection<FondsSerieModel> FondsSerieModelList { get; private set; }

        public ReadOnlyCollection<FondsEnregistrementModel> FondsEnregistrementModelList { get; private set; }
        #endregion

        internal FondsActeurJuridiqueModel(FondsActeurJuridiqueData fondsActeurJuridiqueData, int idActeurJuridique, ModelFactory modelFactory)
        {
            m_FondsActeurJuridiqueData = fondsActeurJuridiqueData;

            // IsOwned is true only when the proprietaire's Id equals idActeurJuridique, for
            // example 12 and 12. The Id is read with no null check, so FondsListData and its
            // ActeurJuridiqueProprietaire must both be set.
            IsOwned = (m_FondsActeurJuridiqueData.FondsListData.ActeurJuridiqueProprietaire.Id == idActeurJuridique);

            // A null source collection leaves the matching list property null rather than empty,
            // so consumers must test each list for null. A non-null source gives one model per
            // item, in source order.
            if (m_FondsActeurJuridiqueData.FondsMarqueDataCollection != null)
            {
                var fmml = from fmd in m_FondsActeurJuridiqueData.FondsMarqueDataCollection
                           select modelFactory.GetModel(fmd, idActeurJuridique);

                FondsMarqueModelList = new ReadOnlyCollection<FondsMarqueModel>(fmml.ToList());
            }

            if (m_FondsActeurJuridiqueData.FondsSerieDataCollection != null)
            {
                var fsml = from fsd in m_FondsActeurJuridiqueData.FondsSerieDataCollection
                           select modelFactory.GetModel(fsd, idActeurJuridique);

                FondsSerieModelList = new ReadOnlyCollection<FondsSerieModel>(fsml.ToList());
            }

            if (m_FondsActeurJuridiqueData.FondsEnregistrementDataCollection != null)
            {
                var fsem = from fed in m_FondsActeurJuridiqueData.FondsEnregistrementDataCollection
                           select modelFactory.GetModel(fed, idActeurJuridique);

                FondsEnregistrementModelList = new ReadOnlyCollection<FondsEnregistrementModel>(fsem.ToList());
            }
        }
    }
}
