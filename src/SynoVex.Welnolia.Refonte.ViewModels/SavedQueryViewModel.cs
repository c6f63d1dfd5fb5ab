/*
 * Wraps a saved query record for display, reading the id, type, name, creation date and search
 * text from the model, and writing name changes straight into it. Load fetches the full query from
 * the system service using the record's id.
 */
using System;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Systeme;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    public class SavedQueryViewModel : ViewModelBase
    {
        #region Construction

        public SavedQueryViewModel(RequeteSauvee model)
        {
            Model = model;
        }

        #endregion

        #region Propriétés

        public int Id { get { return Model.Id; } }

        public byte IdType { get { return Model.IdType; } }

        public string TypeLibelle
        {
            // The label comes from the shared InstanceData lookup for this type code, not from the
            // record itself.
            get { return InstanceData.Instance.Systeme.TypeRequeteSauvee.GetLibelle(IdType); }
        }

        public string QueryName
        {
            get { return Model.QueryName; }
            set
            {
                if (value != Model.QueryName)
                {
                    Model.QueryName = value;
                    OnPropertyChanged("QueryName");
                }
            }
        }

        public DateTime DateCreation { get { return Model.DateCreation; } }

        public string SearchExpressionText { get { return Model.SearchExpressionText; } }

        public readonly RequeteSauvee Model;

        #endregion
        internal object Load()
        {
            try
            {
                // The service wrapper is disposed when the call returns or throws.
                using (var service = ServiceFactory.CreateService<ISystemeService>())
                {
                    return service.Proxy.LoadQuery(Id);
                }
            }
            catch (Exception e)
            {
                // Any failure is shown in the exception dialog and the method returns null, so
                // callers receive null rather than an exception.
                ExceptionDialogViewModel.ShowDialog(e);
            }

            return null;
        }
    }
}
