/*
 * Serialized tree of search results with top-level Oeuvre, SerieRevue and Enregistrement nodes.
 * Each Oeuvre node can hold child Oeuvre nodes and Enregistrement nodes, and each SerieRevue node
 * holds its Enregistrement nodes. The constructor takes the lists the caller has already built,
 * the truncation flags, a count and two ventilator lists, and stores them as given. The node
 * constructors create the collections that nodes are filled through, and their private setters
 * mean the tree grows only by adding to those existing lists.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Oeuvre;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.RechercheControle
{
    /// <summary>
    /// IsReference makes DataContractSerializer keep object identity for instances of this class
    /// only. The nested node classes do not set it, so a node reached twice is written twice.
    /// </summary>
    [DataContract(IsReference = true)]
    public class RechercheControleResultTree
    {
        [DataMember]
        public IList<OeuvreNode> Oeuvres { get; private set; }
        [DataMember]
        public IList<SerieRevueNode> SerieRevues { get; private set; }
        [DataMember]
        public IList<EnregistrementNode> Enregistrements { get; private set; }
        [DataMember]
        public bool OeuvresWasTruncated { get; set; }
        [DataMember]
        public bool RevuesWasTruncated { get; set; }
        [DataMember]
        public bool EnregistrementsWasTruncated { get; set; }
        /// <summary>
        /// The caller supplies this value; it is not derived from Enregistrements.Count.
        /// </summary>
        [DataMember]
        public int EnregistrementsCount { get; set; }
        /// <summary>
        /// Both ventilator lists are stored as passed by the constructor, and nothing in this class
        /// fills or checks them.
        /// </summary>
        [DataMember]
        public IList<CountedId<IdLibelle<int>>> MarqueVentilator { get; set; }
        [DataMember]
        public IList<CountedId<IdLibelle<int>>> SerieVentilator { get; set; }

        public RechercheControleResultTree(List<OeuvreNode> oeuvreNodes, bool oeuvresWasTruncated,
                        List<SerieRevueNode> revueNodes, bool revuesWasTruncated,
                        List<EnregistrementNode> enregistrementNodes, bool enregistrementsWasTruncated, int enregistrementCount,
                        IList<CountedId<IdLibelle<int>>> marqueVentilator, IList<CountedId<IdLibelle<int>>> serieVentilator)
        {
            // Assigns the caller's List instances themselves, so later changes the caller makes to
            // those lists show up in the tree, and a null argument leaves the member null.
            Oeuvres = oeuvreNodes;
            OeuvresWasTruncated = oeuvresWasTruncated;
            SerieRevues = revueNodes;
            RevuesWasTruncated = revuesWasTruncated;
            Enregistrements = enregistrementNodes;
            EnregistrementsWasTruncated = enregistrementsWasTruncated;
            EnregistrementsCount = enregistrementCount;
            MarqueVentilator = marqueVentilator;
            SerieVentilator = serieVentilator;
        }

        [DataContract]
        public class OeuvreNode
        {
            [DataMember]
            public bool IsMatch { get; set; }
            [DataMember]
            public string ListTitre { get; set; }
            [DataMember]
            public byte IdCategorie { get; set; }
            [DataMember]
            public byte IdType { get; set; }
            /// <summary>
            /// Unlike the contribution and child lists, this list is not created by the
            /// constructor, so it is null until assigned.
            /// </summary>
            [DataMember]
            public IList<Int16> IdGenre { get; set; }
            [DataMember]
            public string Date1erePublication { get; set; }
            [DataMember]
            public string DateFinPublication { get; set; }
            [DataMember]
            public bool HasTitre { get; set; }
            [DataMember]
            public IList<int> IdsOeuvre { get; private set; }
            [DataMember]
            public IList<string> NosCalipse { get; set; }
            [DataMember]
            public IList<ContributionAuteurData> ContributionsAuteur { get; set; }
            [DataMember]
            public IList<ContributionAuteurData> ContributionsAuteur2 { get; set; }
            /// <summary>
            /// Child nodes of the same type, which lets the Oeuvre part of the result form a tree
            /// of any depth.
            /// </summary>
            [DataMember]
            public IList<OeuvreNode> Oeuvres { get; private set; }
            [DataMember]
            public IList<EnregistrementNode> Enregistrements { get; private set; }
            [DataMember]
            public int? IdOeuvreIdentique { get; set; }
            [DataMember]
            public byte IdSource { get; set; }
            [DataMember]
            public byte IdFournisseur { get; set; }

            public OeuvreNode(int idOeuvre, string noCalipse)
            {
                // Each list starts with exactly one element, the constructor argument. A null
                // noCalipse gives a list holding one null entry rather than an empty list.
                IdsOeuvre = new List<int> { { idOeuvre } };
                NosCalipse = new List<string> { { noCalipse } };
                ContributionsAuteur = new List<ContributionAuteurData>();
                ContributionsAuteur2 = new List<ContributionAuteurData>();
                Oeuvres = new List<OeuvreNode>();
                Enregistrements = new List<EnregistrementNode>();
            }
        }

        [DataContract]
        public class SerieRevueNode
        {
            /// <summary>
            /// IdSerieRevue and NoCalipse have private setters, so they are set only in the
            /// constructor or by the serializer.
            /// </summary>
            [DataMember]
            public int IdSerieRevue { get; private set; }
            [DataMember]
            public string NoCalipse { get; private set; }
            [DataMember]
            public bool IsMatch { get; set; }
            [DataMember]
            public string Titre { get; set; }
            [DataMember]
            public IList<EnregistrementNode> Enregistrements { get; private set; }


            public SerieRevueNode(int idSerieRevue, string noCalipse)
            {
                IdSerieRevue = idSerieRevue;
                NoCalipse = noCalipse;
                // Enregistrements starts empty, while Titre and IsMatch keep their defaults, null
                // and false, until set.
                Enregistrements = new List<EnregistrementNode>();
            }
        }

        [DataContract]
        public class EnregistrementNode
        {
            /// <summary>
            /// The setter is private, so the id is fixed by the constructor or by deserialization.
            /// IsMatch, which is also passed in, can still be changed later.
            /// </summary>
            [DataMember]
            public int IdEnregistrement { get; private set; }
            [DataMember]
            public string NoCalipse { get; set; }
            [DataMember]
            public bool IsMatch { get; set; }
            [DataMember]
            public string Titraille { get; set; }
            [DataMember]
            public string ISBDZone6 { get; set; }
            [DataMember]
            public IList<string> EAN { get; set; }
            [DataMember]
            public DateTime? DateParution { get; set; }
            [DataMember]
            public IList<IdLibelle<int>> Marques { get; set; }
            [DataMember]
            public IList<IdLibelle<int>> Series { get; set; }
            [DataMember]
            public bool HasOpp { get; set; }
            [DataMember]
            public short? IdFormatFichier { get; set; }
            [DataMember]
            public byte IdSource { get; set; }
            [DataMember]
            public byte IdFournisseur { get; set; }

            public EnregistrementNode(int idEnregistrement, bool isMatch)
            {
                IsMatch = isMatch;
                IdEnregistrement = idEnregistrement;
                // EAN, Marques and Series start empty, while DateParution, IdFormatFichier and the
                // string members stay null until set.
                EAN = new List<string>();
                Marques = new List<IdLibelle<int>>();
                Series = new List<IdLibelle<int>>();
            }
        }
    }
}
