using System.Collections.Generic;
using System.Runtime.Serialization;

using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data {
    /// <summary>
    /// Wrapper pour stocker toutes les informations nécessaires à l'affichage d'un titraille.
    /// Ce wrapper couvre certains cas d'utilisation spécifiques, c'est pourquoi il est sujet à changer.
    /// Other possible names: TitrailleWrapper, TitrailleGraph, TitraillePlus.
    /// </summary>
    [DataContract]
    public class TitrailleDetails {
        /// <summary>
        /// Titres possibles de l'enregistrement -> Liste de L_TITRE_ENSEMBLE, liste de L_TITRE_SERIE, la somme des L_TITRE_ENSEMBLE et L_TITRE_SERIE étant égale à 1, L_TITRE_MENTION.
        /// Titre courant de l'enregistrement -> L_TITRE, L_TITRE_DETAIL.
        /// Titres de contenu de l'enregistrement si LN (SPECTACLE) -> Liste de L_TITRE_ENSEMBLE avec bit de prioritaire et type (nomatim, M, Q, etc.).
        /// Titres possibles/liés de l'enregistrement pour tous les autres M971 -> Liste de L_TITRE_ENSEMBLE, liste de L_TITRE_SERIE, la somme des L_TITRE_ENSEMBLE et L_TITRE_SERIE étant égale à 1, L_TITRE_MENTION.
        /// Titres possibles/liés de l'enregistrement pour LN (sans contenu) -> Liste de L_TITRE_ENSEMBLE, liste de L_TITRE_SERIE, la somme des L_TITRE_ENSEMBLE et L_TITRE_SERIE étant égale à 1.
        /// Titres possibles/liés de l'enregistrement pour CEP/LBT -> Liste de L_TITRE_ENSEMBLE.
        /// </summary>
        [DataMember]
        public CategorieEnregistrement Categorie {
            // The category decides which of the lists below are meaningful for this record, as the
            // summary above describes.
            get; 
            set;
        }

        /// <summary>
        /// Used to produce an error in case of incoherence.
        /// </summary>
        [DataMember]
        public byte? IdFamille {
            // Left null when the family is not known.
            get;
            set;
        }

        /// <summary>
        /// Titres possibles de l'enregistrement -> Liste de L_TITRE_ENSEMBLE.
        /// </summary>
        [DataMember]
        public IList<TitreEnsemble> TitreEnsembleList {
            // The lists stay null until something assigns them, because nothing in this class
            // initialises them. Callers must check for null before iterating.
            get;
            set;
        }

        /// <summary>
        /// Titres possibles de l'enregistrement -> Liste de L_TITRE_SERIE, et le nombre de TitreEnsemble + Serie = 1.
        /// </summary>
        [DataMember]
        public IList<Serie> SerieList {
            // Per the description above, TitreEnsembleList and SerieList together are expected to
            // hold a single entry for the listed categories. Nothing in this class enforces that
            // count.
            get;
            set;
        }

        /// <summary>
        /// Contains the EprdAutTitrePossibleL_Titre.sTitSignificatif if the record is a LIVRE.
        /// </summary>
        [DataMember]
        public bool? Significatif {
            // Nullable so that "not applicable", meaning a record that is not a LIVRE, stays
            // distinct from false.
            get;
            set;
        }

        /// <summary>
        /// Titre courant de l'enregistrement -> L_TITRE, L_TITRE_DETAIL.
        /// </summary>
        [DataMember]
        public TitreDetails TitreCourant {
            get;
            set;
        }

        // N.B.: TitreCourant => TitreDetails

        /// <summary>
        /// Contains details of the revue including TITRE + L_TITRE_DETAIL.
        /// </summary>
        [DataMember]
        public TitreRevueDetails TitreRevueDetails {
            get;
            set;
        }

        /// <summary>
        /// The main list of titles including title M/Q which are not part of titlepage M10/M11.
        /// There is one list for TitreCourant.
        /// Titres possibles/liés de l'enregistrement -> Liste de L_TITRE_ENSEMBLE, liste de L_TITRE_SERIE, la somme des L_TITRE_ENSEMBLE et L_TITRE_SERIE étant égale à 1, L_TITRE_MENTION.
        /// </summary>
        [DataMember]
        public IList<string> MentionList {
            get;
            set;
        }

        /// <summary>
        /// Titres de contenu de l'enregistrement si LN (SPECTACLE) -> Liste de L_TITRE_ENSEMBLE avec bit de prioritaire et type (nomatim, M, Q, etc.)
        /// </summary>
        [DataMember]
        public IList<TitreContenu> TitreContenuList {
            get;
            set;
        }

        /// <summary>
        /// Recursive structure: each content element is itself a full TitrailleDetails, so
        /// consumers walking it must handle arbitrary nesting depth.
        /// </summary>
        [DataMember]
        public IList<TitrailleDetails> ElementContenuList {
            get;
            set;
        }

        /// <summary>
        /// This is a detail of TitreEnsemble.
        /// </summary>
        [DataContract]
        public class TitreEnsemble {
            [DataMember]
            public TitreDetails TitreDetails {
                get;
                set;
            }

            /// <summary>
            /// Marks this ensemble title as dependent on another title.
            /// </summary>
            [DataMember]
            public bool TitreDependant {
                get;
                set;
            }

            /// <summary>
            /// The list of title to be show in the item.
            /// This list is generated by the title page per level.
            /// L_TITRE_MENTION contributing to my titre_ensemble is shown at the style of this titre_ensemble in a fieldset with the unique mention in the group.
            /// </summary>
            [DataMember]
            public IList<string> MentionList {
                get;
                set;
            }

            /// <summary>
            /// This mention give the uniqueness of a mention at the mention group level.
            /// The titre universel could have also a mention with MentionGlobale to True. In this case, it is printed at the end of the titrailles graph only.
            /// </summary>
            [DataMember]
            public bool MentionGlobale {
                get;
                set;
            }

            /// <summary>
            /// Technical field used to group and type a group of title M99 et M100.
            /// </summary>
            [DataMember]
            public byte IdTypeNumerotation {
                // A byte on the wire. Values must stay within 0–255.
                get;
                set;
            }

            /// <summary>
            /// This numerotation is the one defined in the identification zone for the M99 (universal titles).
            /// Example:
            /// Collection  10/20/30
            /// Tome        5/6
            /// This numerotation can contain a separator
            /// </summary>
            [DataMember]
            public string Numerotation {
                // Kept as a string so that separated numberings such as 10/20/30 survive
                // unchanged.
                get;
                set;
            }
        }

        /// <summary>
        /// Details of a series.
        /// Mapped on a L_TITRE_SERIE with read of the IL_CATEGORIE_SERIE to define the role of the serie.
        /// The sort of this collection of series is done by the service.
        /// </summary>
        [DataContract]
        public class Serie {
            /// <summary>
            /// Role of the series, read from IL_CATEGORIE_SERIE as described above.
            /// </summary>
            [DataMember]
            public byte IdCategorie {
                get;
                set;
            }

            [DataMember]
            public TitreDetails Titre {
                get;
                set;
            }

            /// <summary>
            /// M42 could contain perpetual numbering so with a list of numbers.
            /// </summary>
            [DataMember]
            public IList<string> NumeroPartieList {
                // A list, because one series entry can carry several part numbers.
                get;
                set;
            }
        }

        /// <summary>
        /// Details of a title which is part of the contenu of another title if the latter is a LN.
        /// </summary>
        [DataContract]
        public class TitreContenu {
            /// <summary>
            /// Marks the priority content title among those of the same LN.
            /// </summary>
            [DataMember]
            public bool Prioritaire {
                get;
                set;
            }

            [DataMember]
            public byte IdTypeTitre {
                get;
                set;
            }

            [DataMember]
            public TitreDetails TitreDetails {
                get;
                set;
            }

            [DataMember]
            public IList<string> MentionList {
                get;
                set;
            }
        }
    }
}
