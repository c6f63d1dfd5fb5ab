using SynoVex.Welnolia.Refonte.Constants.TitreForme;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.Search.TitreForme
{
    /// <summary>
    /// Query that filters both on title-form fields and on the linked exhibition, with its own
    /// management criteria for the exhibition part.
    /// </summary>
    [DataContract]
    public class TitreFormeQuery : QueryBase
    {
        #region Constructors
        public TitreFormeQuery()
        {
            // Defaults put the category on Titre. Strings are empty rather than null and pickers
            // have no selection, which the copy constructor relies on.
            Categorie = Categorie.Exposition;
            NoCalipseTitreForme = "";
            CollectiviteAccueil = new PickerParameter<int>();
            // The date bounds are free-text strings, not DateTime values, so their format is not
            // checked here.
            Ville = "";
            DateDe = "";
            DateA = "";
            PersonnePhysique = new PickerParameter<int>();
            NoCalipseExposition = "";
            Titre = "";
            CollectiviteOrganisatrice = new PickerParameter<int>();
            // GestionExposition is kept apart from the inherited Gestion so the two levels can be
            // filtered independently.
            GestionExposition = new GestionQuery();
        }

        public TitreFormeQuery(TitreFormeQuery original)
            : base(original)
        {
            // Strings and the category are shared as immutable values. Pickers and
            // GestionExposition are copied deeply through their own copy constructors.
            Categorie = original.Categorie;
            NoCalipseTitreForme = original.NoCalipseTitreForme;
            CollectiviteAccueil = new PickerParameter<int>(original.CollectiviteAccueil);
            Ville = original.Ville;
            DateDe = original.DateDe;
            DateA = original.DateA;
            PersonnePhysique = new PickerParameter<int>(original.PersonnePhysique);
            NoCalipseExposition = original.NoCalipseExposition;
            Titre = original.Titre;
            CollectiviteOrganisatrice = new PickerParameter<int>(original.CollectiviteOrganisatrice);
            GestionExposition = new GestionQuery(original.GestionExposition);
        }

        /// <summary>
        /// Cloning goes through the copy constructor so the base Gestion is copied as well.
        /// </summary>
        public override IQueryBase Clone()
        {
            return new TitreFormeQuery(this);
        }
        #endregion

        #region Properties
        /// <summary>
        /// La catégorie du titre-forme.
        /// </summary>
        [DataMember]
        public Categorie Categorie { get; set; }

        /// <summary>
        /// Le numéro Calipse du titre-forme.
        /// </summary>
        [DataMember]
        public string NoCalipseTitreForme { get; set; }
        
        /// <summary>
        /// Les collectivités d'accueil du titre-forme.
        /// </summary>
        [DataMember]
        public PickerParameter<int> CollectiviteAccueil { get; private set; }

        /// <summary>
        /// La ville d'accueil du titre-forme.
        /// </summary>
        [DataMember]
        public string Ville { get; set; }

        /// <summary>
        /// Date de début de l'intervalle de date.
        /// </summary>
        [DataMember]
        public string DateDe { get; set; }

        /// <summary>
        /// Date de fin de l'intervalle de date.
        /// </summary>
        [DataMember]
        public string DateA { get; set; }

        /// <summary>
        /// Les personnes physiques de l'exposition.
        /// </summary>
        [DataMember]
        public PickerParameter<int> PersonnePhysique { get; private set; }

        /// <summary>
        /// Le numéro Calipse de l'exposition.
        /// </summary>
        [DataMember]
        public string NoCalipseExposition { get; set; }

        /// <summary>
        /// Le titre de l'exposition.
        /// </summary>
        [DataMember]
        public string Titre { get; set; }

        /// <summary>
        /// Les collectivités organisatrices de l'exposition.
        /// </summary>
        [DataMember]
        public PickerParameter<int> CollectiviteOrganisatrice { get; private set; }

        /// <summary>
        /// Les filtres sur la gestion des expositions.
        /// </summary>
        [DataMember]
        public GestionQuery GestionExposition { get; private set; }
        #endregion
    }
}
