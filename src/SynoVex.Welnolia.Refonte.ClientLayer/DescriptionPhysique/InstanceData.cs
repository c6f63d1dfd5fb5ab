/*
 * Fills the physical description reference tables from a single service contract. Most lists are
 * wrapped into label or code/label lookups through the shared New factories. The descriptor is
 * kept exactly as received. Once every table is set, ConstructDependentTables runs to derive the
 * cross tables.
 */
using SynoVex.Welnolia.Refonte.DataContracts.DescriptionPhysique;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.ClientLayer.DescriptionPhysique
{
	/// <summary>
	/// Client-side copy of the physical description tables; the family/category cross tables are rebuilt from them.
	/// </summary>
	public class InstanceData : DescriptionPhysiqueTableData
	{
		internal InstanceData()
		{
		}

		internal void Load(TableData tableData)
		{
			// Built through an explicit constructor keyed by short and typed on Categorie, unlike
			// the other tables, which go through the New factories.
			allCategorie = new CodeLibelleData<short, Categorie>(tableData.CategorieList);
			famille = CodeLibelleData.New(tableData.FamilleList);
			typeCouverture = LibelleData.New(tableData.TypeCouvertureList);
			typeMaterielCouverture = LibelleData.New(tableData.TypeMaterielCouvertureList);
			assemblage = LibelleData.New(tableData.AssemblageList);
			illustration = CodeLibelleData.New(tableData.IllustrationList);
			reliure = CodeLibelleData.New(tableData.ReliureList);
			pelliculage = LibelleData.New(tableData.PelliculageList);
			formatCommercial = LibelleData.New(tableData.FormatCommercialList);
			papierBlocInterieur = LibelleData.New(tableData.PapierBlocInterieurList);
			packaging = LibelleData.New(tableData.PackagingList);
			// Assigned as received, with no lookup wrapper, unlike its neighbours.
			packagingDescripteur = tableData.PackagingDescripteur;
			formatFichier = LibelleData.New(tableData.FormatFichierList);
			liseuse = LibelleData.New(tableData.LiseuseList);
			protection = LibelleData.New(tableData.ProtectionList);
			utilisation = LibelleData.New(tableData.UtilisationList);
			limitation = LibelleData.New(tableData.LimitationList);
			unitéLimitation = CodeLibelleSingulierPlurielData.New(tableData.UnitéLimitationList);
			plateformeMaterielle = LibelleData.New(tableData.PlateformeMaterielleList);
			supportPhysique = LibelleData.New(tableData.SupportPhysiqueList);
			systemeExploitation = LibelleData.New(tableData.SystemeExploitationList);
			sonCouleur = LibelleData.New(tableData.SonCouleurList);
			caracteristique = LibelleData.New(tableData.CaracteristiqueList);
			// The computed binding list uses the code/label/abbreviation wrapper, and the unit
			// list below uses the singular/plural one.
			m_ReliureCalculee = CodeLibelleAbbrevData.New(tableData.ReliureCalculee);
			m_Unite = CodeLibelleSingulierPlurielData.New(tableData.UniteList);

			// Must stay after every assignment above so that anything it derives reads the tables
			// of this load.
			ConstructDependentTables();
		}
	}
}
