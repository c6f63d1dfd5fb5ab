/*
 * Backs a subject-authority quick search form by wrapping a MatiereQuery Model in bindable
 * properties. Each property reads and writes the model directly and raises a change notification
 * only when the value changes. Two pairs of checkboxes are folded into nullable model flags, and
 * the option lists are wrapped in checked-id collection view models. GetSearchExpressionText turns
 * the current criteria into a readable summary. The two ReinitInternal overloads either reset
 * everything to the defaults or reload it from another query. The constructor must build the
 * checked collections before any reset runs, because both overloads use them without null checks.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.Search.Matiere;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Utility;
using SynoVex.Welnolia.Refonte.Shared.Security;
using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.ViewModels.Matiere
{
    /// <summary>
    /// Only the four checkbox flags are held locally. Every other criterion lives in Model or in a
    /// checked-id collection that edits a set on the query.
    /// </summary>
    public class RapideQueryViewModel : CommonQueryViewModel<MatiereQuery>
    {
        /// <summary>
        /// Rapproché and NonRapproché are kept as two independent booleans so that both boxes can
        /// be checked together. The model only receives the combined value worked out in their
        /// setters.
        /// </summary>
        private bool m_Rapproché;
        private bool m_NonRapproché;
        /// <summary>
        /// Simple and Composite follow the same pattern and feed the single flag Model.IsComposite.
        /// </summary>
        private bool m_Simple;
        private bool m_Composite;

        /// <summary>
        /// The constructor builds the dropdown lists, then the checked collections, then the
        /// supplier choices. When actifOnly is true, it also adds Statut.Actif to
        /// Gestion.StatutCollection.IdCollection.
        /// </summary>
        public RapideQueryViewModel(MatiereQuery query, bool actifOnly = false)
            : base(query, false)
        {
            // The first entry has a null id and an empty label, which lets the dropdown express
            // "no filter". The true and false labels match the texts that GetSearchExpressionText
            // writes for HasEnregistrements.
            m_HasEnregistrementsList = new List<IdLibelle<bool?>>
            {
                new IdLibelle<bool?>(null, ""),
                new IdLibelle<bool?>(true, "Autorités Matière avec enregistrements"),
                new IdLibelle<bool?>(false, "Autorités Matière sans enregistrements")
            };
            // Uses the same three-way null/true/false shape as the list above, for the
            // IsUniquementMatière dropdown.
            m_IsUniquementMatièreList = new List<IdLibelle<bool?>>
            {
                new IdLibelle<bool?>(null, ""),
                new IdLibelle<bool?>(true, "Oui"),
                new IdLibelle<bool?>(false, "Non")
            };
            // Called before the supplier list is built; it fills Categorie, TypeEmploi,
            // TypeSubGeo, NiveauLiaisonObvoLioCollection and GenreFormeList, which ReinitInternal
            // later calls Clear on without null checks.
            InitializeCheckedIdCollections(Model);
            // FF holds the supplier choices offered to the user, and c holds the suppliers checked
            // at start.
            IList<IdLibelle<Fournisseur>> FF = new List<IdLibelle<Fournisseur>>();
            var c = new Collection<Fournisseur>();
            // Users with the multi-supplier role get the whole supplier table as choices; everyone
            // else sees only Welnolia.
            if (CustomPrincipal.ClientIsInRole("Enregistrement.FournisseurMulti"))
            {
                // Each entry of the global supplier table is cast from its id to the Fournisseur
                // enum and keeps its own label.
                InstanceData.Instance.Global.FournisseurList.ToList().ForEach(Elem => FF.Add(new IdLibelle<Fournisseur>((Fournisseur)Elem.Id, Elem.Libelle)));
            }
            else
            {
                // The label is the enum name itself, produced by ToString.
                FF.Add(new IdLibelle<Fournisseur>(Fournisseur.Welnolia, Fournisseur.Welnolia.ToString()));
            }
            // Welnolia is checked by default whatever the role, so a new panel starts filtered on
            // Welnolia.
            c.Add(Fournisseur.Welnolia);
            // When the query has no supplier collection, no supplier view model is created and
            // m_FournisseurCollection stays null. The summary then treats it as empty.
            if (query.FournisseurCollection != null)
            {
                m_FournisseurCollection = new CheckedIdCollectionViewModel<Fournisseur>(query.FournisseurCollection, FF);
                if (c.Count > 0)
                {
                    m_FournisseurCollection.SetCheckedIds(c);
                }
            }
            if (actifOnly)
            {
                Gestion.StatutCollection.IdCollection.Add(Statut.Actif);
            }
        }

        /// <summary>
        /// Exposes the supplier checkbox list. It edits query.FournisseurCollection through the
        /// view model built in the constructor.
        /// </summary>
        public CheckedIdCollectionViewModel<Fournisseur> m_FournisseurCollection { get; private set; }

        #region Forme

        /// <summary>
        /// Modèle Forme
        /// </summary>
        public string Forme
        {
            get { return Model.Forme; }
            set
            {
                if (value != Model.Forme)
                {
                    Model.Forme = value;
                    OnPropertyChanged("Forme");
                }
            }
        }

        /// <summary>
        /// Modèle TypeFormeAutorité
        /// </summary>
        public bool TypeFormeAutorité
        {
            // The checkbox is checked when IdTypeFormeCollection contains TypeForme.IdAutorite.
            // Its setter raises a notification only when UpdateIf returns true.
            get { return Model.IdTypeFormeCollection.Contains(TypeForme.IdAutorite); }
            set
            {
                if (Model.IdTypeFormeCollection.UpdateIf(TypeForme.IdAutorite, value))
                {
                    OnPropertyChanged("TypeFormeAutorité");
                }
            }
        }

        /// <summary>
        /// Modèle TypeFormeRejetée
        /// </summary>
        public bool TypeFormeRejetée
        {
            // Reads and writes TypeForme.IdRejetee in the same collection as TypeFormeAutorité,
            // and notifies under the same UpdateIf condition.
            get { return Model.IdTypeFormeCollection.Contains(TypeForme.IdRejetee); }
            set
            {
                if (Model.IdTypeFormeCollection.UpdateIf(TypeForme.IdRejetee, value))
                {
                    OnPropertyChanged("TypeFormeRejetée");
                }
            }
        }

        /// <summary>
        /// Modèle TypeFormeParallèle
        /// </summary>
        public bool TypeFormeParallèle
        {
            get { return Model.IdTypeFormeCollection.Contains(TypeForme.IdParallele); }
            set
            {
                if (Model.IdTypeFormeCollection.UpdateIf(TypeForme.IdParallele, value))
                {
                    OnPropertyChanged("TypeFormeParallèle");
                }
            }
        }

        /// <summary>
        /// Modèle SourceWelnolia
        /// </summary>
        public bool SourceWelnolia
        {
            // The three general source checkboxes share Model.SourceCollection, and each one tests
            // a different Source value.
            get { return Model.SourceCollection.Contains(Source.Welnolia); }
            set
            {
                if (Model.SourceCollection.UpdateIf(Source.Welnolia, value))
                {
                    OnPropertyChanged("SourceWelnolia");
                }
            }
        }

        /// <summary>
        /// Modèle SourceObvoLio
        /// </summary>
        public bool SourceObvoLio
        {
            get { return Model.SourceCollection.Contains(Source.ObvoLio); }
            set
            {
                if (Model.SourceCollection.UpdateIf(Source.ObvoLio, value))
                {
                    OnPropertyChanged("SourceObvoLio");
                }
            }
        }

        /// <summary>
        /// Modèle SourceFluxAuto
        /// </summary>
        public bool SourceFluxAuto
        {
            get { return Model.SourceCollection.Contains(Source.FluxAuto); }
            set
            {
                // The current value is compared first. Because && short-circuits, UpdateIf is not
                // called at all when the value is unchanged.
                if (value != SourceFluxAuto &&
                    Model.SourceCollection.UpdateIf(Source.FluxAuto, value))
                {
                    OnPropertyChanged("SourceFluxAuto");
                }
            }
        }

        /// <summary>
        /// Modèle SourceFormeAutoritéBnF
        /// </summary>
        public bool SourceFormeAutoritéBnF
        {
            // This BnF checkbox is stored as Source.ObvoLio in SourceFormeAutoritéCollection,
            // which is a separate collection from SourceCollection. The summary prints it as
            // "ObvoLio".
            get { return Model.SourceFormeAutoritéCollection.Contains(Source.ObvoLio); }
            set
            {
                if (value != SourceFormeAutoritéBnF)
                {
                    // Update is used here rather than UpdateIf, so the value comparison above is
                    // the only thing deciding whether a notification is raised.
                    Model.SourceFormeAutoritéCollection.Update(Source.ObvoLio, value);
                    OnPropertyChanged("SourceFormeAutoritéBnF");
                }
            }
        }

        /// <summary>
        /// Modèle SourceFormeAutoritéWelnolia
        /// </summary>
        public bool SourceFormeAutoritéWelnolia
        {
            get { return Model.SourceFormeAutoritéCollection.Contains(Source.Welnolia); }
            set
            {
                if (value != SourceFormeAutoritéWelnolia)
                {
                    Model.SourceFormeAutoritéCollection.Update(Source.Welnolia, value);
                    OnPropertyChanged("SourceFormeAutoritéWelnolia");
                }
            }
        }

        #endregion

        #region Rapproché

        /// <summary>
        /// Modèle Rapproché
        /// </summary>
        public bool Rapproché
        {
            get { return m_Rapproché; }
            set
            {
                if (value != m_Rapproché)
                {
                    m_Rapproché = value;
                    // Neither box checked or both checked gives null, meaning no filter. Rapproché
                    // alone gives true. NonRapproché alone gives false. For example, checking
                    // NonRapproché while Rapproché is unchecked sets the model to false.
                    Model.IsRapproché = m_Rapproché == m_NonRapproché ? null : m_Rapproché;
                    OnPropertyChanged("Rapproché");
                }
            }
        }

        /// <summary>
        /// Modèle NonRapproché
        /// </summary>
        public bool NonRapproché
        {
            get { return m_NonRapproché; }
            set
            {
                if (value != m_NonRapproché)
                {
                    m_NonRapproché = value;
                    // Uses the same formula as the Rapproché setter, so the model always reflects
                    // both boxes whichever one changed.
                    Model.IsRapproché = m_Rapproché == m_NonRapproché ? null : m_Rapproché;
                    OnPropertyChanged("NonRapproché");
                }
            }
        }

        #endregion

        #region HasEnregistrements

        /// <summary>
        /// Modèle HasEnregistrements
        /// </summary>
        public bool? HasEnregistrements
        {
            // The value comes straight from Model, so the dropdown's null entry clears the filter
            // on the model.
            get { return Model.HasEnregistrements; }
            set
            {
                if (value != Model.HasEnregistrements)
                {
                    Model.HasEnregistrements = value;
                    OnPropertyChanged("HasEnregistrements");
                }
            }
        }

        private List<IdLibelle<bool?>> m_HasEnregistrementsList;

        /// <summary>
        /// Liste HasEnregistrements
        /// </summary>
        public List<IdLibelle<bool?>> HasEnregistrementsList
        {
            get { return m_HasEnregistrementsList; }
        }

        #endregion

        #region IsUniquementMatière

        /// <summary>
        /// Modèle IsUniquementMatière
        /// </summary>
        public bool? IsUniquementMatière
        {
            get { return Model.IsUniquementMatière; }
            set
            {
                if (value != Model.IsUniquementMatière)
                {
                    Model.IsUniquementMatière = value;
                    OnPropertyChanged("IsUniquementMatière");
                }
            }
        }

        private List<IdLibelle<bool?>> m_IsUniquementMatièreList;

        /// <summary>
        /// Liste IsUniquementMatièreList
        /// </summary>
        public List<IdLibelle<bool?>> IsUniquementMatièreList
        {
            get { return m_IsUniquementMatièreList; }
        }

        #endregion

        #region NiveauLiaisonObvoLioCollection

        /// <summary>
        /// NiveauLiaisonObvoLio Collection a cocher
        /// </summary>
        public CheckedIdCollectionViewModel<NiveauLiaisonObvoLio> NiveauLiaisonObvoLioCollection { get; private set; }

        #endregion

        #region Simple

        /// <summary>
        /// Modèle Simple
        /// </summary>
        public bool Simple
        {
            get { return m_Simple; }
            set
            {
                if (value != m_Simple)
                {
                    m_Simple = value;
                    // This is the mirror of Rapproché, but it stores the Composite side. Simple
                    // alone gives false, Composite alone gives true, and both or neither gives
                    // null.
                    Model.IsComposite = m_Simple == m_Composite ? null : m_Composite;
                    OnPropertyChanged("Simple");
                }
            }
        }

        /// <summary>
        /// Modèle Composite
        /// </summary>
        public bool Composite
        {
            get { return m_Composite; }
            set
            {
                if (value != m_Composite)
                {
                    m_Composite = value;
                    // Recomputed the same way as in Simple, so the order in which the two boxes
                    // are toggled does not matter.
                    Model.IsComposite = m_Simple == m_Composite ? null : m_Composite;
                    OnPropertyChanged("Composite");
                }
            }
        }

        #endregion

        #region Categorie
        private CheckedIdCollectionViewModelByte m_Categorie;
        /// <summary>
        /// The setter notifies only when a different instance is assigned. Changes to the checked
        /// ids inside the collection do not go through this property.
        /// </summary>
        public CheckedIdCollectionViewModelByte Categorie
        {
            get
            {
                return m_Categorie;
            }
            set
            {
                if (value != m_Categorie)
                {
                    m_Categorie = value;
                    OnPropertyChanged("Categorie");
                }
            }
        }

        #endregion

        #region Type emploi
        private CheckedIdCollectionViewModelByte m_TypeEmploi;
        public CheckedIdCollectionViewModelByte TypeEmploi
        {
            get
            {
                return m_TypeEmploi;
            }
            set
            {
                if (value != m_TypeEmploi)
                {
                    m_TypeEmploi = value;
                    OnPropertyChanged("TypeEmploi");
                }
            }
        }

        #endregion

        #region TypeSubGeo
        private CheckedIdCollectionViewModelByte m_TypeSubGeo;

        public CheckedIdCollectionViewModelByte TypeSubGeo
        {
            get
            {
                return m_TypeSubGeo;
            }
            set
            {
                if (value != m_TypeSubGeo)
                {
                    m_TypeSubGeo = value;
                    OnPropertyChanged("TypeSubGeo");
                }
            }
        }

        #endregion

        #region Genre / Forme
        private CheckedIdCollectionViewModelByte m_GenreFormeList;
        public CheckedIdCollectionViewModelByte GenreFormeList
        {
            get
            {
                return m_GenreFormeList;
            }
            set
            {
                if (value != m_GenreFormeList)
                {
                    m_GenreFormeList = value;
                    OnPropertyChanged("GenreFormeList");
                }
            }
        }
        #endregion

        #region NoCalipse

        /// <summary>
        /// Modèle NoCalipse
        /// </summary>
        public string NoCalipse
        {
            get { return Model.NoCalipse; }
            set
            {
                if (value != Model.NoCalipse)
                {
                    Model.NoCalipse = value;
                    OnPropertyChanged("NoCalipse");
                }
            }
        }

        #endregion

        #region IdNoticeObvoLio

        /// <summary>
        /// Modèle IdNoticeObvoLio
        /// </summary>
        public string IdNoticeObvoLio
        {
            get { return Model.IdNoticeObvoLio; }
            set
            {
                if (value != Model.IdNoticeObvoLio)
                {
                    Model.IdNoticeObvoLio = value;
                    OnPropertyChanged("IdNoticeObvoLio");
                }
            }
        }

        #endregion

        #region ISNI

        /// <summary>
        /// Modèle ISNI
        /// </summary>
        public string ISNI
        {
            get { return Model.ISNI; }
            set
            {
                if (value != Model.ISNI)
                {
                    Model.ISNI = value;
                    OnPropertyChanged("ISNI");
                }
            }
        }

        #endregion


        /// <summary>
        /// Appends one section per active criterion in a fixed order. The order is forme and its
        /// types, sources, form-authority sources, Rapproché, limiters, IsUniquementMatière, link
        /// levels, the byte collections, the numbers, and finally the supplier.
        /// </summary>
        protected override void GetSearchExpressionText(StringBuilder sb)
        {
            // The form types are summarised only together with a non-empty Forme. On their own
            // they add nothing to the text.
            if (!string.IsNullOrEmpty(Forme))
            {
                sb.AddQuotedValue(Forme);
                if (TypeFormeAutorité || TypeFormeParallèle || TypeFormeRejetée)
                {
                    var typeFormeSB = new StringBuilder();
                    if (TypeFormeAutorité)
                    {
                        typeFormeSB.Append(",Autorité");
                    }
                    if (TypeFormeParallèle)
                    {
                        typeFormeSB.Append(",Parallèle");
                    }
                    if (TypeFormeRejetée)
                    {
                        typeFormeSB.Append(",Rejetée");
                    }
                    // Each type is appended with a leading comma, and that first comma is then
                    // turned into an opening brace. For example, Autorité with Rejetée gives
                    // ",Autorité,Rejetée", which becomes "{Autorité,Rejetée}". The order is always
                    // Autorité, Parallèle, Rejetée.
                    typeFormeSB[0] = '{';
                    typeFormeSB.Append('}');
                    sb.AddNameValue("Type de forme: ", typeFormeSB.ToString());
                }
            }
            if (SourceObvoLio || SourceWelnolia || SourceFluxAuto)
            {
                var sourcesSB = new StringBuilder();
                if (SourceWelnolia)
                {
                    sourcesSB.Append(",Welnolia");
                }
                if (SourceObvoLio)
                {
                    sourcesSB.Append(",ObvoLio");
                }
                if (SourceFluxAuto)
                {
                    sourcesSB.Append(",FluxAuto");
                }
                // Guarded by the enclosing condition, so index 0 always holds the leading comma
                // here; with only ObvoLio checked the text becomes "{ObvoLio}".
                sourcesSB[0] = '{';
                sourcesSB.Append('}');
                sb.AddNameValue("Source: ", sourcesSB.ToString());
            }
            if (SourceFormeAutoritéBnF || SourceFormeAutoritéWelnolia)
            {
                var sourcesFormeSB = new StringBuilder();
                if (SourceFormeAutoritéWelnolia)
                {
                    sourcesFormeSB.Append(",Welnolia");
                }
                if (SourceFormeAutoritéBnF)
                {
                    sourcesFormeSB.Append(",ObvoLio");
                }
                // The enclosing condition guarantees at least one entry. With both boxes checked
                // the text is "{Welnolia,ObvoLio}".
                sourcesFormeSB[0] = '{';
                sourcesFormeSB.Append('}');
                sb.AddNameValue("Source forme autorité: ", sourcesFormeSB.ToString());
            }
            // This reads the combined model flag rather than the two boxes. If both boxes are
            // checked, the value is null and nothing is written.
            if (Model.IsRapproché.HasValue)
            {
                sb.AddValue(Model.IsRapproché.Value ? "Rapproché" : "Non rapproché");
            }
            // Combines the HasEnregistrements dropdown and the Simple/Composite boxes into one
            // braced list. With Simple and Composite both checked, both labels are listed even
            // though Model.IsComposite is null.
            if (HasEnregistrements.HasValue || Simple || Composite)
            {
                var limiterSB = new StringBuilder();
                if (HasEnregistrements.HasValue)
                {
                    if (HasEnregistrements.Value)
                    {
                        limiterSB.Append(",Autorités Matière avec enregistrements");
                    }
                    else
                    {
                        limiterSB.Append(",Autorités Matière sans enregistrements");
                    }
                }
                if (Simple)
                {
                    limiterSB.Append(",Autorité Matière Simple");
                }
                if (Composite)
                {
                    limiterSB.Append(",Autorité Matière Composite");
                }
                // For example, HasEnregistrements false with Simple checked gives "{Autorités
                // Matière sans enregistrements,Autorité Matière Simple}".
                limiterSB[0] = '{';
                limiterSB.Append('}');
                sb.AddNameValue("Limiter aux: ", limiterSB.ToString());
            }
            if (IsUniquementMatière.HasValue)
            {
                sb.AddValue(IsUniquementMatière.Value ? "Uniquement utilisé en matière" : "Pas uniquement utilisé en matière");
            }
            // Each selected link level is turned into its label by looking up its id in the global
            // lists through GetNiveauLiaisonObvoLio.
            sb.AddNameValuesIf("Niveau liaison ObvoLio: ", Model.NiveauLiaisonObvoLioSet, niveauLiaisonObvoLio => InstanceData.Instance.Global.GetNiveauLiaisonObvoLio(niveauLiaisonObvoLio.GetId()));
            // An empty string is passed when the collection is missing or has no value. Otherwise
            // the collection's Content text is used.
            sb.AddNameValueIf("Catégorie ", (Categorie == null || !Categorie.HasValue)
            ? string.Empty
            : Categorie.Content.ToString());
            sb.AddNameValueIf("Type emploi ", (TypeEmploi == null || !TypeEmploi.HasValue)
            ? string.Empty
            : TypeEmploi.Content.ToString());
            sb.AddNameValueIf("Subdivision géographique ", (TypeSubGeo == null || !TypeSubGeo.HasValue)
            ? string.Empty
            : TypeSubGeo.Content.ToString());
            sb.AddNameValueIf("Genre / Forme ", (GenreFormeList == null || !GenreFormeList.HasValue)
            ? string.Empty
            : GenreFormeList.Content.ToString());
            sb.AddNameValueIf("N°ObvoLio ", IdNoticeObvoLio);
            sb.AddNameValueIf("N°Calipse ", NoCalipse);
            sb.AddNameValueIf("ISNI ", ISNI);
            // The null test covers the case where the constructor created no supplier collection.
            sb.AddNameValueIf("Fournisseur ", (m_FournisseurCollection == null || !m_FournisseurCollection.HasValue)
                ? string.Empty
                : m_FournisseurCollection.Content.ToString());
        }

        /// <summary>
        /// Only the four free-text criteria are tested, and whitespace-only text counts as empty.
        /// Checkboxes, dropdowns and checked collections have no effect on this result.
        /// </summary>
        protected override bool HasValueInternal
        {
            get
            {
                return
                    !Forme.IsNullOrWhiteSpace()
                    || !IdNoticeObvoLio.IsNullOrWhiteSpace()
                    || !ISNI.IsNullOrWhiteSpace()
                    || !NoCalipse.IsNullOrWhiteSpace();
            }
        }

        private void InitializeCheckedIdCollections(MatiereQuery query)
        {
            // This local variable takes the name of the InstanceData type, which is why the
            // link-level list below is reached through the fully qualified global path.
            var InstanceData = global::SynoVex.Welnolia.Refonte.ClientLayer.InstanceData.Instance.Matiere;
            // Entries with Id 0 are left out of the category choices.
            Categorie = new CheckedIdCollectionViewModelByte(query.IdCategorie,
                                                             InstanceData.CategorieList.Where(x => x.Id != 0).ToList(),
                                                             false)
            {
                EmptyContent = "Toutes les catégories"
            };
            var typeEmploiIdLibelles = InstanceData.TypeEmploiList.ToList();
            // An extra "Non applicable" choice with id 255 is put at the front, ahead of the
            // loaded employment types.
            typeEmploiIdLibelles.Insert(0, IdLibelle.New((byte)255, "Non applicable"));
            TypeEmploi = new CheckedIdCollectionViewModelByte(query.IdTypeEmploi, typeEmploiIdLibelles);
            // The geographic subdivision list gets the same "Non applicable" entry with id 255 at
            // the front.
            var typeSubGeoIdLibelles = InstanceData.TypeSubGeoList.ToList();
            typeSubGeoIdLibelles.Insert(0, IdLibelle.New((byte)255, "Non applicable"));
            TypeSubGeo = new CheckedIdCollectionViewModelByte(query.IdTypeSubGeo, typeSubGeoIdLibelles);
            // Each global entry is cast to the NiveauLiaisonObvoLio enum and keeps its own label.
            IEnumerable<IdLibelle<NiveauLiaisonObvoLio>> niveauLiaisonObvoLioIdLibelles = global::SynoVex.Welnolia.Refonte.ClientLayer.InstanceData.Instance.Global.NiveauLiaisonObvoLioList
                .Select(idLibelle => IdLibelle.New((NiveauLiaisonObvoLio)idLibelle.Id, idLibelle.Libelle));
            // Bound to Model.NiveauLiaisonObvoLioSet, the same set the summary reads, rather than to
            // the query argument.
            NiveauLiaisonObvoLioCollection = new CheckedIdCollectionViewModel<NiveauLiaisonObvoLio>(Model.NiveauLiaisonObvoLioSet, niveauLiaisonObvoLioIdLibelles.ToList());
            // The genre/form choices come from constants in a fixed order rather than from loaded
            // data: Non Renseigné, Aucun, Genre, Forme.
            List<IdLibelle<byte>> genreFormeIdLibelles = new List<IdLibelle<byte>>();
            genreFormeIdLibelles.Add(new IdLibelle<byte>(Constants.Matiere.TypeGenreForme.IdNull, "Non Renseigné"));
            genreFormeIdLibelles.Add(new IdLibelle<byte>(Constants.Matiere.TypeGenreForme.IdAucun, "Aucun"));
            genreFormeIdLibelles.Add(new IdLibelle<byte>(Constants.Matiere.TypeGenreForme.IdGenre, "Genre"));
            genreFormeIdLibelles.Add(new IdLibelle<byte>(Constants.Matiere.TypeGenreForme.IdForme, "Forme"));
            GenreFormeList = new CheckedIdCollectionViewModelByte(query.IdGenreForme, genreFormeIdLibelles);
        }

        /// <summary>
        /// Restores the defaults through the public setters, so every value that actually changes
        /// raises its notification.
        /// </summary>
        protected override void ReinitInternal()
        {
            Forme = string.Empty;
            TypeFormeAutorité = false;
            TypeFormeRejetée = false;
            TypeFormeParallèle = false;
            SourceWelnolia = false;
            SourceObvoLio = false;
            SourceFluxAuto = false;
            SourceFormeAutoritéBnF = false;
            SourceFormeAutoritéWelnolia = false;
            // Both tri-state boxes are reset through their setters so that Model.IsRapproché and
            // Model.IsComposite are recomputed to null.
            Rapproché = false;
            NonRapproché = false;
            Simple = false;
            Composite = false;
            HasEnregistrements = null;
            IsUniquementMatière = null;
            // These Clear calls depend on the collections created in
            // InitializeCheckedIdCollections.
            NiveauLiaisonObvoLioCollection.Clear();
            Categorie.Clear();
            TypeEmploi.Clear();
            TypeSubGeo.Clear();
            IdNoticeObvoLio = string.Empty;
            ISNI = string.Empty;
            NoCalipse = string.Empty;
            GenreFormeList.Clear();

            // Suppliers are not left empty on reset; Welnolia is re-checked, matching the
            // constructor default.
            m_FournisseurCollection.Clear();
            Collection<Fournisseur> c = new Collection<Fournisseur>();
            c.Add(Fournisseur.Welnolia);
            m_FournisseurCollection.SetCheckedIds(c);
        }

        /// <summary>
        /// Reloads every criterion from another query through the setters, so the model and any
        /// bound controls follow it. The query's collections must not be null, because Contains is
        /// called on them directly.
        /// </summary>
        protected override void ReinitInternal(MatiereQuery query)
        {
            Forme = query.Forme;
            TypeFormeAutorité = query.IdTypeFormeCollection.Contains(TypeForme.IdAutorite);
            TypeFormeRejetée = query.IdTypeFormeCollection.Contains(TypeForme.IdRejetee);
            TypeFormeParallèle = query.IdTypeFormeCollection.Contains(TypeForme.IdParallele);
            SourceWelnolia = query.SourceCollection.Contains(Source.Welnolia);
            SourceObvoLio = query.SourceCollection.Contains(Source.ObvoLio);
            SourceFluxAuto = query.SourceCollection.Contains(Source.FluxAuto);
            SourceFormeAutoritéBnF = query.SourceFormeAutoritéCollection.Contains(Source.ObvoLio);
            SourceFormeAutoritéWelnolia = query.SourceFormeAutoritéCollection.Contains(Source.Welnolia);
            // A null IsRapproché leaves both boxes unchecked, and a value checks exactly one box.
            // For example, true sets Rapproché true and NonRapproché false, and the setters
            // recompute the model flag to true. The "both checked" state cannot come back from
            // here, but it has the same null meaning as "neither checked".
            Rapproché = query.IsRapproché ?? false;
            NonRapproché = query.IsRapproché.HasValue ? !query.IsRapproché.Value : false;
            HasEnregistrements = query.HasEnregistrements;
            IsUniquementMatière = query.IsUniquementMatière;
            // These replace the checked ids with those of the given query. The link-level
            // collection itself stays bound to Model.NiveauLiaisonObvoLioSet.
            NiveauLiaisonObvoLioCollection.SetCheckedIds(query.NiveauLiaisonObvoLioSet);
            Categorie.SetCheckedIds(query.IdCategorie);
            TypeEmploi.SetCheckedIds(query.IdTypeEmploi);
            TypeSubGeo.SetCheckedIds(query.IdTypeSubGeo);
            IdNoticeObvoLio = query.IdNoticeObvoLio;
            NoCalipse = query.NoCalipse;
            ISNI = query.ISNI;
            // When the given query has no supplier collection, the supplier checks currently shown
            // are left unchanged.
            if (query.FournisseurCollection != null)
            {
                m_FournisseurCollection.SetCheckedIds(query.FournisseurCollection);
            }
        }
    }
}
