/*
 * Turns a BlocEvenements into a bindable list with one EvenementModel for each event in its
 * EvenementList. Each model holds a reference to its event, so edits made through the models land
 * in the block's own events.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
using SynoVex.Utility.ViewModels;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using SynoVex.Utility.Extensions;

namespace SynoVex.Welnolia.Refonte.Models.Enregistrement
{
    public class EnregistrementFichePartEvenementsModel : ObservableObject, IDataErrorInfo 
    {
        public ObservableCollection<EvenementModel> EvenementModelList { get; private set; }

        public string Error
        {
            get
            {
                throw new System.NotImplementedException();
            }
        }

        public string this[string columnName]
        {
            get
            {
                throw new System.NotImplementedException();
            }
        }

        public SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement.BlocEvenements GetData()
        {
            throw new System.NotImplementedException();
        }

        private readonly BlocEvenements m_BlocEvenement;
        public EnregistrementFichePartEvenementsModel(BlocEvenements blocEvenement)
        {
            m_BlocEvenement = blocEvenement;
            // EvenementList must not be null. The list is built once, so events added to the block
            // later do not appear, and items added to EvenementModelList are not written back to
            // the block.
            EvenementModelList = new ObservableCollection<EvenementModel>(from e in m_BlocEvenement.EvenementList
                                                                          select new EvenementModel(e));

        }
    }
}
