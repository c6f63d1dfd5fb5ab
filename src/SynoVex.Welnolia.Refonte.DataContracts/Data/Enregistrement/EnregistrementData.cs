/*
 * Full data contract for one enregistrement sent across the service boundary, plus nested
 * contracts for its authors, oeuvre, events and precedent/successor tree. Instances come from
 * ServerCreate or from a subclass constructor. Both paths give the base CommonData an
 * EntiteReference of type IdEnregistrement that carries the same id stored in IdEnregistrement.
 * Almost every other member is a public settable DataMember filled in after creation, so lists and
 * nested objects stay null until a caller assigns them. The nested LocalAuteurData works out its
 * entity reference from its category instead of serializing it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Commercialisation;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Serie;
using System;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement
{
    [DataContract]
    public class EnregistrementData : CommonData, IGestionEtatSourceData
    {
        /// <summary>
        /// Only the constructor assigns this, with the same id passed to the base EntiteReference;
        /// afterwards the serializer can still restore it because it is a DataMember.
        /// </summary>
        [DataMember]
        public int IdEnregistrement { get; private set; }

        [DataMember]
        public bool ContenuCoffret { get; set; }

        [DataMember]
        public IList<int> IdLotList { get; set; }

        [DataMember]
        public bool HasFiche { get; set; }

        [DataMember]
        public bool HasONIX { get; set; }

        [DataMember]
        public QuandQui Mouvement { get; set; }

        [DataMember]
        public int? IdLivreEnLigne { get; set; }

        [DataMember]
        public bool PNB { get; set; }

        [DataMember]
        public Source Source { get; set; }

        [DataMember]
        public bool HasControleAction { get; set; }

        [DataMember]
        public IList<short> IdsTypeFicheDialogue { get; set; }

        [DataMember]
        public QuandQui ValidationRED { get; set; }

        [DataMember]
        public byte IdNiveauCompletude { get; set; }

        [DataMember]
        public bool Paru { get; set; }

        [DataMember]
        public bool LivreEnMain { get; set; }

        [DataMember]
        public bool CNL { get; set; }

        [DataMember]
        public bool EditeurHorsPerimetre { get; set; }

        /// <summary>
        /// Null means no embargo date is set; the same applies to DateLeveeEmbargoDiffusion below.
        /// </summary>
        [DataMember]
        public DateTime? DateEmbargo { get; set; }

        [DataMember]
        public DateTime? DateLeveeEmbargoDiffusion { get; set; }

        [DataMember]
        public bool ParutionAnnulee { get; set; }

        [DataMember]
        public bool EmpecherAccessibilite { get; set; }

        [DataMember]
        public RaisonInaccessibilité RaisonInaccessibilité { get; set; }

        [DataMember]
        public int? NumeroLH_AP { get; set; }

        [DataMember]
        public int? NumeroLH_LDS { get; set; }

        [DataMember]
        public byte? IndicateurTVA7 { get; set; }

        [DataMember]
        public byte? IndicateurTVA5_5 { get; set; }

        [DataMember]
        public bool IsRedaction { get; set; }

        [DataMember]
        public string LotCommentaire { get; set; }

        [DataMember]
        public bool IsRevue { get; set; }

        [DataMember]
        public bool IsProduit { get; set; }

        [DataMember]
        public ModelesData ModelesData { get; set; }

        [DataMember]
        public IList<IdLibelle<int>> LiaisonTitreFormeList { get; set; }

        /// <summary>
        /// The three BlocTitre lists are separate DataMembers, so each can be null or empty on its
        /// own.
        /// </summary>
        [DataMember]
        public IList<BlocTitreSummaryData> BlocTitreEnsembleList { get; set; }

        [DataMember]
        public IList<BlocTitreSummaryData> BlocTitreCourantList { get; set; }

        [DataMember]
        public IList<BlocTitreSummaryData> BlocTitreContenuList { get; set; }

        [DataMember]
        public bool GroupesDeTitresValides { get; set; }

        [DataMember]
        public int VersionRedaction { get; set; }

        [DataMember]
        public IList<CouvertureData> ImageCouvertureList { get; set; }

        [DataMember]
        public string TitrailleNative { get; set; }

        [DataMember]
        public int TitrailleNativePrefixLength { get; set; }

        [DataMember]
        public string TitrailleCalculee { get; set; }

        [DataMember]
        public string ISBDZone6 { get; set; }

        [DataMember]
        public string ISBDZone7_4 { get; set; }

        [DataMember]
        public string ISBDZone7_10 { get; set; }

        /// <summary>
        /// Null until assigned; when set, its IdOeuvre was fixed by the LocalOeuvreData
        /// constructor.
        /// </summary>
        [DataMember]
        public LocalOeuvreData OeuvreData { get; set; }

        [DataMember]
        public IList<IdLibelle<int>> Expositions { get; set; }

        [DataMember]
        public IList<string> EANsJustes { get; set; }

        [DataMember]
        public IList<EnregistrementFD> listFicheDialogue { get; set; }

        /// <summary>
        /// Each entry can hold further nodes in Children, so Precedents and Suivants are roots of
        /// trees rather than flat lists.
        /// </summary>
        [DataMember]
        public IList<PrecedentSuivantData> Precedents { get; set; }

        [DataMember]
        public IList<PrecedentSuivantData> Suivants { get; set; }

        [DataMember]
        public IdCodeLibelle<int, short?> EnregistrementParentPapier { get; set; }

        [DataMember]
        public IdCodeLibelle<int, short?> EnregistrementParentNumerique { get; set; }

        [DataMember]
        public IList<IdCodeLibelle<int, short?>> EnregistrementsEnfantsNumerique { get; set; }

        [DataMember]
        public IList<IdCodeLibelle<int, short?>> EnregistrementsEnfantsPNB { get; set; }

        [DataMember]
        public CommercialisationParData CommercialisationParData { get; set; }

        [DataMember]
        public IList<LocalEvenementData> Evenements { get; set; }

        [DataMember]
        public string Ingres_nb_cnonotice { get; set; }

        /// <summary>
        /// Any entry can be an unknown author (IdCategorie 0), whose EntiteReference property
        /// returns null.
        /// </summary>
        [DataMember]
        public IList<LocalAuteurData> AccesAuteurs { get; set; }

        /// <summary>
        /// Public factory for server-side creation. Because the constructor is protected, code
        /// outside the class hierarchy can only create instances here. The id is not checked, so
        /// zero or negative values reach both IdEnregistrement and the base reference.
        /// </summary>
        public static EnregistrementData ServerCreate(int idEnregistrement)
        {
            return new EnregistrementData(idEnregistrement);
        }

        /// <summary>
        /// Protected so that subclasses such as IsuData can chain to it. The base EntiteReference
        /// is built before the body sets IdEnregistrement, and both end up with the same id.
        /// </summary>
        protected EnregistrementData(int idEnregistrement)
            : base(new EntiteReference(Constants.Global.TypeEntite.IdEnregistrement, idEnregistrement))
        {
            this.IdEnregistrement = idEnregistrement;
        }

        /// <summary>
        /// Recursive node: Children holds more nodes of the same type, and this contract sets no
        /// limit on depth.
        /// </summary>
        [DataContract]
        public class PrecedentSuivantData
        {
            [DataMember]
            public IdLibelle<int> IdLibelle { get; set; }

            [DataMember]
            public IList<PrecedentSuivantData> Children { get; set; }
        }

        /// <summary>
        /// Author entry. IdAuteur is fixed by the constructor, but IdCategorie stays settable. The
        /// two computed properties below read IdCategorie on every access, so changing the category
        /// after construction changes their results.
        /// </summary>
        [DataContract]
        public class LocalAuteurData
        {
            public LocalAuteurData(int idAuteur, byte idCategorie)
            {
                IdAuteur = idAuteur;
                IdCategorie = idCategorie;
            }

            [DataMember]
            public int IdAuteur { get; private set; }

            [DataMember]
            public String FormeAutorite { get; set; }

            [DataMember]
            public String FormeNormeeLH { get; set; }

            [DataMember]
            public String NormalizedCompareString { get; set; }

            [DataMember]
            public short IdCodeContribution { get; set; }

            [DataMember]
            public IList<short> IdLangueTraductionList { get; set; }

            [DataMember]
            public byte IdCategorie { get; set; }

            [DataMember]
            public bool? Privilege { get; set; }


            /// <summary>
            /// Category 0 marks an unknown author. This property is not a DataMember, so the
            /// receiver recomputes it from the serialized IdCategorie.
            /// </summary>
            public bool IsAuteurInconnu { get { return IdCategorie == 0; } }

            /// <summary>
            /// Returns null for an unknown author, so callers must check the result before use. For
            /// example, IdAuteur 42 with IdCategorie 3 gives EntiteReference.NewForAuteur(42),
            /// while the same author with IdCategorie 0 gives null.
            /// </summary>
            public EntiteReference EntiteReference 
            {
                get
                {
                    if (IdCategorie != 0)
                    {
                        return EntiteReference.NewForAuteur(IdAuteur);
                    }
                    else
                    {
                        return null;
                    }
                }
            }
        }

        /// <summary>
        /// Oeuvre summary embedded in EnregistrementData and reused by EnregistrementSummaryData.
        /// Only IdOeuvre is fixed at construction; the title, category, type, genres and authors
        /// are set afterwards.
        /// </summary>
        [DataContract]
        public class LocalOeuvreData
        {
            public LocalOeuvreData(int idOeuvre)
            {
                IdOeuvre = idOeuvre;
            }

            [DataMember]
            public int IdOeuvre { get; private set; }

            [DataMember]
            public string Titre { get; set; }

            [DataMember]
            public byte IdCategorie { get; set; }

            [DataMember]
            public byte IdType { get; set; }

            [DataMember]
            public IList<short> IdsGenre { get; set; }

            [DataMember]
            public IList<LocalAuteurData> Auteurs { get; set; }
        }

        /// <summary>
        /// Pairs one oeuvre reference with its list of mention strings.
        /// </summary>
        [DataContract]
        public class LocalMentionsData
        {
            [DataMember]
            public IdLibelle<int> Oeuvre { get; set; }
            [DataMember]
            public IList<string> Mentions { get; set; }
        }

        /// <summary>
        /// One dated event attached to the enregistrement. EnregistrementsLieCount carries a count
        /// of linked enregistrements as a plain number, not the list itself.
        /// </summary>
        [DataContract]
        public class LocalEvenementData
        {
            [DataMember]
            public DateTime Quand { get; set; }

            [DataMember]
            public string CodeCalipseTypeEvenement { get; set; }

            [DataMember]
            public string LibelleTypeEvenement { get; set; }

            [DataMember]
            public int EnregistrementsLieCount { get; set; }
        }
    }
}
