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
using SynoVex.Welnolia.Refonte.DataContracts.DescriptionPhysique;
using SynoVex.Welnolia.Refonte.DataContracts.Systeme;
using SynoVex.Welnolia.Refonte.DataContracts.Indexation;
using SynoVex.Welnolia.Refonte.DataContracts.Utilisateur;
using SynoVex.Utility.ViewModels;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Systeme;
using SynoVex.Welnolia.Refonte.DataContracts.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.LivresHebdo;


namespace SynoVex.Welnolia.Refonte.DataContracts.Systeme
{
    /// <summary>
    /// Données associées à la table Système
    /// </summary>
    [DataContract]
    public class TableData
    {
        /// <summary>
        /// Types des requêtes sauvées
        /// </summary>    
        [DataMember]
        public IList<IdLibelle<byte>> TypeRequeteSauvee { set; get; }

        /// <summary>
        /// Référentiel du personnel Welnolia
        /// </summary>    
        [DataMember]
        public IList<UtilisateurData> UtilisateurList { set; get; }

        /// <summary>
        /// Référentiel des pôles Welnolia
        /// </summary>    
        [DataMember]
        public IList<IdLibelle<short>> PoleList { set; get; }

        /// <summary>
        /// Référentiel des profils Welnolia
        /// </summary>    
        [DataMember]
        public IList<IdLibelle<string>> ProfilList { set; get; }

        /// <summary>
        /// Referentiel de fournisseur
        /// </summary>
        [DataMember]
        public IList<FournisseurIdLibelle> FournisseurList { get; set; }

        /// <summary>
        /// Numero de la version de la table des tables
        /// </summary>
        [DataMember]
        public Int32 TableDataUpdateVersion { get; set; }
    }
}
