using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.DILICOM
{
    /// <summary>
    /// Publisher row from the directory file. The numbered comments give the file's field
    /// positions.
    /// </summary>
    [DataContract]
    public class Editeur
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public int IdFichierImport { get; set; }
        /// <summary>
        /// Distributors parsed from field positions 3 to 5. There can be several for one publisher.
        /// </summary>
        [DataMember]
        public List<Distribution> Distributeur { get; set; }

        //1.	GENCOD EDITEUR
        [DataMember]
        public string GencodEditeur { get; set; }
        //2.	NOM ABREGE DE L’editeur
        [DataMember]
        public string NomAbregeEditeur { get; set; }
        //4.	NOMBRE DE titres AU CATALOGUE
        [DataMember]
        public int? NombreDeTitres { get; set; }

        //7.	GENCOD DIFFUSEUR
        [DataMember]
        public string GencodDiffuseur { get; set; }
        //8.	NOM DIFFUSEUR 
        [DataMember]
        public string NomDiffuseur { get; set; }
        //9.	LISTE DES ISBN
        [DataMember]
        public List<string> Isbn { get; set; }
        //10.	RAISON SOCIALE 1
        [DataMember]
        public string RaisonSociale1 { get; set; }
        //11.	RAISON SOCIALE 2
        [DataMember]
        public string RaisonSociale2 { get; set; }
        //12.	LIGNE ADRESSE 3 
        [DataMember]
        public string AdresseLigne3 { get; set; }
        //13.	NUMERO DANS LA VOIE/ LIEU DIT 
        [DataMember]
        public string NumeroDansLaVoie { get; set; }
        //14.	LIGNE ADRESSE 4
        [DataMember]
        public string AdresseLigne4 { get; set; }
        //15.	LIGNE ADRESSE 5
        [DataMember]
        public string AdresseLigne5 { get; set; }
        //16.	CODE POSTAL
        [DataMember]
        public string CodePostal { get; set; }
        //17.	LOCALITE
        [DataMember]
        public string Localite { get; set; }
        //18.	PAYS
        [DataMember]
        public int CodePays { get; set; }
        /// <summary>
        /// Country name alongside CodePays. Both come from field 18.
        /// </summary>
        [DataMember]
        public string Pays { get; set; }
        //19.	REJET POSTAL
        [DataMember]
        public string RejetPostal { get; set; }
        //20.	NUMERO DE TELEPHONE
        [DataMember]
        public string NumeroTelephone { get; set; }
        //21. NUMERO DE FAX
        [DataMember]
        public string NumeroFax { get; set; }
        //22.	ADRESSE COURRIEL
        [DataMember]
        public string AdresseCourriel { get; set; }
        //23.	URL INTERNET
        [DataMember]
        public string UrlInternet { get; set; }
        //24.	DATE DE CREATION
        [DataMember]
        public DateTime DateCreation { get; set; }
        //25.	DATE DE DERNIERE MODIFICATION 
        [DataMember]
        public DateTime DateDerniereModification { get; set; }
        //26.	Statut EDI
        [DataMember]
        public string StatutEDI { get; set; }
        //27.	RESERVE
        [DataMember]
        public string Reserve { get; set; }


        /// <summary>
        /// The lists start empty so the parser can add to them directly. The data contract
        /// serializer does not run this constructor on deserialization, so a missing list member
        /// arrives as null.
        /// </summary>
        public Editeur()
        {
            Isbn = new List<string>();
            Distributeur = new List<Distribution>();
        }

        /// <summary>
        /// One distributor entry. Its field 4 overlaps the publisher's field 4 numbering.
        /// </summary>
        [DataContract]
        public class Distribution
        {
            //3.	GENCOD DISTRIBUTEUR
            [DataMember]
            public string GencodDistributeur { get; set; }
            //4.	NOM DISTRIBUTEUR ABREGE
            [DataMember]
            public string NomDistributeur { get; set; }
            //5.	STATUT EXCLUSIVITE DISTRIBUTION 
            [DataMember]
            public string StatutExclusivite { get; set; }
        }
    }
}
