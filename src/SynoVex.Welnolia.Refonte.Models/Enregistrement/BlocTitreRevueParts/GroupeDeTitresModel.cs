/*
 * Binds a GroupeDeTitres: its title details become an observable list of TitreDetailsModel items,
 * and its mentions become one newline-separated string for editing. IsChanged is recomputed from
 * three sources: a mentions-edited flag, a list-edited flag and the IsChanged of each item. Item
 * changes are watched through a listener whose registrations follow items as they are added,
 * removed or replaced. GetData writes the item data and the mentions, split back into lines with
 * blank ones dropped, into the same GroupeDeTitres it was built from and returns it.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using static SynoVex.Welnolia.Refonte.DataContracts.Domain.TitreRevueDetails;
using SynoVex.Utility;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace SynoVex.Welnolia.Refonte.Models.Enregistrement.BlocTitreRevueParts
{
    public class GroupeDeTitresModel : ObservableObject, IDataErrorInfo
    {
        #region Fields
        private string m_Mentions;
        /// <summary>
        /// The two detail flags are only ever set to true in this class, so IsChanged stays true
        /// after an edit even if the value is later set back.
        /// </summary>
        private bool m_IsChanged = false, m_IsMentionsChanged = false, m_IsTitreDetailsModelListChanged = false;
        private readonly GroupeDeTitres m_GroupeDeTitres;
        /// <summary>
        /// Calls TitreDetailsModel_IsChanged_PropertyChanged for the IsChanged property of each
        /// registered item, as set up in the constructor.
        /// </summary>
        private readonly WeakPropertyChangedEventListener<TitreDetailsModel> m_WeakPropertyChangedEventListener;
        #endregion

        #region Ctor

        public GroupeDeTitresModel(GroupeDeTitres groupeDeTitres)
        {
            this.m_GroupeDeTitres = groupeDeTitres;
            var titreDetailsModelList = groupeDeTitres.TitreDetails.Select(td => new TitreDetailsModel(td));
            this.TitreDetailsModelList = new ObservableCollection<TitreDetailsModel>(titreDetailsModelList);
            // Joins the mentions into one string, each taken as is, with '\n' between them;
            // GetData splits on the same character.
            this.m_Mentions = StringUtils.IdsToString(groupeDeTitres.Mentions, m => m, "\n");

            m_WeakPropertyChangedEventListener =
                new WeakPropertyChangedEventListener<TitreDetailsModel>(
                TitreDetailsModel_IsChanged_PropertyChanged, tdm => tdm.IsChanged);
            // Items present at construction are registered here, because the CollectionChanged
            // handler is attached only afterwards and never sees them.
            foreach (var tdm in this.TitreDetailsModelList)
                m_WeakPropertyChangedEventListener.RegisterSource(tdm);

            // From here on, any add or remove sets the list flag and keeps listener registrations
            // in step with the items.
            TitreDetailsModelList.CollectionChanged += TitreDetailsModelList_CollectionChanged;
        }
        #endregion

        #region Properties
        public ObservableCollection<TitreDetailsModel> TitreDetailsModelList
        {
            get;
            private set;
        }
        public string Mentions
        {
            get
            {
                return m_Mentions;
            }
            set
            {
                if (value != m_Mentions)
                {
                    m_Mentions = value;
                    // Notification comes first, then the flag is set and CalculateIsChanged raises
                    // IsChanged as well.
                    OnPropertyChanged("Mentions");
                    m_IsMentionsChanged = true;
                    CalculateIsChanged();
                }
            }
        }
        public bool IsChanged
        {
            get { return m_IsChanged; }
            // Raises PropertyChanged on every set, even when the value is unchanged, since
            // CalculateIsChanged assigns it each time.
            private set
            {
                m_IsChanged = value;
                OnPropertyChanged("IsChanged");
            }
        }
        #endregion

        #region Methods
        private void CalculateIsChanged()
        {
            // Example: with no mention edit and no list edit, a single item reporting IsChanged
            // true still makes the group true.
            IsChanged = m_IsMentionsChanged || m_IsTitreDetailsModelListChanged || TitreDetailsModelList.Any(tdm => tdm.IsChanged);
        }
        #endregion

        #region IDataErrorInfo Implementation
        /// <see cref="http://msdn.microsoft.com/fr-fr/library/system.componentmodel.idataerrorinfo(v=vs.100).aspx"/>
        public string Error
        {
            // Passes the two column names that the indexer handles to ConcatenatedColumnErrors.
            get { return this.ConcatenatedColumnErrors("TitreDetailsModelList", "Mentions"); }
        }

        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "TitreDetailsModelList":
                        // Returns the first item error that is not null, so with several invalid
                        // items only one message shows. It returns null when all items are valid
                        // or the list is empty.
                        return this.TitreDetailsModelList.Select(tdm => tdm.Error).Where(s => s != null).FirstOrDefault();
                    case "Mentions":
                        return null;
                    default:
                        // Any other column name is rejected with NotSupportedException.
                        throw new NotSupportedException();
                }
            }
        }


        #endregion

        #region GetData
        public GroupeDeTitres GetData()
        {
            // Replaces the title details with a new list built from each item's GetData, in
            // display order.
            m_GroupeDeTitres.TitreDetails = TitreDetailsModelList.Select(tdm => tdm.GetData()).ToList();
            var tokenisedMentions = new List<string>();
            // Blank or whitespace-only lines are dropped, but kept lines are stored untrimmed; the
            // lines 'A', '  ' and 'B ' give the mentions 'A' and 'B '.
            foreach (var mention in this.Mentions.Split('\n'))
            {
                if (mention.Trim().Length > 0)
                    tokenisedMentions.Add(mention);
            }
            m_GroupeDeTitres.Mentions = tokenisedMentions;
            return m_GroupeDeTitres;
        }
        #endregion

        #region Événements
        /// <summary>
        /// Called by the listener when a registered item's IsChanged changes.
        /// </summary>
        private void TitreDetailsModel_IsChanged_PropertyChanged(TitreDetailsModel titreDetailsModel, PropertyChangedEventArgs e)
        {
            CalculateIsChanged();
        }
        private void TitreDetailsModelList_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Any add, remove, replace or move counts as a list change, even if it is later
            // undone.
            m_IsTitreDetailsModelListChanged = true;
            CalculateIsChanged();

            // Only these actions change which items are present, so only they update
            // registrations. Old items are unregistered before new ones are registered, so after a
            // Replace only the new item is watched.
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
                    if (e.OldItems != null)
                        foreach (TitreDetailsModel tdm in e.OldItems)
                            m_WeakPropertyChangedEventListener.UnregisterSource(tdm);

                    if (e.NewItems != null)
                        foreach (TitreDetailsModel tdm in e.NewItems)
                            m_WeakPropertyChangedEventListener.RegisterSource(tdm);
                    break;
            }
        }
        #endregion
    }
}
