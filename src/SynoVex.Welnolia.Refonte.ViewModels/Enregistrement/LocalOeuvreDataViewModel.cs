/*
 * Read-only display wrapper around a LocalOeuvreData. The id and title are passed straight
 * through. Category, type and genre ids are resolved to labels from the shared instance data on
 * every read, and the authors are copied once into an ObservableCollection. No change
 * notifications are raised, so each get reflects the wrapped data and lookup tables at that
 * moment.
 */
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using System.Collections.ObjectModel;
using System;
using LocalOeuvreData = SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement.EnregistrementData.LocalOeuvreData;
using LocalAuteurData = SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement.EnregistrementData.LocalAuteurData;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    /// <summary>
    /// Équivalent Oeuvre de LocalOeuvreData.
    /// </summary>
    public class LocalOeuvreDataViewModel : ViewModelBase
    {
        #region Privates

        /// <summary>
        /// Reference kind used in EntiteReference, paired with the work's id.
        /// </summary>
        private const byte IdReferenceOeuvre = 3;

        private readonly LocalOeuvreData m_LocalOeuvreData;

        private readonly ObservableCollection<LocalAuteurData> m_Auteurs;

        #endregion

        #region Constructor

        public LocalOeuvreDataViewModel(LocalOeuvreData localOeuvreData)
        {
            m_LocalOeuvreData = localOeuvreData;

            m_Auteurs = new ObservableCollection<LocalAuteurData>();
            // Authors are copied once here, so later changes to the source list are not reflected.
            foreach (LocalAuteurData lad in localOeuvreData.Auteurs)
            {
                m_Auteurs.Add(lad);
            }
        }

        #endregion

        #region Public properties

        public int IdOeuvre
        {
            get { return m_LocalOeuvreData.IdOeuvre; }
        }

        public string Titre
        {
            get { return m_LocalOeuvreData.Titre; }
        }

        public string Categorie
        {
            get { return InstanceData.Instance.Oeuvre.GetCategorie(m_LocalOeuvreData.IdCategorie); }
        }

        public string Type
        {
            get { return InstanceData.Instance.Oeuvre.GetType(m_LocalOeuvreData.IdType); }
        }

        public string Genres
        {
            // Each genre id is mapped to its label and joined with ", ".
            get { return StringUtils.IdsToString(m_LocalOeuvreData.IdsGenre, id => InstanceData.Instance.Oeuvre.GetGenre(id), ", "); }
        }

        public string NoCalipse
        {
            get { return Constants.Oeuvre.Oeuvre.NoCalipse(m_LocalOeuvreData.IdOeuvre); }
        }

        public ObservableCollection<LocalAuteurData> Auteurs
        {
            get { return m_Auteurs; }
        }

        public EntiteReference EntiteReference 
        {
            // Builds a new reference on every read from the fixed kind and the work id.
            get { return new EntiteReference(IdReferenceOeuvre, m_LocalOeuvreData.IdOeuvre); }
        }
        #endregion
    }
}
