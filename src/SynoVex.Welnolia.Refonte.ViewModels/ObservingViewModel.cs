namespace SynoVex.Welnolia.Refonte.ViewModels {
    using System;
    using System.ComponentModel;

    using SynoVex.Utility.ViewModels;


    /// <summary>
    /// Creates a view model class from a specific model class.
    /// </summary>
    /// <typeparam name="TModel">The type of the model class to be wrapped into a view model class.</typeparam>
    public class ObservingViewModel<TModel> : ViewModelBase, IDataErrorInfo where TModel : ObservableObject, IDataErrorInfo {

        readonly PropertyObserver<TModel> m_PropertyObserver;


        public TModel Model { get; private set; }


        public virtual string Error {
            get {
                // The whole-object error is the model's error, reported under the "Model" column.
                return this["Model"];
            }
        }


        public virtual string this[string columnName] {
            get {
                if (columnName == "Model") {
                    return Model.Error;
                }

                // Any column other than "Model" throws, so bindings that validate other property
                // names on this view model will fail.
                throw new NotImplementedException();
            }
        }


        public ObservingViewModel(TModel model) {
            if (model == null) {
                throw new ArgumentNullException("model");
            }

            this.Model = model;

            this.m_PropertyObserver = new PropertyObserver<TModel>(model);
            // Any model property change is re-raised as a change of "Model", so bindings on
            // Model.X re-read and revalidate.
            this.m_PropertyObserver.RegisterHandler(OnModelPropertyChanged);
        }

        private void OnModelPropertyChanged(TModel model, string propertyName) {
            OnPropertyChanged("Model");
        }
    }
}
