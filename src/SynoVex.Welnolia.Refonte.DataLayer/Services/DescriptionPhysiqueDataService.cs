/*
 * Gathers every physical-description reference list into one TableData object, so a caller gets
 * them all in a single call.
 */
using SynoVex.Welnolia.Refonte.DataContracts.DescriptionPhysique;
using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class DescriptionPhysiqueDataService : DescriptionPhysiqueTableData
    {
        /// <summary>
        /// Most properties receive the matching .List. The exceptions are PackagingDescripteur,
        /// which is passed as it stands, and ReliureCalculee, whose property name has no List
        /// suffix even though it is given a list.
        /// </summary>
        public TableData GetTableData()
        {
            return new TableData
            {
                CategorieList = AllCategorie.List,
                FamilleList = Famille.List,
                AssemblageList = Assemblage.List,
                FormatFichierList = FormatFichier.List,
                LiseuseList = Liseuse.List,
                ProtectionList = Protection.List,
                UtilisationList = Utilisation.List,
                LimitationList = Limitation.List,
                UnitéLimitationList = UnitéLimitation.List,
                FormatCommercialList = FormatCommercial.List,
            TypeMaterielCouvertureList = TypeMaterielCouverture.List,
                PackagingList = Packaging.List,
                PackagingDescripteur = PackagingDescripteur,
                PapierBlocInterieurList = PapierBlocInterieur.List,
                PelliculageList = Pelliculage.List,
                PlateformeMaterielleList = PlateformeMaterielle.List,
                IllustrationList = Illustration.List,
                ReliureList = Reliure.List,
                SupportPhysiqueList = SupportPhysique.List,
                SystemeExploitationList = SystemeExploitation.List,
                TypeCouvertureList = TypeCouverture.List,
                SonCouleurList = SonCouleur.List,
                CaracteristiqueList = Caracteristique.List,
                ReliureCalculee = ReliureCalculee.List,
                UniteList = Unite.List
            };
        }
    }
}
