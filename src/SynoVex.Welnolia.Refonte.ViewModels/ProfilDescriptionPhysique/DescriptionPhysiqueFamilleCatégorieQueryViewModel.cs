/*
 * Builds the family and category part of a search query from checked-id lists, plus optional
 * format and status lists for feuilletage. Numérique and HorsNumérique are shortcuts that exclude
 * each other: each one disables the drop-downs and fills the category ids itself, with the four
 * digital categories or with all the others. Reinit loads a stored query and turns a category list
 * that matches one of those shortcuts back into its mode. The PropertyChanged handlers enable the
 * checkboxes only while no family or category is picked by hand. The status filter shows two local
 * choices that are translated to and from four record-level codes held in the caller's collection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.DescriptionPhysique;
using SynoVex.Welnolia.Refonte.Models;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.ProfilDescriptionPhysique
{
    public class DescriptionPhysiqueFamilleCatégorieQueryViewModel : ViewModelBase
    {
        /// <summary>
        /// The digital categories: Fichier, Ouvrage numérique, Site and Progiciel.
        /// </summary>
        private static readonly short[] s_CatégoriesNumériques = { Constants.DescriptionPhysique.Categorie.IdFichierNumeriqueATelecharger, Constants.DescriptionPhysique.Categorie.IdFichierNumeriqueEnLigne, Constants.DescriptionPhysique.Categorie.IdFichierNumeriqueMultiformat, (short)CategorieCode.Exe };

        /// <summary>
        /// The four collections are the query's own lists, and each is wrapped in a checked-id view
        /// model over its choice list. A null format or status collection leaves that filter null
        /// for the object's whole life. The handlers are attached before Reinit runs, so any change
        /// the initial load raises goes through the same handling as later edits.
        /// </summary>
        public DescriptionPhysiqueFamilleCatégorieQueryViewModel(ICollection<byte> idFamilleCollection,
                                                                 ICollection<short> idCatégorieCollection,
                                                                 ICollection<short> idFormatFeuilletageCollection, 
                                                                 ICollection<byte> statutFeuilletageCollection)
        {
            IdFamille = new CheckedIdCollectionViewModelByte(idFamilleCollection,
                                                             InstanceData.Instance.DescriptionPhysique.Famille.List);
            IdFamille.PropertyChanged += IdFamille_PropertyChanged;

            IdCatégorie = new CheckedIdCollectionViewModelShort(idCatégorieCollection,
                                                                InstanceData.Instance.DescriptionPhysique.AllCategorie
                                                                                     .List.Cast<IdLibelle<short>>()
                                                                                     .ToList());
            IdCatégorie.PropertyChanged += IdCatégorie_PropertyChanged;

            if (idFormatFeuilletageCollection != null)
            {
                // Only the file formats whose ids are in this array are offered for feuilletage.
                var idsFormatFeuilletageAccepted = new short[] {8, 4};
                IdFormatFeuilletage = new CheckedIdCollectionViewModelShort(idFormatFeuilletageCollection,
                                                                            InstanceData.Instance.DescriptionPhysique
                                                                                        .FormatFichier.List
                                                                                        .Where(f => idsFormatFeuilletageAccepted.Contains(f.Id))
                                                                                        .ToList());
                IdFormatFeuilletage.PropertyChanged += IdFormatFeuilletage_PropertyChanged;
            }
            else
            {
                IdFormatFeuilletage = null;
            }

            if (statutFeuilletageCollection != null)
            {
                // The status filter shows the local choices 1 and 2 rather than the record-level
                // codes; StatutFeuilletage_PropertyChanged and Reinit translate between the two.
                m_LocalStatusList.Add(new IdLibelle<byte>(1, "OK"));
                m_LocalStatusList.Add(new IdLibelle<byte>(2, "Erroné"));

                // The checkbox view model works on m_LocalStatusCollection, while the query
                // carries m_QueryStatusCollection, which is set in Reinit.
                StatutFeuilletage = new CheckedIdCollectionViewModelByte(m_LocalStatusCollection,
                                                                         m_LocalStatusList);
                StatutFeuilletage.PropertyChanged += StatutFeuilletage_PropertyChanged;
            }

            // Applies the given lists and switches on the mode they imply, if any.
            Reinit(idFamilleCollection, idCatégorieCollection, idFormatFeuilletageCollection, statutFeuilletageCollection);
        }

        /// <summary>
        /// False while a shortcut mode owns the category list. The change handlers then ignore list
        /// changes, so the mode's own fill does not switch the checkboxes off.
        /// </summary>
        public bool DropDownsEnabled
        {
            get { return m_DropDownsEnabled; }
            private set
            {
                if (value != m_DropDownsEnabled)
                {
                    m_DropDownsEnabled = value;
                    OnPropertyChanged("DropDownsEnabled");
                }
            }
        }

        public CheckedIdCollectionViewModelByte IdFamille { get; private set; }
        void IdFamille_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Checkboxes stay usable only while neither family nor category has a hand-picked
            // value, so a manual choice and a shortcut mode cannot be combined.
            if (DropDownsEnabled && e.PropertyName == "IdCollection")
            {
                CheckboxesEnabled = !IdFamille.HasValue && !IdCatégorie.HasValue;
            }
        }

        public CheckedIdCollectionViewModelShort IdCatégorie { get; private set; }
        void IdCatégorie_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (DropDownsEnabled && e.PropertyName == "IdCollection")
            {
                CheckboxesEnabled = !IdFamille.HasValue && !IdCatégorie.HasValue;
            }
        }

        public CheckedIdCollectionViewModelShort IdFormatFeuilletage { get; private set; }
        void IdFormatFeuilletage_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        public CheckedIdCollectionViewModelByte StatutFeuilletage { get; private set; }
        /// <summary>
        /// Rebuilds the query's status codes from the two local choices on each change of the
        /// checked ids. Example: ticking only Erroné (2) leaves LModif and LMaisnative; ticking
        /// both gives all four codes.
        /// </summary>
        void StatutFeuilletage_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != "IdCollection")
            {
                return;
            }

            // The clear and the adds act on the collection passed to the last Reinit, since
            // m_QueryStatusCollection refers to that same object.
            m_QueryStatusCollection.Clear();

            if (m_LocalStatusCollection.Contains(2))
            {
                m_QueryStatusCollection.Add((byte) LevelEnregistrementCode.LModif);
                m_QueryStatusCollection.Add((byte) LevelEnregistrementCode.LMaisnative);
            }
            if (m_LocalStatusCollection.Contains(1))
            {
                m_QueryStatusCollection.Add((byte) LevelEnregistrementCode.LAVerifie);
                m_QueryStatusCollection.Add((byte) LevelEnregistrementCode.LAControler);
            }
        }

        public bool CheckboxesEnabled
        {
            get { return m_CheckboxesEnabled; }
            private set
            {
                if (value != m_CheckboxesEnabled)
                {
                    m_CheckboxesEnabled = value;
                    OnPropertyChanged("CheckboxesEnabled");
                }
            }
        }

        public bool Numérique
        {
            get { return m_Numérique; } 
            set
            {
                if (value != m_Numérique)
                {
                    m_Numérique = value;
                    OnPropertyChanged("Numérique");

                    // Switching on disables the drop-downs before touching the lists, so the
                    // category changes below do not reach the checkbox logic in the handlers.
                    if (value == true)
                    {
                        DropDownsEnabled = false;
                        // HorsNumérique is turned off while m_Numérique is already true, so its
                        // false branch leaves the category list alone.
                        HorsNumérique = false;
                        // Clear drops any hand-picked family or category before the mode writes
                        // its own category ids directly into IdCollection.
                        IdFamille.Clear();
                        IdCatégorie.Clear();
                        IdCatégorie.IdCollection.Clear();
                        IdCatégorie.IdCollection.AddValues(s_CatégoriesNumériques);
                    }
                    else
                    {
                        // Runs only when no other mode is on. When HorsNumérique turned this flag
                        // off, m_HorsNumérique is already true and the categories it set are kept.
                        if (m_HorsNumérique == false)
                        {
                            IdCatégorie.IdCollection.Clear();
                            DropDownsEnabled = true;
                        }
                    }
                }
            }
        }

        public bool HorsNumérique
        {
            get { return m_HorsNumérique; }
            set
            {
                if (value != m_HorsNumérique)
                {
                    m_HorsNumérique = value;
                    OnPropertyChanged("HorsNumérique");

                    if (value == true)
                    {
                        DropDownsEnabled = false;
                        Numérique = false;
                        IdFamille.Clear();
                        IdCatégorie.Clear();
                        IdCatégorie.IdCollection.Clear();
                        // Fills every known category id except the four digital ones. With, say,
                        // 30 categories this gives 26 ids, which is the count Reinit checks to
                        // recognise this mode.
                        IdCatégorie.IdCollection.AddValues(InstanceData.Instance.DescriptionPhysique.AllCategorie.List
                                                                           .Where(categorie => !s_CatégoriesNumériques.Contains(categorie.Id))
                                                                           .Select(categorie => categorie.Id));
                    }
                    else
                    {
                        if (m_Numérique == false)
                        {
                            IdCatégorie.IdCollection.Clear();
                            DropDownsEnabled = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the filter to its empty state: every list cleared, both modes off, and the
        /// drop-downs and checkboxes enabled.
        /// </summary>
        public void Reinit()
        {
            IdFamille.Clear();
            IdCatégorie.Clear();
            if (IdFormatFeuilletage != null)
            {
                IdFormatFeuilletage.Clear();
            }
            if (StatutFeuilletage != null)
            {
                StatutFeuilletage.Clear();
            }
            // The flags are reset after the lists. DropDownsEnabled is still set explicitly
            // because the mode setters only re-enable it when a flag actually changes.
            Numérique = false;
            HorsNumérique = false;
            DropDownsEnabled = true;
            CheckboxesEnabled = true;
        }

        public void Reinit(ICollection<byte> idFamilleCollection,
                           ICollection<short> idCatégorieCollection, 
                           ICollection<short> idFormatFeuilletageCollection, 
                           ICollection<byte> statutFeuilletageCollection)
        {
            // A shortcut mode left on from the previous query is turned off first, so the
            // stored lists set below are kept and the mode of the new query can be switched on;
            // a query without a mode leaves both off.
            Numérique = false;
            HorsNumérique = false;
            IdFamille.SetCheckedIds(idFamilleCollection);
            IdCatégorie.SetCheckedIds(idCatégorieCollection);
            if (IdFormatFeuilletage != null)
            {
                IdFormatFeuilletage.SetCheckedIds(idFormatFeuilletageCollection);
            }
            if (StatutFeuilletage != null)
            {
                // From here the status handler writes into the caller's collection. It is assigned
                // before SetCheckedIds so any change the load triggers updates this collection and
                // not the previous one.
                m_QueryStatusCollection = statutFeuilletageCollection;
                m_LocalStatusCollection.Clear();

                // A local choice is ticked if either of its two codes is present. Example: a query
                // holding only LAControler shows OK (1).
                if (statutFeuilletageCollection.Contains((byte)LevelEnregistrementCode.LModif)
                    || statutFeuilletageCollection.Contains((byte)LevelEnregistrementCode.LMaisnative))
                {
                    m_LocalStatusCollection.Add(2); // Erroné
                }
                if (statutFeuilletageCollection.Contains((byte)LevelEnregistrementCode.LAVerifie)
                    || statutFeuilletageCollection.Contains((byte)LevelEnregistrementCode.LAControler))
                {
                    m_LocalStatusCollection.Add(1); // OK
                }

                StatutFeuilletage.SetCheckedIds(m_LocalStatusCollection);
            }

            // A query that names any family is never read as a mode.
            if (idFamilleCollection.Count == 0)
            {
                // A stored query with no family and only the four digital categories is shown as Numérique mode.
                if (idCatégorieCollection.Count == s_CatégoriesNumériques.Length &&
                    s_CatégoriesNumériques.All(idCatégorieCollection.Contains))
                {
                    // On force le mode "Numérique"
                    IdFamille.Clear();
                    // The lists just loaded are cleared so the mode setter refills the categories
                    // with exactly its own ids and keeps the drop-downs disabled.
                    IdCatégorie.Clear();
                    Numérique = true;
                }
                else if (
                    idCatégorieCollection.Count ==
                    InstanceData.Instance.DescriptionPhysique.AllCategorie.List.Count - s_CatégoriesNumériques.Length &&
                    !idCatégorieCollection.Any(s_CatégoriesNumériques.Contains))
                {
                    // On force le mode "Hors Numérique"
                    IdFamille.Clear();
                    // Reached when the count equals all categories minus the four digital ones and
                    // none is digital, e.g. 26 of 30.
                    IdCatégorie.Clear();
                    HorsNumérique = true;
                }
                else
                {
                    // A hand-made selection: drop-downs on, and checkboxes only while nothing is
                    // picked, matching the change handlers.
                    DropDownsEnabled = true;
                    CheckboxesEnabled = !IdFamille.HasValue && !IdCatégorie.HasValue;
                }
            }
            else
            {
                DropDownsEnabled = true;
                CheckboxesEnabled = !IdFamille.HasValue && !IdCatégorie.HasValue;
            }
        }


        /// <summary>
        /// True when any filter list has ids or a shortcut mode is on; the optional lists count
        /// only if they exist.
        /// </summary>
        public bool HasValue
        {
            get
            {
                return IdFamille.HasValue ||
                       IdCatégorie.HasValue ||
                       (IdFormatFeuilletage != null && IdFormatFeuilletage.HasValue) ||
                       (StatutFeuilletage != null && StatutFeuilletage.HasValue) ||
                       Numérique ||
                       HorsNumérique;
            }
        }

        /// <summary>
        /// Appends the readable form of the filter. A mode is written as a single label instead of
        /// its long category list, and the individual lists are written only outside a mode.
        /// </summary>
        public void GetSearchExpressionText(StringBuilder sb)
        {
            if (Numérique)
            {
                sb.AddValue("Numérique");
            }
            else if (HorsNumérique)
            {
                sb.AddValue("Hors numérique");
            }
            else
            {
                sb.AddNameQuotedValueIf("Famille", IdFamille);
                sb.AddNameQuotedValueIf("Catégorie", IdCatégorie);
                if (IdFormatFeuilletage != null)
                {
                    sb.AddNameQuotedValueIf("Format feuilletage", IdFormatFeuilletage);
                }
                if (StatutFeuilletage != null)
                {
                    sb.AddNameQuotedValueIf("Statut feuilletage", StatutFeuilletage);
                }
            }
        }

        /// <summary>
        /// Refers to the status collection passed to the last Reinit and holds record-level codes.
        /// </summary>
        ICollection<byte> m_QueryStatusCollection;

        bool m_DropDownsEnabled;
        bool m_CheckboxesEnabled;
        bool m_Numérique;
        bool m_HorsNumérique;

        /// <summary>
        /// Choice list and checked ids of the two-choice status filter. They are filled only when a
        /// status collection is given.
        /// </summary>
        List<IdLibelle<byte>> m_LocalStatusList = new List<IdLibelle<byte>>();
        List<byte> m_LocalStatusCollection = new List<byte>();
    }
}
