using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts.ActeurJuridique;
using SynoVex.Welnolia.Refonte.DataContracts.Auteur;
using SynoVex.Welnolia.Refonte.DataContracts.Collectivite;
using SynoVex.Welnolia.Refonte.DataContracts.Commercialisation;
using SynoVex.Welnolia.Refonte.DataContracts.Congres;
using SynoVex.Welnolia.Refonte.DataContracts.Contact;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Global;
using SynoVex.Welnolia.Refonte.DataContracts.Lot;
using SynoVex.Welnolia.Refonte.DataContracts.Matiere;
using SynoVex.Welnolia.Refonte.DataContracts.MoyenDeLiaison;
using SynoVex.Welnolia.Refonte.DataContracts.Oeuvre;
using SynoVex.Welnolia.Refonte.DataContracts.Serie;
using SynoVex.Utility.ViewModels;
using SynoVex.Welnolia.Refonte.DataContracts.Systeme;
using SynoVex.Welnolia.Refonte.DataContracts.Enregistrement;

namespace SynoVex.Welnolia.Refonte.DataContracts.Societe
{
    /// <summary>
    /// Données associées à la table Société
    /// </summary>
    [DataContract]
    public class TableData
    {
        /// <summary>
        /// Produits
        /// </summary>
        [DataMember]
        public IList<IdLibelle<Int16>> ProduitList { get; set; }

        /// <summary>
        /// Spécialités
        /// </summary>
        [DataMember]
        public IList<IdLibelle<Int16>> SpecialiteList { get; set; }

        /// <summary>
        /// Catégories des annonceurs pour la LH
        /// </summary>
        [DataMember]
        public IList<IdLibelle<SynoVex.Welnolia.Refonte.Constants.Societe.TypeAnnonceurLH>> TypeAnnonceurLHList { get; set; }

        /// <summary>
        /// Types des identifiants nationaux
        /// </summary>
        [DataMember]
        public IList<IdLibelle<Int16>> TypeIdentifiantNationalList { get; set; }

        /// <summary>
        /// Types des libellés des sociétés
        /// </summary>
        [DataMember]
        public IList<IdLibelle<Byte>> TypeLibelleList { get; set; }
    }
}
