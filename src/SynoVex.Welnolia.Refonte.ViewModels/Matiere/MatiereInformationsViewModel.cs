/*
 * Edits the usage information of one matière: type of use, geographic subdivision, cross-reference
 * flags, genre/forme indicator, category, comment and application note. A MatiereInformationsData
 * model is loaded from IMatiereDomainService, and each property reads or writes that model
 * directly, raising change notifications. Fixed lookup lists map the model's nullable codes to
 * labels, with -1 or null standing for an absent value. Saving sends the whole model back, and
 * validation only flags a type of use set on a cross-reference entry.
 */
using System.Linq;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Matiere;
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.WCF;
using System;

namespace SynoVex.Welnolia.Refonte.ViewModels.Matiere
{
    public class MatiereInformationsViewModel : FichePartEditViewModelBase
    {
        #region Fields

        /// <summary>
        /// Id of the matière whose information is loaded. m_Model stays null until the first
        /// reload, so any property reading it needs Reload to have run.
        /// </summary>
        int m_IdMatiere;
        MatiereInformationsData m_Model;

        #endregion

        #region Public Properties

        /// <summary>
        /// Fixed lookup lists built in the constructor. The int lists use -1 for "Non applicable",
        /// and the genre/forme list uses null for "Non Renseigné".
        /// </summary>
        public IList<IdLibelle<int>> TypeEmploiList { get; private set; }
        public IList<IdLibelle<byte?>> HasGenreFormeList { get; private set; }
        public IList<IdLibelle<int>> TypeSubdivGeoList { get; private set; }

        /// <summary>
        /// Exposes the nullable model code as an int, with null mapped to -1 in both directions. A
        /// null model value reads as -1, writing -1 stores null, and writing 2 stores byte 2.
        /// TypeEmploi depends on this value, so both notifications are raised.
        /// </summary>
        public int IdTypeEmploi
        {
            get { return (m_Model.IdTypeEmploi != null ? (int)m_Model.IdTypeEmploi : -1); }
            set
            {
                if (value != IdTypeEmploi)
                {
                    m_Model.IdTypeEmploi = (value == -1 ? null : (byte)value);
                    OnPropertyChanged("IdTypeEmploi");
                    OnPropertyChanged("TypeEmploi");
                }
            }
        }

        /// <summary>
        /// First throws when no entry matches, so the model value must be null or 0 to 2 for this
        /// label to resolve.
        /// </summary>
        public string TypeEmploi { get { return (TypeEmploiList.First(o => o.Id == IdTypeEmploi).Libelle); } }

        /// <summary>
        /// The type of use is editable only while neither cross-reference flag is set.
        /// </summary>
        public bool IsEnabledTypeEmploi { get { return (!RenvoiOrientation && !RenvoiEquivalence); } }

        /// <summary>
        /// Uses the same -1/null mapping as IdTypeEmploi, with codes 0 to 3 listed in
        /// TypeSubdivGeoList.
        /// </summary>
        public int IdTypeSubdivGeo
        {
            get { return (m_Model.IdTypeSubdivGeo != null ? (int)m_Model.IdTypeSubdivGeo : -1); }
            set
            {
                if (value != (m_Model.IdTypeSubdivGeo != null ? (int)m_Model.IdTypeSubdivGeo : null))
                {
                    m_Model.IdTypeSubdivGeo = (value == -1 ? null : (byte)value);
                    OnPropertyChanged("IdTypeSubdivGeo");
                    OnPropertyChanged("TypeSubdivGeo");
                }
            }
        }

        /// <summary>
        /// Uses the same First lookup, so a model value outside 0 to 3 makes this getter throw.
        /// </summary>
        public string TypeSubdivGeo { get { return (TypeSubdivGeoList.First(o => o.Id == IdTypeSubdivGeo).Libelle); } }

        /// <summary>
        /// Turning the flag on forces IdTypeEmploi to the first list entry, -1, which stores null
        /// in the model. Turning it off leaves the type of use as it is. IsEnabledTypeEmploi is
        /// notified in both directions.
        /// </summary>
        public bool RenvoiOrientation
        {
            get { return m_Model.RenvoiOrientation; }
            set
            {
                if (value != m_Model.RenvoiOrientation)
                {
                    m_Model.RenvoiOrientation = value;
                    OnPropertyChanged("RenvoiOrientation");
                    if (value)
                        IdTypeEmploi = TypeEmploiList[0].Id;
                    OnPropertyChanged("IsEnabledTypeEmploi");
                }
            }
        }

        /// <summary>
        /// Mirrors RenvoiOrientation: setting it resets the type of use to "Non applicable", and
        /// clearing it leaves the type of use unchanged.
        /// </summary>
        public bool RenvoiEquivalence
        {
            get { return m_Model.RenvoiEquivalence; }
            set
            {
                if (value != m_Model.RenvoiEquivalence)
                {
                    m_Model.RenvoiEquivalence = value;
                    OnPropertyChanged("RenvoiEquivalence");
                    if (value)
                        IdTypeEmploi = TypeEmploiList[0].Id;
                    OnPropertyChanged("IsEnabledTypeEmploi");
                }
            }
        }

        public byte? HasGenreForme
        {
            get { return m_Model.HasGenreForme; }
            set
            {
                if (value != m_Model.HasGenreForme)
                {
                    m_Model.HasGenreForme = value;
                    OnPropertyChanged("HasGenreForme");
                }
            }
        }

        /// <summary>
        /// A null indicator returns "Non Renseigné" without a lookup. Any other value must be 0, 1
        /// or 2, or First throws.
        /// </summary>
        public string HasGenreFormeLibelle
        {
            get
            {
                if (HasGenreForme.HasValue)
                {
                    return (HasGenreFormeList.First(o => o.Id == HasGenreForme.Value).Libelle);
                }
                else
                {
                    return ("Non Renseigné");
                }
            }
        }

