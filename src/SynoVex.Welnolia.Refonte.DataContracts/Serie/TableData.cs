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
using SynoVex.Welnolia.Refonte.DataContracts.ControleAction;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Global;
using SynoVex.Welnolia.Refonte.DataContracts.Lot;
using SynoVex.Welnolia.Refonte.DataContracts.Matiere;
using SynoVex.Welnolia.Refonte.DataContracts.MoyenDeLiaison;
using SynoVex.Welnolia.Refonte.DataContracts.Oeuvre;
using SynoVex.Welnolia.Refonte.DataContracts.Serie;
using SynoVex.Utility.ViewModels;
using SynoVex.Welnolia.Refonte.DataContracts.Enregistrement;

namespace SynoVex.Welnolia.Refonte.DataContracts.Serie
{
    /// <summary>
    /// Données associées à la table Série
    /// </summary>
    [DataContract]
    public class TableData
    {
        /// <summary>
        /// Les catégories de la série
        /// </summary>
        [DataMember]
        public IList<IdLibelle<byte>> CategorieList { get; set; }

        /// <summary>
        /// Les périodicités
        /// </summary> 
        [DataMember]
        public IList<IdLibelle<short>> PeriodiciteList { get; set; }

        /// <summary>
        /// Les types de numérotation
        /// </summary>
        [DataMember]
        public IList<IdLibelle<byte>> TypeNumerotationList { get; set; }

        /// <summary>
        /// Types des liaisons des volumes
        /// </summary>
        [DataMember]
        public IList<IdLibelle<Int16>> TypeLiaisonList { get; set; }

        /// <summary>
        /// Correspondance pour l'inversion des types de liaisons des volumes
        /// </summary>
        [DataMember]
        public IDictionary<Int16, short> TypeLiaisonInverseDictionary { get; set; }

        /// <summary>
        /// Les types des appellations des volumes
        /// </summary>
        [DataMember]
        public IList<IdLibelle<byte>> TypeAppellationList { get; set; }
    }
}
