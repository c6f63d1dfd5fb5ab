/*
 * Refills every physical-description lookup of the service from one RefonteDataContext. Each table
 * is sorted by Rang in SQL, then projected in memory into label, code-and-label, abbreviation or
 * singular/plural data. Categories keep their family id, ISBD label and Indexable flag for the
 * family and category maps. ConstructDependentTables runs last, once every field holds its
 * reloaded rows.
 */
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.DescriptionPhysique;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Shared;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class DescriptionPhysiqueDataService
    {
        /// <summary>Loads every physical-description lookup table from the database, then the family/category maps.</summary>
        public void ReloadAll(RefonteDataContext rdc)
        {
            // Each Categorie carries its IdFamille, which ties it to a family loaded on the next
            // line. Its code, French label, ISBD label and Indexable flag come straight from the
            // row.
            allCategorie = new CodeLibelleData<short, Categorie>(rdc.DescriptionPhysique_Categorie.OrderBy(t => t.Rang).AsEnumerable().Select(t => new Categorie(t.Id, t.IdFamille, t.Code, t.LibelleFr, t.LibelleISBDFr, t.Indexable)));
            famille = CodeLibelleData.New(rdc.DescriptionPhysique_Famille.OrderBy(t => t.Rang).AsEnumerable().Select(t => new IdCodeLibelle<byte>(t.Id, t.Code, t.LibelleFr)));
            // Tables without a code or abbreviation become plain Id-and-label data in LibelleData.
            typeCouverture = LibelleData.New(rdc.DescriptionPhysique_TypeCouverture.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)));
            typeMaterielCouverture = LibelleData.New(rdc.DescriptionPhysique_TypeMaterielCouverture.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)));
            assemblage = LibelleData.New(rdc.DescriptionPhysique_Assemblage.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)));
            // Illustrations use their French abbreviation as the code, not a Code column.
            illustration = CodeLibelleData.New(rdc.DescriptionPhysique_Illustration.OrderBy(t => t.Rang).AsEnumerable().Select(t => new IdCodeLibelle<byte>(t.Id, t.AbreviationFr, t.LibelleFr)));
            reliure = CodeLibelleData.New(rdc.DescriptionPhysique_Reliure.OrderBy(t => t.Rang).AsEnumerable().Select(t => new IdCodeLibelle<byte>(t.Id, t.Code, t.LibelleFr)));
            pelliculage = LibelleData.New(rdc.DescriptionPhysique_Pelliculage.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)));
            formatCommercial = LibelleData.New(rdc.DescriptionPhysique_FormatCommercial.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)));
            papierBlocInterieur = LibelleData.New(rdc.DescriptionPhysique_PapierBlocInterieur.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)));
            // Packagings are read once and used twice: for the label data and for the descriptor
            // id list below.
            var packagings = rdc.DescriptionPhysique_Packaging.OrderBy(t => t.Rang).ToList();
            packaging = LibelleData.New(packagings.Select(t => IdLibelle.New(t.Id, t.LibelleFr)));
            // No column tells the descriptive packagings apart: every packaging is one.
            packagingDescripteur = packagings.Select(t => t.Id).ToList();
            formatFichier = LibelleData.New(rdc.DescriptionPhysique_FormatFichier.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)));
            liseuse = LibelleData.New(rdc.DescriptionPhysique_Liseuse.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)));
            protection = LibelleData.New(rdc.DescriptionPhysique_Protection.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)));
            utilisation = LibelleData.New(rdc.DescriptionPhysique_Utilisation.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)));
            limitation = LibelleData.New(rdc.DescriptionPhysique_Limitation.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)));
            // Limitation units have no code: null is passed, and each unit keeps a singular and a
            // plural label.
            unitéLimitation = CodeLibelleSingulierPlurielData.New(rdc.DescriptionPhysique_UniteLimitation.OrderBy(t => t.Rang).AsEnumerable().Select(t => new IdCodeLibelleSingulierPluriel<byte>(t.Id, null, t.LibelleSingulierFr, t.LibellePlurielFr)));
            plateformeMaterielle = LibelleData.New(rdc.DescriptionPhysique_PlateformeMaterielle.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)));
            supportPhysique = LibelleData.New(rdc.DescriptionPhysique_SupportPhysique.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)));
            systemeExploitation = LibelleData.New(rdc.DescriptionPhysique_SystemeExploitation.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)));
            sonCouleur = LibelleData.New(rdc.DescriptionPhysique_SonCouleur.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)));
            caracteristique = LibelleData.New(rdc.DescriptionPhysique_Caracteristique.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)));
            // Computed bindings keep both a code and an abbreviation, whereas the reliure data
            // above keeps only a code.
            m_ReliureCalculee = CodeLibelleAbbrevData.New(rdc.DescriptionPhysique_ReliureCalculee.OrderBy(t => t.Rang).AsEnumerable().Select(t => new IdCodeLibelleAbbrev<byte>(t.Id, t.Code, t.LibelleFr, t.AbreviationFr)));
            // Like limitation units, units carry null as their code, with singular and plural
            // labels.
            m_Unite = CodeLibelleSingulierPlurielData.New(rdc.DescriptionPhysique_Unite.OrderBy(t => t.Rang).AsEnumerable().Select(t => new IdCodeLibelleSingulierPluriel<byte>(t.Id, null, t.LibelleSingulierFr, t.LibellePlurielFr)));
            // Called after every assignment above, so it reads only reloaded tables.
            ConstructDependentTables();
        }
    }
}
