using System;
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
using SynoVex.Welnolia.Refonte.DataContracts.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Global;
using SynoVex.Welnolia.Refonte.DataContracts.Indexation;
using SynoVex.Welnolia.Refonte.DataContracts.Lot;
using SynoVex.Welnolia.Refonte.DataContracts.Matiere;
using SynoVex.Welnolia.Refonte.DataContracts.MoyenDeLiaison;
using SynoVex.Welnolia.Refonte.DataContracts.Oeuvre;
using SynoVex.Welnolia.Refonte.DataContracts.Personne;
using SynoVex.Welnolia.Refonte.DataContracts.Serie;
using SynoVex.Welnolia.Refonte.DataContracts.DescriptionPhysique;
using SynoVex.Welnolia.Refonte.DataContracts.Systeme;
using SynoVex.Welnolia.Refonte.DataContracts.LivresHebdo;
using SynoVex.Welnolia.Refonte.DataContracts.TitreForme;

namespace SynoVex.Welnolia.Refonte.DataContracts
{
    /// <summary>
    /// Contient la totalité des données des tables intermédiaires.
    /// </summary>
	[DataContract]
	public class TableDataUpdate
    {
        /// <summary>
        /// Indique la version du modèles de données des tables intermédiares
        /// </summary>
		[DataMember]
		public Int32 Version { get; set; }

        /// <summary>
        /// Données des les table : ACTEUR_JURIDIQUE
        /// </summary>
        [DataMember]
        public ActeurJuridique.TableData ActeurJuridiqueTableData { get; set; }

        /// <summary>
        /// Données des les table : AUTEUR
        /// </summary>
		[DataMember]
		public Auteur.TableData AuteurTableData { get; set; }

        /// <summary>
        /// Données des les table : COLLECTIVITE
        /// </summary>
        [DataMember]
        public Collectivite.TableData CollectiviteTableData { get; set; }

        /// <summary>
        /// Données des les table : COMMERCIALISATION
        /// </summary>
        [DataMember]
        public Commercialisation.TableData CommercialisationTableData { get; set; }

        /// <summary>
        /// Données des les table : CONGRES
        /// </summary>
        [DataMember]
        public Congres.TableData CongresTableData { get; set; }
        
        /// <summary>
        /// Données des les table : CONTACT
        /// </summary>
        [DataMember]
        public Contact.TableData ContactTableData { get; set; }
        
        /// <summary>
        /// Données des les table : CONTROLE_ACTION
        /// </summary>
        [DataMember]
        public ControleAction.TableData ControleActionTableData { get; set; }
        
        /// <summary>
        /// Données des les table : ENREGISTREMENT
        /// </summary>
        [DataMember]
        public Enregistrement.TableData EnregistrementTableData { get; set; }
        
        /// <summary>
        /// Données des les table : GLOBAL
        /// </summary>
        [DataMember]
        public Global.TableData GlobalTableData { get; set; }
        
        /// <summary>
        /// Données des les table : INDEXATION
        /// </summary>
        [DataMember]
        public Indexation.TableData IndexationTableData { get; set; }
        
        /// <summary>
        /// Données des les table : LOT
        /// </summary>
        [DataMember]
        public Lot.TableData LotTableData { get; set; }
        
        /// <summary>
        /// Données des les table : MATIERE
        /// </summary>
        [DataMember]
        public Matiere.TableData MatiereTableData { get; set; }
        
        /// <summary>
        /// Données des les table : MOYEN_DE_LIAISON
        /// </summary>
        [DataMember]
        public MoyenDeLiaison.TableData MoyenDeLiaisonTableData { get; set; }
        
        /// <summary>
        /// Données des les table : OEUVRE
        /// </summary>
        [DataMember]
        public Oeuvre.TableData OeuvreTableData { get; set; }
        
        /// <summary>
        /// Données des les table : PERSONNE
        /// </summary>
        [DataMember]
        public Personne.TableData PersonneTableData { get; set; }
        
       /// <summary>
        /// Données des les table : SERIE
        /// </summary>
        [DataMember]
        public Serie.TableData SerieTableData { get; set; }
        
       /// <summary>
        /// Données des les table : SOCIETE
        /// </summary>
        [DataMember]
        public Societe.TableData SocieteTableData { get; set; }
       
       /// <summary>
        /// Données des les table : DESCRIPTION_PHYSIQUE
        /// </summary>
        [DataMember]
        public DescriptionPhysique.TableData DescriptionPhysiqueTableData { get; set; }
        
       /// <summary>
        /// Données des les table : SYSTEME
        /// </summary>
        [DataMember]
        public Systeme.TableData SystemeTableData { get; set; }
        
        /// <summary>
        /// Données des les table : LIVRES_HEBDO
        /// </summary>
        [DataMember]
        public LivresHebdo.TableData LivresHebdoTableData { get; set; }

        /// <summary>
        /// Données des les tables : TITRE, FORME 
        /// </summary>
        [DataMember]
        public TitreForme.TableData TitreFormeTableData { get; set; }
    }
}
