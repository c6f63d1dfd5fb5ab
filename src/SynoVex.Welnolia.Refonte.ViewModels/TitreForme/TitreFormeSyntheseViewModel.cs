/*
 * Holds the TitreFormeData for a titre forme synthesis, taken as given or fetched by entity
 * reference.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.TitreForme
{
    using System;

    using SynoVex.Utility.ViewModels;

    using SynoVex.Welnolia.Refonte.ClientLayer.Services;
    using SynoVex.Welnolia.Refonte.Constants;
    using SynoVex.Welnolia.Refonte.DataContracts.Data;
    using SynoVex.Welnolia.Refonte.DataContracts.Data.TitreForme;

    public class TitreFormeSyntheseViewModel : ViewModelBase
    {
        #region Constructor

        [Obsolete]
        public TitreFormeSyntheseViewModel(EntiteReference entiteReference)
        {
            // Only references of the titre forme entity type are accepted; any other type throws
            // ArgumentException before the service is called.
            if (entiteReference.IdTypeEntite != Constants.Global.TypeEntite.IdTitreForme)
            {
                throw new ArgumentException();
            }
            using (var serviceHolder = ServiceFactory.CreateService<ServiceContracts.ITitreFormeService>())
            {
                // Fetched synchronously by id; the using block then disposes the service holder.
                Data = serviceHolder.Proxy.GetTitreFormeData(entiteReference.Id);
            }
        }

        public TitreFormeSyntheseViewModel(TitreFormeData titreFormeData)
        {
            // Stored as given, with no fetch and no check.
            Data = titreFormeData;
        }

        #endregion Constructor

        public TitreFormeData Data { get; private set; }
    }
}
