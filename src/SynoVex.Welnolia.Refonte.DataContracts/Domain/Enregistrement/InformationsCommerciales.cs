/*
 * Carries the commercial information of one enregistrement, fixed by IdEnregistrement at
 * ServerCreate: brands, series, ISBN and ISBN-13 lists, the legal actor at the origin of the
 * content, EAN data, a default VAT, embargo dates, edition mentions, links to preceding,
 * following, parent and child enregistrements, two numbers with export flags, a category and the
 * FichesDialogueOuvertes list. EAN data nests downward: each EAN has markets, each market has
 * distributions, each distribution has prices, and each price has HT and TVA pairs. The nested
 * types hold plain values, with no checks between them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.Constants.Oeuvre;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ActeurJuridique;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using date = System.DateTime;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement
{
    [DataContract]
    public class InformationsCommerciales : DomainBase
    {
        [DataMember]
        public int IdEnregistrement { get; private set; }
        [DataMember]
        public CategorieEnregistrement _CategorieEnregistrement { get; set; }
        //>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>
        //Infos commerciales
        //----------------------------------------------------------------------------
        [DataMember]
        public IList<EntiteReferenceLibelle> Marques { get; set; }
        [DataMember]
        public IList<EnregistrementSerieData> Series { get; set; }
        [DataMember]
        public IList<Isbn> ISBNs { get; set; }
        [DataMember]
        public IList<Isbn> ISBN13s { get; set; }
        //----------------------------------------------------------------------------
        //Acteur Juridique
        //----------------------------------------------------------------------------
        [DataMember]
        public ActeurJuridique ActeurJuridiqueOrigineContenu { get; set; }
        //----------------------------------------------------------------------------
        //EAN
        //----------------------------------------------------------------------------
        [DataMember]
        public IList<LocalEanData> EanData { get; set; }
        //----------------------------------------------------------------------------
        //Divers
        //----------------------------------------------------------------------------
        [DataMember]
        public decimal DefaultTva { get; set; }
        [DataMember]
        public bool EmpecherAccessibilite { get; set; }
        [DataMember]
        public bool EditeurHorsPerimetre { get; set; }
        /// <summary>
        /// date is the alias for System.DateTime declared in the usings; a null value means no date
        /// is set.
        /// </summary>
        [DataMember]
        public date? DateEmbargo { get; set; }
        [DataMember]
        public date? DateLeveeEmbargoDiffusion { get; set; }
        [DataMember]
        public IList<string> MentionEdition { get; set; }
        [DataMember]
        public IList<LienEnregistrement> Precedents { get; set; }
        [DataMember]
        public IList<LienEnregistrement> Suivants { get; set; }
        [DataMember]
        public IList<LienEnregistrement> VersParent { get; set; }
        [DataMember]
        public IList<LienEnregistrement> VersEnfants { get; set; }
        /// <summary>
        /// Each number is nullable and has a separate exported flag; nothing here ties a flag to
        /// its number having a value.
        /// </summary>
        [DataMember]
        public int? NumeroLH_AP { get; set; }
        [DataMember]
        public int? NumeroLH_LDS { get; set; }
        [DataMember]
        public bool IsNumeroLH_APExported { get; set; }
        [DataMember]
        public bool IsNumeroLH_LDSExported { get; set; }
        [DataMember]
        public short IdCategorie { get; set; }
        //----------------------------------------------------------------------------
        //Fiche(s) Dialogue ouverte(s)
        //----------------------------------------------------------------------------
        [DataMember]
        public IList<EnregistrementFD> FichesDialogueOuvertes;

        //.............................................................................
        // Server
        public static InformationsCommerciales ServerCreate(int idEnregistrement)
        {
            return new InformationsCommerciales(idEnregistrement);
        }

        private InformationsCommerciales(int idEnregistrement)
        {
            // Only IdEnregistrement is set; every list and reference starts null and every scalar
            // at its default, so readers must expect null collections on a fresh instance.
            IdEnregistrement = idEnregistrement;
        }

        /// <summary>
        /// Shared base of Isbn and LocalEanData holding a code Value, its Type text and an optional
        /// stored Id; it has no parameterless constructor, which DataContractSerializer does not
        /// need, as it creates instances without running constructors.
        /// </summary>
        [DataContract]
        public class IsbnEanBase
        {
            public IsbnEanBase(string value, string type)
            {
                Value = value;
                Type = type;
            }

            /// <summary>
            /// Not set by the constructor, so it starts null.
            /// </summary>
            [DataMember]
            public int? Id { get; set; }

            [DataMember]
            public string Value { get; set; }
            [DataMember]
            public string Type { get; set; }
        }

        //=============================================================================
        [DataContract]
        public class Isbn : IsbnEanBase
        {
            /// <summary>
            /// Adds the InPrint flag to the value and type kept by the base.
            /// </summary>
            public Isbn(string value, string type, bool inPrint) : base(value, type)
            {
                InPrint = inPrint;
            }

            [DataMember]
            public bool InPrint { get; set; }
        }

        //=============================================================================
        [DataContract]
        public class ActeurJuridique
        {
            /// <summary>
            /// Inside InformationsCommerciales the name ActeurJuridique resolves to this nested
            /// class rather than to the namespaces of that name; it records an id, a label and a
            /// code.
            /// </summary>
            public ActeurJuridique(int id, string libelle, string code)
            {
                Id = id;
                Libelle = libelle;
                Code = code;
            }

            [DataMember]
            public int Id { get; set; }
            [DataMember]
            public string Libelle { get; set; }
            [DataMember]
            public string Code { get; set; }
        }

        //=============================================================================
        [DataContract]
        public class LocalEanData : IsbnEanBase
        {
            /// <summary>
            /// Passes value and type to the base; MarcheData is not set and starts null.
            /// </summary>
            public LocalEanData(string value, string type) : base(value, type)
            {
            }

            [DataMember]
            public IList<LocalMarcheData> MarcheData { get; set; }
        }

        //=============================================================================
        [DataContract]
        public class LocalMarcheData
        {
            /// <summary>
            /// One market of an EAN: country and currency ids, an optional publication date and
            /// edition year, and its distributions, which start null.
            /// </summary>
            [DataMember]
            public int? Id { get; set; }
            [DataMember]
            public int IdPays { get; set; }
            [DataMember]
            public int IdDevise { get; set; }
            [DataMember]
            public date? DateParution { get; set; }
            [DataMember]
            public int? AnneeEdition { get; set; }
            [DataMember]
            public IList<LocalDistributionData> DistributionData { get; set; }

            public LocalMarcheData()
            {
            }
        }

        //=============================================================================
        [DataContract]
        public class LocalDistributionData
        {
            /// <summary>
            /// One distribution entry with an availability id, distributor code and reference, and
            /// its prices, which start null.
            /// </summary>
            [DataMember]
            public int? Id { get; set; }
            [DataMember]
            public byte IdDisponibilite { get; set; }
            [DataMember]
            public string CodeDistributeur { get; set; }

            [DataMember]
            public EntiteReferenceLibelle Distributeur { get; set; }

            [DataMember]
            public IList<LocalPrixData> PrixData { get; set; }

            public LocalDistributionData()
            {
            }
        }

        //=============================================================================
        [DataContract]
        public class LocalPrixData
        {
            /// <summary>
            /// One price with a type, optional validity dates and the tax-included amount;
            /// PrixHtTva holds its excluding-tax and VAT parts.
            /// </summary>
            [DataMember]
            public int? Id { get; set; }
            [DataMember]
            public byte IdTypePrix { get; set; }
            [DataMember]
            public date? DateDebut { get; set; }
            [DataMember]
            public date? DateFin { get; set; }
            [DataMember]
            public decimal PrixTtc { get; set; }

            [DataMember]
            public IList<LocalPrixHtTva> PrixHtTva { get; set; }

            public LocalPrixData()
            {
            }
        }

        //=============================================================================
        [DataContract]
        public class LocalPrixHtTva
        {
            /// <summary>
            /// A pair of decimal amounts, excluding tax and VAT; no code here ties them to PrixTtc.
            /// </summary>
            [DataMember]
            public decimal Ht { get; set; }
            [DataMember]
            public decimal Tva { get; set; }

            public LocalPrixHtTva()
            {
            }
        }
        //=============================================================================
        //Lien Enregistrement

        [DataContract]
        public class LienEnregistrement
        {
            /// <summary>
            /// Wraps the id in an EntiteReference typed as an enregistrement, so Precedents,
            /// Suivants, VersParent and VersEnfants entries built this way all point at
            /// enregistrements; Id stays null until set.
            /// </summary>
            public LienEnregistrement(int idEnregistrement)
            {
                Enregistrement = new EntiteReference(Constants.Global.TypeEntite.IdEnregistrement, idEnregistrement);
            }

            [DataMember]
            public int? Id { get; set; }

            [DataMember]
            public EntiteReference Enregistrement { get; set; }
        }
    }
}