        /// <summary>
        /// True for both the nom commun and the genre/forme categories, and re-notified by the
        /// IdCategorie setter.
        /// </summary>
        public bool CategorieIsNomCommun  {  get { return ( IdCategorie == Constants.Matiere.Categorie.IdNomCommun || IdCategorie == Constants.Matiere.Categorie.IdGenreForme); } }
        public int IdCategorie
        {
            get { return m_Model.IdCategorie; }
            set
            {
                if (value != m_Model.IdCategorie)
                {
                    m_Model.IdCategorie = value;
                    OnPropertyChanged("IdCategorie");
                    OnPropertyChanged("CategorieIsNomCommun");
                }
            }
        }

        public string Commentaire
        {
            get { return m_Model.Commentaire; }
            set
            {
                if (value != m_Model.Commentaire)
                {
                    m_Model.Commentaire = value;
                    OnPropertyChanged("Commentaire");
                }
            }
        }

        public string NoteApplication
        {
            get { return m_Model.NoteApplication; }
            set
            {
                if (value != m_Model.NoteApplication)
                {
                    m_Model.NoteApplication = value;
                    OnPropertyChanged("NoteApplication");
                }
            }
        }

        /// <summary>
        /// Read-only, so its value changes only when a reload replaces the model.
        /// </summary>
        public string NoteApplicationObvoLio { get { return (m_Model.NoteApplicationObvoLio); } }

        #endregion

        public MatiereInformationsViewModel(int idMatiere)
        {
            m_IdMatiere = idMatiere;

            // The lists are built before Reload because the reload notifies TypeEmploi,
            // TypeSubdivGeo and HasGenreFormeLibelle, whose getters look values up in these lists.
            TypeEmploiList = new List<IdLibelle<int>>
                {
                    new IdLibelle<int>(-1, "Non applicable"),
                    new IdLibelle<int>(0, "Peut s'employer en tête ou en subdivision"),
                    new IdLibelle<int>(1, "Peut s'employer qu'en tête"),
                    new IdLibelle<int>(2, "Peut s'employer qu'en subdivision")
                };

            TypeSubdivGeoList = new List<IdLibelle<int>>
                {
                    new IdLibelle<int>(-1, "Non applicable"),
                    new IdLibelle<int>(0, "N'admet pas de subdivision géographique"),
                    new IdLibelle<int>(1, "Admet une subdivision géographique"),
                    new IdLibelle<int>(2, "Admet une subdivision géographique que si en tête"),
                    new IdLibelle<int>(3, "Admet une subdivision géographique que si en subdivision"),
                };

            HasGenreFormeList = new List<IdLibelle<byte?>>
                {
                    new IdLibelle<byte?>(null, "Non Renseigné"),
                    new IdLibelle<byte?>(0, "Aucun"),
                    new IdLibelle<byte?>(1, "Genre"),
                    new IdLibelle<byte?>(2, "Forme")
                };

            Reload();
        }

        /// <summary>
        /// Fetches a new model through a service created for this call and disposed by the using
        /// block. The new model replaces the previous one, so unsaved edits are discarded. Every
        /// bound property is then notified, including derived ones such as TypeEmploi and
        /// CategorieIsNomCommun, because the model object itself changed. Always returns true.
        /// </summary>
        protected override bool ReloadImplementation()
        {
            using (var injectedService = ServiceFactory.CreateService<IMatiereDomainService>())
                m_Model = injectedService.Proxy.GetMatiereInformations(m_IdMatiere);

            OnPropertyChanged("IdTypeEmploi");
            OnPropertyChanged("TypeEmploi");
            OnPropertyChanged("IdTypeSubdivGeo");
            OnPropertyChanged("TypeSubdivGeo");
            OnPropertyChanged("RenvoiOrientation");
            OnPropertyChanged("RenvoiEquivalence");
            OnPropertyChanged("Commentaire");
            OnPropertyChanged("NoteApplication");
            OnPropertyChanged("IsEnabledTypeEmploi");
            OnPropertyChanged("HasGenreForme");
            OnPropertyChanged("HasGenreFormeLibelle");
            OnPropertyChanged("IdCategorie");
            OnPropertyChanged("CategorieIsNomCommun");
            OnPropertyChanged("NoteApplicationObvoLio");

            return (true);
        }

        /// <summary>
        /// Sends the whole model in one update call and returns no EventArgs.
        /// </summary>
        protected override EventArgs SaveImplementation()
        {
            using (var injectedService = ServiceFactory.CreateService<IMatiereDomainService>())
                injectedService.Proxy.UpdateMatiereInformations(m_Model);

            return (null);
        }

        /// <summary>
        /// Nothing to clear: all state lives in m_Model, which the next reload replaces.
        /// </summary>
        protected override void ClearImplementation()
        {
        }

        #region Validation

        /// <summary>
        /// There is no object-level error; validation is done per property through the indexer.
        /// </summary>
        public override string Error
        {
            get { return (null); }
        }

        public override string this[string columnName]
        {
            get
            {
                // Only IdTypeEmploi is checked. With either cross-reference flag set, any value
                // other than -1 returns the message. The flag setters already reset it to -1, so
                // this catches a type of use changed after a flag was set.
                if (columnName == "IdTypeEmploi")
                    if (RenvoiEquivalence || RenvoiOrientation)
                        if (IdTypeEmploi != TypeEmploiList[0].Id)
                            return ("Non applicable car c'est une fiche de type renvoi");

                return null;
            }
        }

        #endregion
    }
}
