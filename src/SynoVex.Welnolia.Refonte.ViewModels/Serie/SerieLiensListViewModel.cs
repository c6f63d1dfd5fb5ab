using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using SynoVex.Welnolia.Refonte.Constants.Serie;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Serie;

namespace SynoVex.Welnolia.Refonte.ViewModels.Serie
{
    /// <summary>
    /// Classe permettant de présenter les Liens d'une série afin de les modifier.
    /// </summary>
    /// <remarks>
    /// Càd les liens de la série +les liens d'un serie lié ainsi que collection/sous-collection permettan de connaitre le N° de boite de cette série
    /// </remarks>
    public class SerieLiensListViewModel : RankedListViewModel<SerieLiensListViewModel.ItemViewModel>, IDataErrorInfo
    {
        /// <summary>
        /// L'objet métier qui contient les liens de la série.
        /// </summary>
        private SerieLiens m_Model;
        /// <summary>
        /// Marques sur lesquelles les relations doivent se restreindre.
        /// </summary>
        /// <remarks>
        /// Liste éventuellement vide, mais si elle n'est pas vide, elle filtrera les séries affichées dans la boite de recherche.
        /// </remarks>
        private readonly IEnumerable<EntiteReferenceLibelle> m_Marques;
        /// <summary>
        /// Restriction des relations à Collection uniquement
        /// </summary>
        private readonly bool m_OnlyCollection;
        /// <summary>
        /// Ids des propositions entre les quelles il faut restreindre les liaisons.
        /// </summary>
        private readonly HashSet<int> m_IdsPropositions;
        /// <summary>
        /// Message d'erreur.
        /// </summary>
        private string m_Message;

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="SerieLiensListViewModel"/>.
        /// </summary>
        /// <param name="model"> Modèle associé.</param>
        /// <param name="marques"> Marques sur lesquelles les relations doivent se restreindre. Liste éventuellement vide.</param>
        /// <param name="onlyCollection">if set to <c>true</c> [only collection].</param>
        /// <param name="idsPropositions">The ids propositions.</param>
        public SerieLiensListViewModel(SerieLiens model, IEnumerable<EntiteReferenceLibelle> marques, bool onlyCollection, HashSet<int> idsPropositions)
        {
            // The model is kept by reference, so adds and deletes through ModelAdd and ModelDelete
            // change the caller's SerieLiens directly.
            m_Model = model;
            m_Marques = marques;
            m_OnlyCollection = onlyCollection;
            m_IdsPropositions = idsPropositions;
            // One item per existing link, in model order, so list index i matches model.Liens[i];
            // ModelDelete relies on that alignment.
            foreach (SerieLien mLien in model.Liens)
            {
                // The constructor's marques argument is passed here, so existing links get the
                // same brand, collection and proposition restrictions as new ones.
                List.Add(new ItemViewModel(this, new SerieLienViewModel(mLien, marques, m_OnlyCollection, m_IdsPropositions)));
            }
            // Run once at load so a series that already breaks the collection rules shows its
            // message before any edit.
            DetectError();
        }

        /// <summary>
        /// Gets the model.
        /// </summary>
        public SerieLiens Model
        {
            get { return m_Model; }
        }

        /// <summary>
        /// Gets a value indicating whether [can add].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [can add]; otherwise, <c>false</c>.
        /// </value>
        public override bool CanAdd
        {
            get { return true; }
        }

        /// <summary>
        /// Adds this instance.
        /// </summary>
        protected override void Add()
        {
            // A null model gives a new link; it only joins the list if the dialog returns true, so
            // a cancelled dialog leaves list and model untouched.
            SerieLienViewModel vm = new SerieLienViewModel(null, m_Marques, m_OnlyCollection, m_IdsPropositions);
            if (EditDialogViewModel.ExecuteDialog("SerieLien", vm, "Nouveau lien série", 1300) == true)
            {
                ItemViewModel item = new ItemViewModel(this, vm);
                Add(item);
                // Re-checked after every add, edit and delete, because each can change how many
                // collection levels the series would have.
                DetectError();
            }
        }

