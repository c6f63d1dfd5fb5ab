using System.Collections.Generic;
using System.Data.Linq;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts.ActeurJuridique;
using SynoVex.Welnolia.Refonte.DataContracts.Auteur;
using SynoVex.Welnolia.Refonte.DataContracts.Collectivite;
using SynoVex.Welnolia.Refonte.DataContracts.Commercialisation;
using SynoVex.Welnolia.Refonte.DataContracts.Congres;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Global;
using SynoVex.Welnolia.Refonte.DataContracts.Lot;
using SynoVex.Welnolia.Refonte.DataContracts.Matiere;
using SynoVex.Welnolia.Refonte.DataContracts.MoyenDeLiaison;
using SynoVex.Welnolia.Refonte.DataContracts.Oeuvre;
using SynoVex.Welnolia.Refonte.DataContracts.Serie;
using SynoVex.Welnolia.Refonte.DataContracts.Systeme;
using SynoVex.Welnolia.Refonte.DataContracts.Utilisateur;
using SynoVex.Utility.ViewModels;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Systeme;
using SynoVex.Welnolia.Refonte.DataContracts.Enregistrement;

namespace SynoVex.Welnolia.Refonte.DataContracts.TitreForme
{
    /// <summary>
    /// Données associées aux tables Titre et Forme
    /// </summary>
    [DataContract]
    public class TableData
    {
        /// <summary>
        /// Les catégories des titres et des formes
        /// </summary>
        [DataMember]
        public IList<IdLibelle<SynoVex.Welnolia.Refonte.Constants.TitreForme.Categorie>> CategorieList { get; set; }
    }
}
