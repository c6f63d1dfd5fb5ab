using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.ClientLayer.Enregistrement;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    /// <summary>
    /// Document ISBD de l'enregistrement (présenté en Lecture-seule)
    /// </summary>
    public class EnregistrementISBD : LazyLoadModel<string>
    {
        private int m_IdEnregistrement;

        /// <summary>
        /// Only the id is kept. Nothing is fetched until Load runs.
        /// </summary>
        public EnregistrementISBD(int idEnregistrement)
            : base(true)
        {
            m_IdEnregistrement = idEnregistrement;
        }

        public string Document { get { return Content; } }

        /// <summary>
        /// Asks for a one-element list and uses element 0, so an empty reply throws instead of
        /// giving an empty document.
        /// </summary>
        protected override string Load()
        {
            //on ne peut pas appeler GetEditable ici
            //en effet celle de DataService est acessible que en interne
            //j'ai donc crée une méthode GetISBDData qui renvoit sous forme d'un IList le mm resultat que Data.Module[0]
            IList<EnregistrementISBDData> data;

            using (var serviceHolder = ServiceFactory.CreateService<IEnregistrementService>())
                data = serviceHolder.Proxy.GetISBDData(new List<int> { m_IdEnregistrement });
            return new ISBDGenerator(data[0]).Generate();
        }

        /// <summary>
        /// Document only reads Content, so its change notice has to be raised here.
        /// </summary>
        protected override void OnContentChanged()
        {
            OnPropertyChanged("Document");
        }
    }
}
