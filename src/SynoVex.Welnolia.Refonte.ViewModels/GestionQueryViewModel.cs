/*
 * Wraps a GestionQuery search model and exposes its creation and update date ranges as notifying
 * properties that read and write the model directly, plus user, state and status selections held
 * in child view models built over the model's own collections. The constructor builds those child
 * view models once. Both Reinit overloads then edit the same Model in place, either clearing every
 * criterion or copying them from another query, and each user selection is told to resync after
 * its id collection changes. HasValue summarises whether any criterion is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.ViewModels.Systeme;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
	/// <summary>
	/// Search criteria on creation and update dates, users, states and statuses, stored in the
	/// wrapped GestionQuery.
	/// </summary>
	public class GestionQueryViewModel : ViewModelBase
	{
        /// <summary>
        /// Stored only in Model, with no field of its own; assigning the current value again raises
        /// no notification.
        /// </summary>
        public DateTime? CreationDe
        {
        	get { return Model.CreationDe; }
			set
			{
                if (value != Model.CreationDe)
                {
                    Model.CreationDe = value;
                    OnPropertyChanged("CreationDe");
                    // HasValue depends on every criterion, so each date setter announces it.
                    OnPropertyChanged("HasValue");
                }
			}
        }

        public DateTime? CreationA
        {
        	get { return Model.CreationA; }
			set
			{
                if (value != Model.CreationA)
                {
                    Model.CreationA = value;
                    OnPropertyChanged("CreationA");
                    OnPropertyChanged("HasValue");
                }
			}
        }

        private UtilisateurSelectionViewModel m_UtilisateurCreationSelectionViewModel;
        public UtilisateurSelectionViewModel UtilisateurCreationSelectionViewModel
        {
            get { return m_UtilisateurCreationSelectionViewModel; }
            set
            {
                if (value != m_UtilisateurCreationSelectionViewModel)
                {
                    m_UtilisateurCreationSelectionViewModel = value;
                    OnPropertyChanged("UtilisateurCreationSelectionViewModel");
                }
            }
        }

        public DateTime? MiseAJourDe
        {
        	get { return Model.MiseAJourDe; }
			set
			{
                if (value != Model.MiseAJourDe)
                {
                    Model.MiseAJourDe = value;
                    OnPropertyChanged("MiseAJourDe");
                    OnPropertyChanged("HasValue");
                }
			}
        }

        public DateTime? MiseAJourA
        {
        	get { return Model.MiseAJourA; }
			set
			{
                if (value != Model.MiseAJourA)
                {
                    Model.MiseAJourA = value;
                    OnPropertyChanged("MiseAJourA");
                    OnPropertyChanged("HasValue");
                }
			}
        }

        /// <summary>
        /// Unlike the creation-user selection, this one can be replaced only from inside the class.
        /// </summary>
        private UtilisateurSelectionViewModel m_UtilisateurMiseAJourSelectionViewModel;
        public UtilisateurSelectionViewModel UtilisateurMiseAJourSelectionViewModel
        {
            get { return m_UtilisateurMiseAJourSelectionViewModel;}
            private set
            {
                if (value != m_UtilisateurMiseAJourSelectionViewModel)
                {
                    m_UtilisateurMiseAJourSelectionViewModel = value;
                    OnPropertyChanged("UtilisateurMiseAJourSelectionViewModel");
                }
            }
        }

        /// <summary>
        /// Both collections are created once in the constructor over the model's own state and
        /// status collections.
        /// </summary>
        public CheckedIdCollectionViewModel<Etat> EtatCollection { get; private set; }
        public CheckedIdCollectionViewModel<Statut> StatutCollection { get; private set; }

        /// <summary>
        /// The states offered for checking; which list is used depends on the forEnregistrements
        /// argument.
        /// </summary>
        private IList<IdLibelle<Etat>> m_EtatDataList;

        public GestionQueryViewModel(GestionQuery model, bool forEnregistrements)
        {
            // A null model is replaced by an empty query, so Model is never null.
            Model = model ?? new GestionQuery();

            // Each selection is given the model's own id collection, which both Reinit overloads
            // later clear or overwrite in place before calling CheckedIdCollectionChanged.
            UtilisateurCreationSelectionViewModel = new UtilisateurSelectionViewModel(Model.IdUtilisateurCreationCollection, null, null);
            UtilisateurMiseAJourSelectionViewModel = new UtilisateurSelectionViewModel(Model.IdUtilisateurMiseAJourCollection, null, null);

            // For records, the default state is dropped and the Propose entry is swapped for a new
            // IdLibelle with the same id and a different label; other entries pass through
            // unchanged, and ToList fixes the result as a separate list. Otherwise the global list
            // itself is used.
            if (forEnregistrements)
                m_EtatDataList = InstanceData.Instance.Global.EtatData.List.Where(id => id.Id != Etat.@default).Select(il => il.Id == Etat.Propose ? new IdLibelle<Etat>(il.Id, "En cours de rédaction") : il).ToList();
            else
                m_EtatDataList = InstanceData.Instance.Global.EtatData.List;

            EtatCollection = new CheckedIdCollectionViewModel<Etat>(Model.EtatCollection, m_EtatDataList, false);
            StatutCollection = new CheckedIdCollectionViewModel<Statut>(Model.StatutCollection, InstanceData.Instance.Global.StatutData.List, false);
        }

        /// <summary>
        /// Assigned only in the constructor, so both Reinit overloads mutate this instance and
        /// never replace it.
        /// </summary>
        public GestionQuery Model { get; private set; }

        public void Reinit()
        {
            // Going through the setters raises CreationDe and HasValue only when the date was not
            // already null.
            CreationDe = null;
            CreationA = null;
            // The user selection is cleared in the model first, then the selection view model is
            // told to resync.
            Model.IdUtilisateurCreationCollection.Clear();
            UtilisateurCreationSelectionViewModel.CheckedIdCollectionChanged();
            MiseAJourDe = null;
            MiseAJourA = null;
            Model.IdUtilisateurMiseAJourCollection.Clear();
            UtilisateurMiseAJourSelectionViewModel.CheckedIdCollectionChanged();
            // State and status checks are cleared through their view models rather than through
            // the model.
            EtatCollection.Clear();
            StatutCollection.Clear();
        }

        /// <summary>
        /// The argument is dereferenced without a check, so it must not be null; its values are
        /// copied into Model, which stays the same instance.
        /// </summary>
        public void Reinit(GestionQuery model)
        {
            CreationDe = model.CreationDe;
            CreationA = model.CreationA;
            // Copies the ids into our own collections instead of sharing the source query's
            // instances.
            model.IdUtilisateurCreationCollection.AssignTo(Model.IdUtilisateurCreationCollection);
            UtilisateurCreationSelectionViewModel.CheckedIdCollectionChanged();
            MiseAJourDe = model.MiseAJourDe;
            MiseAJourA = model.MiseAJourA;
            model.IdUtilisateurMiseAJourCollection.AssignTo(Model.IdUtilisateurMiseAJourCollection);
            UtilisateurMiseAJourSelectionViewModel.CheckedIdCollectionChanged();
            // Only the checked ids are taken from the source query; the offered lists chosen in
            // the constructor stay as they are.
            EtatCollection.SetCheckedIds(model.EtatCollection);
            StatutCollection.SetCheckedIds(model.StatutCollection);
        }

        /// <summary>
        /// For example, with all four dates null, no users checked and one status checked, the
        /// final test alone makes this true.
        /// </summary>
        public bool HasValue
        {
            get
            {
                // True when any criterion is set; empty collections count as unset.
                return CreationDe != null
                        || CreationA != null
                        || UtilisateurCreationSelectionViewModel.AreAnyChecked
                        || MiseAJourDe != null
                        || MiseAJourA != null
                        || UtilisateurMiseAJourSelectionViewModel.AreAnyChecked
                        || EtatCollection.HasValue
                        || StatutCollection.HasValue;
            }
        }
    }
}
