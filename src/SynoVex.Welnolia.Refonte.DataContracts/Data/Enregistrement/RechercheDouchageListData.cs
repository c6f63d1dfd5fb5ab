/*
 * Row contract for a search result list keyed by an EAN and an id. RechercheDouchageReference is
 * the compact key, and RechercheDouchageListData is built from it. The id is stored in the base
 * EntiteReferenceLibelle and the EAN in the class's own property, and Reference rebuilds the key
 * from those two places.
 */
using SynoVex.Welnolia.Refonte.Constants;
using System;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement
{
    [DataContract]
    public class RechercheDouchageReference
    {
        /// <summary>
        /// There is no parameterless constructor, so both values are required; the EAN is stored as
        /// given, with no checks.
        /// </summary>
        public RechercheDouchageReference(string ean, int id)
        {
            EAN = ean;
            Id = id;
        }

        [DataMember]
        public string EAN { get; set; }
        [DataMember]
        public int Id { get; set; }
    }

    [DataContract]
    public class RechercheDouchageListData : EntiteReferenceLibelle
    {
        /// <summary>
        /// Not a DataMember, so it is not serialized. Each read builds a new reference from EAN and
        /// the base EntiteReference.Id; for example, EAN "A" with id 42 yields a fresh
        /// RechercheDouchageReference("A", 42).
        /// </summary>
        public RechercheDouchageReference Reference => new RechercheDouchageReference(EAN, EntiteReference.Id);

        /// <summary>
        /// A null reference throws before the body runs, because reference.Id is read in the base
        /// call. The base gets 0 as its first argument and an empty label, and the display strings
        /// start empty rather than null. LotOuvert and IdUtilisateurSuiviPar are left null.
        /// Deserialization skips this constructor, so none of these defaults apply to deserialized
        /// rows.
        /// </summary>
        public RechercheDouchageListData(RechercheDouchageReference reference)
            : base(0, reference.Id, string.Empty)
        {
            EAN = reference.EAN;
            Titre = string.Empty;
            Marque = string.Empty;
            Distributeur = string.Empty;
            CodesDistributeur = string.Empty;
            Source = string.Empty;
            Collection = string.Empty;

        }

        [DataMember]
        public int? IdEnregistrement { get; set; }

        [DataMember]
        public EnregistrementListData EnregistrementListData { get; set; }

        [DataMember]
        public int? IdArticleDilicom { get; set; }

        [DataMember]
        public string EAN { get; set; }

        [DataMember]
        public byte? IdFlux { get; set; }

        [DataMember]
        public string Titre { get; set; }

        [DataMember]
        public string Marque { get; set; }

        [DataMember]
        public string Distributeur { get; set; }

        [DataMember]
        public string CodesDistributeur { get; set; }

        [DataMember]
        public string Source { get; set; }

        [DataMember]
        public DateTime? DateParution { get; set; }

        [DataMember]
        public byte? IdDisponibilité { get; set; }

        [DataMember]
        public string Collection { get; set; }

        [DataMember]
        public decimal? PrixTTC { get; set; }

        [DataMember]
        public byte? IdNiveauComplétude { get; set; }

        [DataMember]
        public string LotOuvert { get; set; }

        [DataMember]
        public bool LivreEnMain { get; set; }

        [DataMember]
        public bool Couverture { get; set; }

        [DataMember]
        public bool QuatrièmeCouverture { get; set; }

        [DataMember]
        public bool TDM { get; set; }

        [DataMember]
        public int? IdUtilisateurCRE { get; set; }

        /// <summary>
        /// Although it has an Id prefix, this is a string, not an int like IdUtilisateurCRE.
        /// </summary>
        [DataMember]
        public string IdUtilisateurSuiviPar { get; set; }

        [DataMember]
        public SynoVex.Welnolia.Refonte.Constants.Enregistrement.RaisonInaccessibilité RaisonInaccessibilité { get; set; }
    }
}
