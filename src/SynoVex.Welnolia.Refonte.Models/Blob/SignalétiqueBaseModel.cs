/*
 * Wraps a SignalétiqueBase record for data binding. Linked records are edited in an observable
 * copy, and each change to that copy resets CategorieBlob (SimpleSignalétique when empty,
 * otherwise TableDesMatièresSignalétique) and raises change notices. The IDataErrorInfo indexer
 * checks the category against the list and checks EAN uniqueness. Data does not show list edits
 * until GetData writes the copy back.
 */
using System.Linq;
using System.ComponentModel;
using System.Collections.ObjectModel;

using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Welnolia.Refonte.Constants.Blob;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Blob;

namespace SynoVex.Welnolia.Refonte.Models.Blob
{
    public abstract class SignalétiqueBaseModel<TData> : ObservableObject, IDataErrorInfo where TData : SignalétiqueBase
    {
        protected TData m_Data;

        public SignalétiqueBaseModel(TData data)
        {
            this.m_Data = data;
            // The copy is taken once, and the handler below does not run for these initial items,
            // so a stored category that disagrees with the list stays until the first edit and
            // shows up in validation.
            EnregistrementLiéList = new ObservableCollection<SignalétiqueBase.EnregistrementLié>(data.EnregistrementLiéList); 
            EnregistrementLiéList.CollectionChanged +=
                (e, m) =>
                {
                    if (EnregistrementLiéList.Count == 0)
                        CategorieBlob = CategorieBlob.SimpleSignalétique;
                    else
                        this.CategorieBlob = CategorieBlob.TableDesMatièresSignalétique;

                    OnPropertyChanged("EnregistrementLiéList");
                };
        }

        public abstract string Error { get; }

        public CategorieBlob CategorieBlob
        {
            get { return m_Data.CategorieBlob; }
            set
            {
                if (value != m_Data.CategorieBlob)
                {
                    m_Data.CategorieBlob = value;
                    OnPropertyChanged("CategorieBlob");
                }
            }
        }

        public ObservableCollection<SignalétiqueBase.EnregistrementLié> EnregistrementLiéList { get; private set; }

        public TData Data
        {
            get { return this.m_Data; }
        }

        public virtual string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "CategorieBlob":
                        // An empty list under TableDesMatièresSignalétique fails, as does a
                        // non-empty list under any other category; every other combination passes.
                        if (EnregistrementLiéList.Count == 0 && CategorieBlob == CategorieBlob.TableDesMatièresSignalétique)
                            return "Il manque des enregistrements liés";
                        else if (EnregistrementLiéList.Count == 0 || CategorieBlob == Constants.Blob.CategorieBlob.TableDesMatièresSignalétique)
                            return null;
                        else
                            return "Il y a des enregistrements liés";
                    case "EnregistrementLiéList":
                        // Two links sharing one IdEan form a group of count 2, which triggers the
                        // error.
                        if (EnregistrementLiéList.GroupBy(el => el.IdEan).Where(perIdEan => perIdEan.Count() > 1).Any())
                            return "Il y a plusieurs liens vers le même EAN d'un enregistrement";
                        else
                            return null;
                    default:
                        // Any other column name throws, so Error implementations may ask only for
                        // the two names above.
                        throw new System.NotImplementedException();
                }
            }
        }

        public virtual TData GetData()
        {
            this.EnregistrementLiéList.AssignTo(this.m_Data.EnregistrementLiéList);
            return this.m_Data;
        }
    }
}