        /// <summary>
        /// Determines whether this instance can edit.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>
        ///   <c>true</c> if this instance can edit; otherwise, <c>false</c>.
        /// </returns>
        protected override bool CanEdit(ItemViewModel item)
        {
            return true;
        }

        /// <summary>
        /// Editeses the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        protected override void Edit(ItemViewModel item)
        {
            // The dialog edits item.Content in place; on true the list is marked changed and the
            // rules are checked again. Whatever happens to edits on a non-true result is left to
            // the dialog.
            if (EditDialogViewModel.ExecuteDialog("SerieLien", item.Content, "Changement du lien série", 1300) == true)
            {
                SignalChanged();
                DetectError();
            }
        }

        /// <summary>
        /// Determines whether this instance [can delete] the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>
        ///   <c>true</c> if this instance [can delete] the specified item; otherwise, <c>false</c>.
        /// </returns>
        protected override bool CanDelete(ItemViewModel item)
        {
            return true;
        }

        /// <summary>
        /// Adds the specified item to the model.
        /// </summary>
        /// <param name="item"> The item.</param>
        protected override void ModelAdd(ItemViewModel item)
        {
            m_Model.Liens.Add(item.Content.Model);
        }

        /// <summary>
        /// Deletes the item at the specified index from the model.
        /// </summary>
        /// <param name="index">  Index of the item.</param>
        protected override void ModelDelete(int index)
        {
            // The index is the list position, so it is valid here only while the list and
            // Model.Liens keep the same order.
            m_Model.Liens.RemoveAt(index);
            DetectError();
        }

        /// <summary>
        /// Detecte si les liens collection/sous-collection peuvent perturber la récupération du n° de boite.
        /// </summary>
        private void DetectError()
        {
            // A series may sit at most two collection/sous-collection levels deep. Example: the
            // series already has NbNiveauCollection 1, and a new sous-collection link has
            // NbNiveauSousCollection 1, so 1 + 1 + 1 = 3 > 2 and it is reported.
            const int maxCollectionNbNiveauSophisme = 2;
            var errors = new StringBuilder();

            #region vérification que si la série a une liaison unique collection, qu'il n'y a pas un sous-collection sur un macro bibliographique puisque il y aura 2 collections

            // Links whose source is MacroBibliographique are left out of every check below, so any
            // number of them is accepted.
            if (m_Model.Liens.Where(l => l.IdTypeLiaison == (short)Constants.Serie.TypeLiaison.Collection && l.IdSource != (byte)Constants.Global.Source.MacroBibliographique).Count() > 1)
            {
                errors.AppendLine("Plusieurs liaisons de type Collection pour cette série");
            }

            #endregion

            #region vérification que si la série est une sous-collection qu'elle n'en étant pas déjà une, sinon il y aura 2 collections

            foreach (SerieLien mLien in m_Model.Liens.Where(l => l.IdTypeLiaison == (short)Constants.Serie.TypeLiaison.SousCollection && l.IdSource != (byte)Constants.Global.Source.MacroBibliographique))
            {
                // A link with no Id has not been saved yet; its counts are read from the linked
                // series and combined with this series' own counts, while a saved link's counts
                // are used as they are.
                if (!mLien.Id.HasValue) // lien non sauvegardé, donc destinée à la série que l'on est en train d'éditer
                {
                    // Any collection level on the linked series is enough to refuse it, whatever
                    // the depth.
                    if (mLien.NbNiveauCollection > 0)
                    {
                        errors.AppendLine("Il n'est pas possible de mettre en sous-collection une série avec une collection définie. Cette série aurait 2 collections.");
                        errors.Append("   ").AppendLine(mLien.TitreAutorite);
                    }
                    if (m_Model.NbNiveauCollection + /* l'édition en sous-collection ajouterait une collection */ 1 + mLien.NbNiveauSousCollection > maxCollectionNbNiveauSophisme)
                    {
                        errors.AppendLine("Un nombre trop grand de liaisons collection/sous-collection a été détecté chez : ");
                        errors.Append("   ").AppendLine(mLien.TitreAutorite);
                    }
                }
                else
                {
                    // Saved links are only checked against the depth limit, not against the rule
                    // on the linked series having its own collection.
                    if (mLien.NbNiveauCollection + mLien.NbNiveauSousCollection > maxCollectionNbNiveauSophisme)
                    {
                        errors.AppendLine("Un nombre trop grand de liaisons collection/sous-collection a été détecté chez : ");
                        errors.Append("   ").AppendLine(mLien.TitreAutorite);
                    }
                }
            }

            #endregion

            #region vérification que si la série est une collection qu'elle n'en étant pas déjà une, sinon il y aura 2 collections


            foreach (SerieLien mLien in m_Model.Liens.Where(l => l.IdTypeLiaison == (short)Constants.Serie.TypeLiaison.Collection && l.IdSource != (byte)Constants.Global.Source.MacroBibliographique))
            {
                if (!mLien.Id.HasValue) // lien non sauvegardé, donc destinée à la série que l'on est en train d'éditer
                {
                    // Mirror of the sous-collection case: the new collection level (+1) plus the
                    // linked collection's depth plus this series' sous-collection depth. Example:
                    // 1 + 1 + 1 = 3 > 2 is reported.
                    if (mLien.NbNiveauCollection + 1 + m_Model.NbNiveauSousCollection > maxCollectionNbNiveauSophisme)
                    {
                        errors.AppendLine("Un nombre trop grand de liaisons collection/sous-collection a été détecté chez : ");
                        errors.Append("   ").AppendLine(mLien.TitreAutorite);
                    }
                }
                else
                {
                    if (mLien.NbNiveauCollection + mLien.NbNiveauSousCollection > maxCollectionNbNiveauSophisme)
                    {
                        errors.AppendLine("Un nombre trop grand de liaisons collection/sous-collection a été détecté chez : ");
                        errors.Append("   ").AppendLine(mLien.TitreAutorite);
                    }
                }
            }

            #endregion


            // An empty string means no error; the setter only raises PropertyChanged when the text
            // actually changes.
            Message = errors.ToString();
        }

        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        /// <value>
        /// The message.
        /// </value>
        public string Message
        {
            get { return m_Message; }
            set
            {
                if (m_Message != value)
                {
                    m_Message = value;
                    OnPropertyChanged("Message");
                }
            }
        }

