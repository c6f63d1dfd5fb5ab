/*
 * Holds the title-block check state of an oeuvre produced from one ISU. The ISU id and its
 * title-block details are fixed at creation through ServerCreate. The enregistrement id, flags,
 * category, version, linked fiches dialogue and the detected problems are all assigned afterwards.
 * ProblemeCollection holds values of the nested Probleme enum, each naming one title rule that was
 * broken; an empty collection reports no problem.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement
{
    [DataContract]
    public class OeuvreProduitData : DomainBase
    {
        [DataMember]
        public int IdIsu { get; private set; }

        [DataMember]
        public int IdEnregistrement { get; set; }

        /// <summary>
        /// Set once from ServerCreate. The list reference is stored as given, so the caller's list
        /// and this member are the same object, and later changes to one show in the other.
        /// </summary>
        [DataMember]
        public IList<BlocTitreDetailData> BlocTitreDetails { get; private set; }

        [DataMember]
        public ICollection<Probleme> ProblemeCollection { get; set; }

        [DataMember]
        public bool IsFiche { get; set; }

        [DataMember]
        public bool IsLinked { get; set; }

        [DataMember]
        public bool IsRedaction { get; set; }

        [DataMember]
        public CategorieEnregistrement Categorie { get; set; }

        [DataMember]
        public int EnregistrementVersion { get; set; }

        [DataMember]
        public IList<EnregistrementFD> _FichesDialogueList { get; set; }

        public static OeuvreProduitData ServerCreate(
            int idIsu,
            IList<BlocTitreDetailData> blocTitreDetails)
        {
            return new OeuvreProduitData(idIsu, blocTitreDetails);
        }

        private OeuvreProduitData(
            int idIsu,
            IList<BlocTitreDetailData> blocTitreDetails)
        {
            this.IdIsu = idIsu;
            this.BlocTitreDetails = blocTitreDetails;
        }

        /// <summary>
        /// Members get implicit numbers from 0 in declaration order, so inserting a member in the
        /// middle shifts the numeric value of every member after it.
        /// </summary>
        public enum Probleme
        {
            PlusQueUnTitreCourant,
            TitreIncomplet,
            OeuvreOCTSansTitresContenus,
            OeuvreOSAvecTitresContenus,
            IsuSansTitreAvecUnSeulTitreContenu,
            OeuvreOCTSansTitreAvecUnSeulTitreContenu,
            GroupeDeTitreNonValide,
            TitreDeRevueManque,
            TitreDEnsembleVide,
            TitreContenuVide,
            TitrailleVide
        }
    }


}
