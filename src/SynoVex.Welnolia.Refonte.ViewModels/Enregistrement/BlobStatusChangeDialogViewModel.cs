/*
 * Offers a choice among a given set of blob categories and checks the pick. The constructor looks
 * up each allowed category in the global category dictionary and adds the labelled entry to the
 * list the view binds to, in the caller's order. The chosen category is held separately. Through
 * IDataErrorInfo, both Error and the indexer reject any choice whose id matches no entry of that
 * list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using SynoVex.Welnolia.Refonte.ClientLayer;
using InstanceData = SynoVex.Welnolia.Refonte.ClientLayer.InstanceData;
using SynoVex.Welnolia.Refonte.Constants.Blob;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Utility.ViewModels;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.WCF;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    [Obsolete("No longer used")]
    public class BlobStatusChangeDialogViewModel
        : ViewModelBase, IDataErrorInfo
    {
        private readonly EanAttachment.BlobEntry m_Model ;
        private readonly ObservableCollection<IdLibelle<CategorieBlob>> m_CategoriesBlob;
        private CategorieBlob m_CategorieBlob;

        /// <summary>
        /// Each allowed category must be a key of the global dictionary, otherwise the indexer
        /// throws KeyNotFoundException; a category given twice is listed twice.
        /// </summary>
        public BlobStatusChangeDialogViewModel(EanAttachment.BlobEntry model, IEnumerable<CategorieBlob> validIdCategoriesBlob)
        {
            m_Model = model;
            
            m_CategoriesBlob = new ObservableCollection<IdLibelle<CategorieBlob>>() ;

            IDictionary<CategorieBlob, IdLibelle<CategorieBlob>> dictionary = InstanceData.Instance.Global.CategorieBlobData.Dictionary ;

            foreach (var item in validIdCategoriesBlob)
            {
                m_CategoriesBlob.Add(dictionary[item]) ;
            }
        }

        public EanAttachment.BlobEntry Model { get { return m_Model ; } }

        public IList<IdLibelle<CategorieBlob>> CategoriesBlob
        {
            get { return m_CategoriesBlob ; }
        }

        public CategorieBlob CategorieBlob
        {
            get { return m_CategorieBlob; }
            set
            {
                // The equality check keeps an unchanged value from raising a notification, so
                // bindings are not re-queried for nothing.
                if (value != m_CategorieBlob)
                {
                    m_CategorieBlob = value;
                    OnPropertyChanged("CategorieBlob");
                }
            }
        }

        public string Error { get { return this["CategorieBlob"] ; } }

        public string this[string columnName]
        {
            get
            {
                // An empty list fails every choice; with entries A and B, picking C, or leaving
                // the enum default when it is not offered, returns the message.
                if (columnName == "CategorieBlob" && (!CategoriesBlob.Any(item => item.Id == CategorieBlob)))
                {
                    return "Veuillez choisir une catégorie parmi la liste";
                }
                return string.Empty;
            }
        }
    }
}