        /// <summary>
        /// non implémenté.
        /// </summary>
        public string Error
        {
            // IDataErrorInfo returns null for Error and for every column, so bindings never see a
            // validation error; problems are shown only through Message.
            get { return null; }
        }

        /// <summary>
        /// non implémenté.
        /// </summary>
        /// <param name="columnName">Name of the column.</param>
        /// <returns></returns>
        public string this[string columnName]
        {
            get { return null; }
        }

        /// <summary>
        /// Classe décrivant un lien dans un ordre de list et attache un handler sur son component ChangeTipe afin d'informer la liste qu'elle a changée.
        /// </summary>
        public class ItemViewModel : RankedListItemViewModel<SerieLiensListViewModel, SerieLienViewModel>
        {
            /// <summary>
            /// Instantiate a new Item.
            /// </summary>
            /// <param name="parentViewModel"> Parent view model.</param>
            /// <param name="item">  Encapsuled value.</param>
            public ItemViewModel(SerieLiensListViewModel parentViewModel, SerieLienViewModel item)
                : base(parentViewModel, item)
            {

                // Subscribes once per item and never unsubscribes, so the handler lives as long as
                // the content view model.
                Content.PropertyChanged += Content_PropertyChanged;
            }

            /// <summary>
            /// Handles the ChangeTipe event of the Content control. Signel le changement pour la liste parent.
            /// </summary>
            /// <param name="sender">The source of the event.</param>
            /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
            void Content_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                // Any property change on the link marks the whole list changed, without re-running
                // DetectError.
                ParentViewModel.SignalChanged();
            }

            /// <summary>
            /// Gets no calipse.
            /// </summary>
            public string NoCalipse
            {
                // The value is worked out from the linked series Id on every read and is not
                // stored.
                get { return Refonte.Constants.Serie.Serie.NoCalipse(Content.IdSerieLie); }
            }
        }


    }
}
