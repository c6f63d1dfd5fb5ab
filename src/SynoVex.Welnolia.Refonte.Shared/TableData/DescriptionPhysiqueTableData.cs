/*
 * Holds the physical description reference tables in volatile fields, each exposed by a read-only
 * property that returns whatever instance the field holds at call time, so a property reads null
 * until a derived class has assigned the field. ConstructDependentTables derives two lookups from
 * the loaded famille and allCategorie tables, one from family to its categories and one from
 * category to its family. The two static methods work as a pair: FamilleToProfil turns a family
 * and category into a Profil, and CreateProfil turns that Profil into an empty profile data
 * object. CreateProfil also takes the category id, for the book profile's defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants.DescriptionPhysique;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.DescriptionPhysique;
using Categorie = SynoVex.Welnolia.Refonte.DataContracts.DescriptionPhysique.Categorie;
using static SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement.DescriptionPhysiqueData;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.Shared.TableData
{
	/// <summary>
	/// Base for the physical description tables; a derived class fills the base tables, then calls
	/// ConstructDependentTables.
	/// </summary>
	public abstract class DescriptionPhysiqueTableData
	{
		/// <summary>
		/// Reverse lookup filled by ConstructDependentTables from each category's IdFamille, so a
		/// category whose IdFamille is 12 maps to 12. It stays null until that method has run.
		/// </summary>
		protected volatile IDictionary<short, byte> categorieToFamilleDictionary;
		public IDictionary<short, byte> CategorieToFamilleDictionary { get { return categorieToFamilleDictionary; } }
		/// <summary>
		/// Keyed only by the ids in famille.List. A category whose IdFamille matches no family
		/// still gets an entry in categorieToFamilleDictionary, but it appears under no key here.
		/// </summary>
		protected volatile IDictionary<byte, CodeLibelleData<short, Categorie>> m_FamilleToCategoriesDict;
		public IDictionary<byte, CodeLibelleData<short, Categorie>> FamilleToCategoriesDict { get { return m_FamilleToCategoriesDict; } }

		protected volatile CodeLibelleData<short, Categorie> allCategorie;
		public CodeLibelleData<short, Categorie> AllCategorie { get { return allCategorie; } }

		protected volatile CodeLibelleData<byte> famille;
		public CodeLibelleData<byte> Famille { get { return famille; } }

		protected volatile LibelleData<byte> typeCouverture;
		public LibelleData<byte> TypeCouverture { get { return typeCouverture; } }

		protected volatile LibelleData<byte> typeMaterielCouverture;
		public LibelleData<byte> TypeMaterielCouverture { get { return typeMaterielCouverture; } }

		protected volatile LibelleData<byte> assemblage;
		public LibelleData<byte> Assemblage { get { return assemblage; } }

		protected volatile CodeLibelleData<byte> illustration;
		public CodeLibelleData<byte> Illustration { get { return illustration; } }

		protected volatile CodeLibelleData<byte> reliure;
		public CodeLibelleData<byte> Reliure { get { return reliure; } }

		protected volatile LibelleData<byte> pelliculage;

		public LibelleData<byte> Pelliculage { get { return pelliculage; } }

		protected volatile LibelleData<byte> formatCommercial;
		public LibelleData<byte> FormatCommercial { get { return formatCommercial; } }

		protected volatile LibelleData<byte> papierBlocInterieur;
		public LibelleData<byte> PapierBlocInterieur { get { return papierBlocInterieur; } }

		protected volatile LibelleData<byte> packaging;
		public LibelleData<byte> Packaging { get { return packaging; } }

		protected volatile LibelleData<short> formatFichier;
		public LibelleData<short> FormatFichier { get { return formatFichier; } }

		protected volatile LibelleData<short> liseuse;
		public LibelleData<short> Liseuse { get { return liseuse; } }

		protected volatile LibelleData<byte> protection;
		public LibelleData<byte> Protection { get { return protection; } }

		protected volatile LibelleData<byte> utilisation;
		public LibelleData<byte> Utilisation { get { return utilisation; } }

		protected volatile LibelleData<byte> limitation;
		public LibelleData<byte> Limitation { get { return limitation; } }

		protected volatile CodeLibelleSingulierPlurielData<byte> unitéLimitation;
		public CodeLibelleSingulierPlurielData<byte> UnitéLimitation { get { return unitéLimitation; } }

		protected volatile LibelleData<short> plateformeMaterielle;
		public LibelleData<short> PlateformeMaterielle { get { return plateformeMaterielle; } }

		protected volatile LibelleData<byte> supportPhysique;
		public LibelleData<byte> SupportPhysique { get { return supportPhysique; } }

		protected volatile LibelleData<short> systemeExploitation;
		public LibelleData<short> SystemeExploitation { get { return systemeExploitation; } }
		/// <summary>
		/// Unlike the tables around it, this holds bare ids with no labels, so callers can test
		/// membership but cannot look up text.
		/// </summary>
		protected volatile ICollection<byte> packagingDescripteur;
		public ICollection<byte> PackagingDescripteur { get { return packagingDescripteur; } }

		protected volatile LibelleData<byte> sonCouleur;
		public LibelleData<byte> SonCouleur { get { return sonCouleur; } }

		protected volatile LibelleData<byte> caracteristique;
		public LibelleData<byte> Caracteristique { get { return caracteristique; } }

		protected volatile CodeLibelleAbbrevData<byte> m_ReliureCalculee;
		public CodeLibelleAbbrevData<byte> ReliureCalculee { get { return m_ReliureCalculee; } }

		protected volatile CodeLibelleSingulierPlurielData<byte> m_Unite;
		public CodeLibelleSingulierPlurielData<byte> Unite { get { return m_Unite; } }

		/// <summary>
		/// Maps a family to a profile; the category only matters for family 12, where it picks
		/// among the digital book profiles.
		/// </summary>
		public static Profil FamilleToProfil(byte idFamille, short idCategorie)
		{
			// Family 2 gives PhysiqueLivres whatever the category is. Family 12 with category 59
			// gives OuvrageNumeriqueEnLigne, and family 12 with category 58 reaches the inner
			// default and gives FichierNumerique.
			switch (idFamille)
			{
				case 1:
				case 2:
				case 3:
					return Profil.PhysiqueLivres;
				case 8:
				case 9:
					return Profil.SurSupportPhysique;
				case 10:
					return Profil.Logiciel;
				case 12:
					switch (idCategorie)
					{
						case 57: return Profil.OuvrageNumerique;
						case 59: return Profil.OuvrageNumeriqueEnLigne;
						case 60: return Profil.OuvrageNumeriqueMultiformat;
						case 55: return Profil.OuvrageNumeriqueAudio;
						// Any other category of family 12 falls back to a plain digital file.
						default: return Profil.FichierNumerique;
					}
				case 11:
					return Profil.CartographiePur;
				case 5:
				case 7:
					return Profil.PlanchesPapeterie;
				case 6:
					return Profil.JeuxNonElectroniques;
				case 4:
					return Profil.PackLibraire;
			}
			// Any family not listed throws, so a new family needs a case here before it can be
			// used.
			throw new Exception(string.Format("Pas de mapping d'identifiant famille {0} vers un profil de description physique", idFamille));
		}

		/// <summary>
		/// Creates an empty profile object; only PhysiqueLivres gets category-dependent defaults.
		/// </summary>
		public static PDD CreateProfil(Profil profil, short idCategorie)
		{
			// Result of FamilleToProfil(12, 55) is OuvrageNumeriqueAudio, and that case below
			// yields a PDD_OuvrageNumerique.
			switch (profil)
			{
				case Profil.PhysiqueLivres:
					var pDD = new PDD_PhysiqueLivres();
					pDD.InitializeDefaults(idCategorie);
					return pDD;
				case Profil.SurSupportPhysique:
					return new PDD_SurSupportPhysique();
				case Profil.Logiciel:
					return new PDD_Logiciel();
				case Profil.FichierNumerique:
					return new PDD_FichierNumerique();
				case Profil.OuvrageNumerique:
					return new PDD_OuvrageNumerique();
				case Profil.OuvrageNumeriqueEnLigne:
					return new PDD_OuvrageNumeriqueEnLigne();
				// The multiformat and audio profiles use the same data class as OuvrageNumerique, while the
				// plain online profile has a class of its own.
				case Profil.OuvrageNumeriqueMultiformat:
					return new PDD_OuvrageNumerique();
				case Profil.OuvrageNumeriqueAudio:
					return new PDD_OuvrageNumerique();
				case Profil.CartographiePur:
					return new PDD_CartographiePur();
				case Profil.PlanchesPapeterie:
					return new PDD_PlanchesPapeterie();
				case Profil.JeuxNonElectroniques:
					return new PDD_JeuxNonElectroniques();
				case Profil.PackLibraire:
					return new PDD_PackLibraire();
				// Reached by any Profil value without a case above, for instance an integer cast
				// to Profil. It throws rather than returning null, so callers never get a missing
				// profile object.
				default:
					throw new Exception(string.Format("Profil inconnu {0}", profil));
			}
		}

		/// <summary>
		/// Must run after famille and allCategorie are loaded. Add throws if a category id appears
		/// twice, and every family gets an entry even when it has no categories.
		/// </summary>
		protected void ConstructDependentTables()
		{
			// Capacity is the family count, since the loop below adds exactly one entry per
			// family. Add throws if famille.List holds the same id twice.
			m_FamilleToCategoriesDict = new Dictionary<byte, CodeLibelleData<short, Categorie>>(famille.List.Count);
			// Each family filters this whole list once with Where, so the work grows with the
			// number of families times the number of categories.
			var categiories = allCategorie.List;
			foreach (var item in famille.List)
			{
				// Categories keep the order they have in allCategorie.List, since Where preserves
				// order.
				m_FamilleToCategoriesDict.Add(item.Id, new CodeLibelleData<short, Categorie>(categiories.Where(i => i.IdFamille == item.Id)));
			}
			// Built from allCategorie alone, without checking the family table, so a category id
			// maps to its IdFamille even when that family is absent from famille.List.
			categorieToFamilleDictionary = new Dictionary<short, byte>();
			foreach (var item in categiories)
			{
				categorieToFamilleDictionary.Add(item.Id, item.IdFamille);
			}
		}
	}
}
