/*
 * Answers lookups, label builds, validity checks and rule-based classification over indexing
 * reference tables: DeweyLH, Dewey, geographic notations, genres, audiences, themes, lexicon,
 * CLIL, Thema and qualifiers. The tables are kept as lists and as dictionaries keyed by id or
 * code. Nothing in this class fills those fields, so they must be set before any instance method
 * runs, and each method reads whatever reference is current at the time. Static helpers map a
 * Dewey index to a table of literature-country codes, merge an index with a geographic notation
 * into one formatted code, and append work or criticism suffixes. The Calculate methods turn a
 * record's themes, genres, audiences and Dewey links into codes and test them against rule lists
 * to derive DeweyLH, CLIL, Thema and qualifier ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SynoVex.Utility;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Indexation;
using SynoVex.Welnolia.Refonte.Shared.Extensions;


namespace SynoVex.Welnolia.Refonte.Shared.TableData
{
	public abstract class IndexationTableData
	{
		/// <summary>
		/// Literature-country tables pair a code with its label. The first entry of each table is
		/// the default: AssignCodePaysLitterature drops it and GetCodePaysLitterature puts it back.
		/// B, C, L and CH appear in more than one table, so a lookup by code alone depends on the
		/// order in which the tables are checked.
		/// </summary>
		private static readonly IdLibelle<string>[] m_CodePaysLitterature_81 = new[]
				{
						IdLibelle.New<string>("US", "Etats-Unis"),
						IdLibelle.New<string>("C", "Canada"),
						IdLibelle.New<string>("AZ", "Autres pays anglophones d'Amérique"),
				};
		private static readonly IdLibelle<string>[] m_CodePaysLitterature_82 = new[]
				{
						IdLibelle.New<string>("GB", "Royaume-Uni"),
						IdLibelle.New<string>("AU", "Australie"),
						IdLibelle.New<string>("IN", "Inde"),
						IdLibelle.New<string>("I", "Irlande"),
						IdLibelle.New<string>("NZ", "Nouvelle-Zélande"),
						IdLibelle.New<string>("AS", "Afrique du Sud et autres pays anglophones d'Afrique"),
				};
		private static readonly IdLibelle<string>[] m_CodePaysLitterature_83 = new[]
				{
						IdLibelle.New<string>("D", "Allemagne"),
						IdLibelle.New<string>("O", "Autriche"),
						IdLibelle.New<string>("B", "Belgique"),
						IdLibelle.New<string>("L", "Luxembourg"),
						IdLibelle.New<string>("CH", "Suisse"),
				};
		private static readonly IdLibelle<string>[] m_CodePaysLitterature_84 = new[]
				{
						IdLibelle.New<string>("F", "France"),
						IdLibelle.New<string>("AN", "Afrique du Nord"),
						IdLibelle.New<string>("AF", "Afrique noire"),
						IdLibelle.New<string>("B", "Belgique"),
						IdLibelle.New<string>("C", "Canada"),
						IdLibelle.New<string>("L", "Luxembourg"),
						IdLibelle.New<string>("CH", "Suisse"),
						IdLibelle.New<string>("AI", "Asie"),
						IdLibelle.New<string>("OI", "Iles du sud et de l'océan Indien"),
						IdLibelle.New<string>("AH", "Antilles et Haïti"),
						IdLibelle.New<string>("M", "Mélanésie"),
				};
		private static readonly IdLibelle<string>[] m_CodePaysLitterature_86 = new[]
				{
						IdLibelle.New<string>("E", "Espagne"),
						IdLibelle.New<string>("A", "Amérique latine"),
				};
		private static readonly IdLibelle<string>[] m_CodePaysLitterature_869 = new[]
				{
						IdLibelle.New<string>("P", "Portugal"),
						IdLibelle.New<string>("BR", "Brésil"),
						IdLibelle.New<string>("PZ", "Autres pays lusophones"),
				};

		#region Depedencies

		/// <summary>
		/// Shared reference data read by the methods below; nothing in this class assigns it.
		/// Volatile makes every read fetch the latest reference, so a table can be replaced by
		/// assigning a new list or dictionary. Lists and dictionaries of one kind are used side by
		/// side, for example CalculateDeweyLH collects ids from deweyLHCalculList and then filters
		/// deweyLHList by them.
		/// </summary>
		protected volatile IList<IdCodeLibelle<short>> deweyLHList;
		protected volatile IDictionary<short, IdCodeLibelle<short>> deweyLHDictionary;
		/// <summary>
		/// Rules read by CalculateDeweyLH, each tying a theme, optional genre conditions and an
		/// audience option to one DeweyLH id.
		/// </summary>
		protected volatile IList<DeweyLHCalcul> deweyLHCalculList;

		protected volatile IList<Dewey> deweyList;
		protected volatile IDictionary<int, Dewey> deweyDictionary;
		protected volatile IDictionary<string, Dewey> deweyIndiceDictionary;

		protected volatile IList<NotationGeographique> notationGeographiqueList;
		protected volatile IDictionary<int, NotationGeographique> notationGeographiqueDictionary;

		protected volatile IList<Genre> genreList;
		protected volatile IDictionary<int, Genre> genreDictionary;
		protected volatile IDictionary<string, Genre> genreCodeDictionary;

		protected volatile IList<Public> publicList;
		protected volatile IDictionary<int, Public> publicDictionary;
		protected volatile IDictionary<string, Public> publicCodeDictionary;

		protected volatile IList<Theme> themeList;
		protected volatile IDictionary<int, Theme> themeDictionary;
		protected volatile IDictionary<string, Theme> themeCodeDictionary;

		protected volatile IList<MotCle> lexiqueMotCleList;
		protected volatile IDictionary<int, MotCle> lexiqueMotCleDictionary;

		protected volatile IList<ChampSemantique> lexiqueChampSemantiqueList;
		protected volatile IDictionary<short, ChampSemantique> lexiqueChampSemantiqueDictionary;

		protected volatile IList<CLIL> clilList;
		protected volatile IDictionary<int, CLIL> clilDictionary;
		protected volatile IDictionary<string, CLIL> clilCodeDictionary;
		/// <summary>
		/// Rules read by CalculateCLIL, tried in list order; that order fixes the order of the CLIL
		/// ids it returns.
		/// </summary>
		protected volatile IList<CLILCalcul> clilCalculList;

		protected volatile IList<Thema> themaList;
		protected volatile IDictionary<int, Thema> themaDictionary;
		protected volatile IDictionary<string, Thema> themaCodeDictionary;
		/// <summary>
		/// themaCalculList picks Thema ids; qualificatifCalculList below then picks qualifiers, but
		/// only when at least one Thema matched.
		/// </summary>
		protected volatile IList<ThemaCalcul> themaCalculList;

		protected volatile IList<Qualificatif> qualificatifList;
		protected volatile IDictionary<int, Qualificatif> qualificatifDictionary;
		protected volatile IDictionary<string, Qualificatif> qualificatifCodeDictionary;
		protected volatile IList<QualificatifCalcul> qualificatifCalculList;

		#endregion Depedencies

		#region DeweyLH

		public string GetDeweyLHCode(short id)
		{
			return deweyLHDictionary.CodeOrDefault(id);
		}

		public string GetDeweyLHLibelle(short id)
		{
			return deweyLHDictionary.LibelleOrDefault(id);
		}

		/// <summary>
		/// Formats as "code - label", whereas GetDeweyCodeLibelle below uses "code (label)"; yields
		/// null when the lookup gives no item.
		/// </summary>
		public string GetDeweyLHCodeLibelle(short id)
		{
			var idCodeLibelle = deweyLHDictionary.ItemOrDefault(id);
			return idCodeLibelle != null ? String.Format("{0} - {1}", idCodeLibelle.Code, idCodeLibelle.Libelle) : null;
		}

		/// <summary>
		/// Sorts with the default string comparer; OrderBy is stable, so items with equal labels
		/// keep their list order.
		/// </summary>
		public short[] GetDeweyLHSortedIdsByLibelle()
		{
			return deweyLHList
					.OrderBy(x => x.Libelle)
					.Select(x => x.Id)
					.ToArray();
		}

		public short[] GetDeweyLHSortedIdsByCode()
		{
			return deweyLHList
					.OrderBy(x => x.Code)
					.Select(x => x.Id)
					.ToArray();
		}

		#endregion

		#region Dewey

		public string GetDeweyCode(int id)
		{
			return deweyDictionary.CodeOrDefault(id);
		}

		public string GetDeweyLibelle(int id)
		{
			return deweyDictionary.LibelleOrDefault(id);
		}

		public string GetDeweyCodeLibelle(int id)
		{
			var idCodeLibelle = deweyDictionary.ItemOrDefault(id);
			return idCodeLibelle != null ? String.Format("{0} ({1})", idCodeLibelle.Code, idCodeLibelle.Libelle) : null;
		}

		/// <summary>
		/// Looks up by Dewey index string rather than by id; an index that is not a key gives null.
		/// </summary>
		public Dewey GetDeweyOrDefault(string indice)
		{
			Dewey dewey;
			if (deweyIndiceDictionary.TryGetValue(indice, out dewey))
				return dewey;
			return null;
		}

		public int[] GetDeweySortedIdsByCode()
		{
			return deweyList
					.OrderBy(x => x.Code)
					.Select(x => x.Id)
					.ToArray();
		}


		/// <summary>
		/// Returns a Dewey index filter for a country code: "%" marks a prefix, "!" marks an
		/// exclusion and ";" separates terms. Tables are checked in the order 81, 82, 83, 84, 86,
		/// 869, so "B" gets the 83 filter although it is also in the 84 table, and "C" gets "81%".
		/// A code found in no table, null included, gives an empty string.
		/// </summary>
		public static string GetDeweyIndiceFilterFromCodePaysLitterature(string pCodePaysLitterature)
		{

			// Count == 1 works as a membership test because no table repeats a code.
			if (m_CodePaysLitterature_81.Where(O => O.Id == pCodePaysLitterature).ToList().Count == 1)
				return "81%";

			if (m_CodePaysLitterature_82.Where(O => O.Id == pCodePaysLitterature).ToList().Count == 1)
				return "82%";

			if (m_CodePaysLitterature_83.Where(O => O.Id == pCodePaysLitterature).ToList().Count == 1)
				return "831%;832%;833%;834%;835;836;837;838";

			if (m_CodePaysLitterature_84.Where(O => O.Id == pCodePaysLitterature).ToList().Count == 1)
				return "84%;!849.9%";

			if (m_CodePaysLitterature_86.Where(O => O.Id == pCodePaysLitterature).ToList().Count == 1)
				return "86%;!869%";

			if (m_CodePaysLitterature_869.Where(O => O.Id == pCodePaysLitterature).ToList().Count == 1)
				return "869%";

			return "";
		}

		/// <summary>
		/// Reverse of the filter above: picks the country table from a Dewey index, e.g. "843"
		/// gives the 84 table and "869.3" the 869 table. Returns null when no branch matches. The
		/// index must not be null, since StartsWith is called on it.
		/// </summary>
		public static IdLibelle<string>[] GetCodesPaysLitterature(string indice)
		{
			if (indice.StartsWith("81"))
				return m_CodePaysLitterature_81;

			if (indice.StartsWith("82"))
				return m_CodePaysLitterature_82;

			// Only 831 to 834 match as prefixes; 835 to 838 must match exactly, so "835.1" falls
			// through and gets null.
			if (indice.StartsWith("831") || indice.StartsWith("832") || indice.StartsWith("833") || indice.StartsWith("834") || indice == "835" || indice == "836" || indice == "837" || indice == "838")
				return m_CodePaysLitterature_83;

			// Indices starting 849.9 are kept out of the 84 table, and no later branch takes them,
			// so they get null.
			if (indice.StartsWith("84") && !indice.StartsWith("849.9"))
				return m_CodePaysLitterature_84;

			// 869 is excluded here so that the next branch can claim it for the 869 table.
			if (indice.StartsWith("86") && !indice.StartsWith("869"))
				return m_CodePaysLitterature_86;

			if (indice.StartsWith("869"))
				return m_CodePaysLitterature_869;

			return null;
		}

		/// <summary>
		/// Normalises a code for storage. The table's default code becomes an empty string: ("813",
		/// "US") gives "", while ("813", "C") keeps "C". When the index has no table the result is
		/// empty whatever code is passed. The table must be non-empty, since entry 0 is read.
		/// </summary>
		public static string AssignCodePaysLitterature(string indice, string code)
		{
			var CodesPaysLitterature = GetCodesPaysLitterature(indice);

			if (CodesPaysLitterature == null)
				return string.Empty;

			var StdCode = CodesPaysLitterature[0];

			if (StdCode.Id == code)
				return string.Empty;

			return code;
		}

		/// <summary>
		/// Inverse of AssignCodePaysLitterature. A non-empty stored code is returned as is; an
		/// empty one becomes the table default, e.g. ("813", "") gives "US". With no table, the
		/// empty or null input is returned unchanged.
		/// </summary>
		public static string GetCodePaysLitterature(string indice, string code)
		{
			if (!string.IsNullOrEmpty(code))
				return code;

			var CodesPaysLitterature = GetCodesPaysLitterature(indice);

			if (CodesPaysLitterature != null)
				return CodesPaysLitterature[0].Id;

			return code;
		}

		/// <summary>
		/// Resolves a label. An empty code with a table gives the default label, e.g. ("843", "")
		/// gives "France". Without a table, or with a code the table lacks, the code itself is
		/// returned as the label.
		/// </summary>
		public static string GetLibellePaysLitterature(string indice, string code)
		{
			var CodesPaysLitterature = GetCodesPaysLitterature(indice);

			if (CodesPaysLitterature != null && string.IsNullOrEmpty(code))
				return CodesPaysLitterature[0].Libelle;

			if (CodesPaysLitterature == null)
				return code;

			// SingleOrDefault throws if a code occurs twice in one table; none of the six tables
			// repeats a code.
			var StdCodePaysLitterature = CodesPaysLitterature.SingleOrDefault(c => c.Id == code);

			if (StdCodePaysLitterature == null)
				return code;

			return StdCodePaysLitterature.Libelle;
		}

		#endregion Dewey

		#region NotationGeographique

		public string GetNotationGeographiqueCode(int id)
		{
			return notationGeographiqueDictionary.CodeOrDefault(id);
		}

		public string GetNotationGeographiqueLibelle(int id)
		{
			return notationGeographiqueDictionary.LibelleOrDefault(id);
		}

		public string GetNotationGeographiqueCodeLibelle(int id)
		{
			var idCodeLibelle = notationGeographiqueDictionary.ItemOrDefault(id);
			return idCodeLibelle != null ? String.Format("{0} ({1})", idCodeLibelle.Code, idCodeLibelle.Libelle) : null;
		}

		#endregion

		#region Genre

		/// <summary>
		/// Label, optionally preceded by its ancestors joined with " - "; see GetParentedLabel for
		/// the walk.
		/// </summary>
		public string GetGenre(int id, bool includeHierarchy)
		{
			return GetParentedLabel(id, genreDictionary, includeHierarchy);
		}

		/// <summary>
		/// Uses the dictionary indexer, so an unknown id throws, unlike GetGenreOrDefault which
		/// returns null.
		/// </summary>
		public Genre GetGenre(int id)
		{
			return genreDictionary[id];
		}


		/// <summary>
		/// Ids come out in genreList order; no sort is applied here. The same holds for the
		/// audience, theme and lexicon id methods below.
		/// </summary>
		public int[] GetGenreSortedIds()
		{
			return genreList
					.Select(x => x.Id)
					.ToArray();
		}

		public Genre GetGenreOrDefault(string code)
		{
			Genre genre;
			if (genreCodeDictionary.TryGetValue(code, out genre))
				return genre;
			return null;
		}

		#endregion

		#region Public

		public string GetPublic(int id, bool includeHierarchy)
		{
			return GetParentedLabel(id, publicDictionary, includeHierarchy);
		}


		public Public GetPublic(int id)
		{
			return publicDictionary[id];
		}

		public int[] GetPublicSortedIds()
		{
			return publicList
					.Select(x => x.Id)
					.ToArray();
		}

		public Public GetPublicOrDefault(string code)
		{
			Public @public;
			if (publicCodeDictionary.TryGetValue(code, out @public))
				return @public;
			return null;
		}

		#endregion

		#region Theme

		public string GetThemeLibelle(int id, bool includeHierarchy)
		{
			return GetParentedLabel(id, themeDictionary, includeHierarchy);
		}

		public Theme GetTheme(int id)
		{
			return themeDictionary[id];
		}
		public int[] GetThemeSortedIds()
		{
			return themeList
					.Select(x => x.Id)
					.ToArray();
		}

		public Theme GetThemeOrDefault(string code)
		{
			Theme theme;
			if (themeCodeDictionary.TryGetValue(code, out theme))
				return theme;
			return null;
		}

		#endregion

		#region Lexique

		/// <summary>
		/// Gives the keyword label alone, and an empty string rather than null when the lookup
		/// gives no item.
		/// </summary>
		public string GetLexiqueMotCle(int id)
		{
			var motCle = lexiqueMotCleDictionary.ItemOrDefault(id);
			return motCle != null ? motCle.Libelle : string.Empty;
		}

		/// <summary>
		/// Builds "semantic field - keyword". The keyword's IdChampSemantique must be a key of
		/// lexiqueChampSemantiqueDictionary, or the indexer throws.
		/// </summary>
		public string GetLexiqueMotCleLibelle(int id)
		{
			var motCle = lexiqueMotCleDictionary.ItemOrDefault(id);
			return motCle != null ? lexiqueChampSemantiqueDictionary[motCle.IdChampSemantique].Libelle + " - " + motCle.Libelle : string.Empty;
		}

		public int[] GetLexiqueSortedIds()
		{
			return lexiqueMotCleList
					.Select(x => x.Id)
					.ToArray();
		}

		#endregion

		#region CLIL

		/// <summary>
		/// Same hierarchy walk as the genre, audience and theme labels, but ancestors are joined
		/// with " / ".
		/// </summary>
		public string GetCLILLibelle(int id, bool includeHierarchy)
		{
			return GetParentedLabel(id, clilDictionary, includeHierarchy, separator: " / ");
		}

		public CLIL GetCLIL(int id)
		{
			return clilDictionary[id];
		}

		public string GetCLILCode(int id)
		{
			return clilDictionary.CodeOrDefault(id);
		}

		/// <summary>
		/// Combines the code with the full hierarchy: a CLIL coded "3435", labelled "Policier",
		/// under "Roman" gives "3435 - Roman / Policier". The Thema and qualifier CodeLibelle
		/// methods below follow the same pattern.
		/// </summary>
		public string GetCLILCodeLibelle(int id)
		{
			return GetCLILCode(id) + " - " + GetCLILLibelle(id, true);
		}

		public CLIL GetCLILOrDefault(string code)
		{
			CLIL clil;
			if (clilCodeDictionary.TryGetValue(code, out clil))
				return clil;
			return null;
		}

		#endregion CLIL
		
		#region Thema

		public string GetThemaLibelle(int id, bool includeHierarchy)
		{
			return GetParentedLabel(id, themaDictionary, includeHierarchy, separator: " / ");
		}

		public Thema GetThema(int id)
		{
			return themaDictionary[id];
		}

		public string GetThemaCode(int id)
		{
			return themaDictionary.CodeOrDefault(id);
		}

		public string GetThemaCodeLibelle(int id)
		{
			return GetThemaCode(id) + " - " + GetThemaLibelle(id, true);
		}

		public Thema GetThemaOrDefault(string code)
		{
			Thema thema;
			if (themaCodeDictionary.TryGetValue(code, out thema))
				return thema;
			return null;
		}

		#endregion Thema
		
		#region Qualificatif

		public string GetQualificatifLibelle(int id, bool includeHierarchy)
		{
			return GetParentedLabel(id, qualificatifDictionary, includeHierarchy, separator: " / ");
		}

		public Qualificatif GetQualificatif(int id)
		{
			return qualificatifDictionary[id];
		}

		public string GetQualificatifCode(int id)
		{
			return qualificatifDictionary.CodeOrDefault(id);
		}

		public string GetQualificatifCodeLibelle(int id)
		{
			return GetQualificatifCode(id) + " - " + GetQualificatifLibelle(id, true);
		}

		public Qualificatif GetQualificatifOrDefault(string code)
		{
			Qualificatif qualificatif;
			if (qualificatifCodeDictionary.TryGetValue(code, out qualificatif))
				return qualificatif;
			return null;
		}

		#endregion Qualificatif


		#region FullLibelle

		/// <summary>
		/// Builds "code - root - ... - label". Labels are prepended as the loop climbs IdParent,
		/// and the starting item's code is put in front last. Example: code "T5", label "Polar",
		/// parent "Roman" with no parent gives "T5 - Roman - Polar". This walk does not stop at a
		/// missing item, so the id and every IdParent on the chain must resolve.
		/// </summary>
		public string GetFullLibelleTheme(int id)
		{

			var l_Theme = themeDictionary.ItemOrDefault(id);

			var l_Code = l_Theme.Code;

			var l_FullLibelle = new StringBuilder();
			l_FullLibelle.Append(l_Theme.Libelle);

			while (l_Theme.IdParent != null)
			{
				l_Theme = themeDictionary.ItemOrDefault(l_Theme.IdParent);
				l_FullLibelle.Insert(0, " - ");
				l_FullLibelle.Insert(0, l_Theme.Libelle);
			}

			l_FullLibelle.Insert(0, " - ");
			l_FullLibelle.Insert(0, l_Code);
			return l_FullLibelle.ToString();
		}

		/// <summary>
		/// Same construction as GetFullLibelleTheme, over the audience dictionary.
		/// </summary>
		public string GetFullLibellePublic(int id)
		{

			var l_Public = publicDictionary.ItemOrDefault(id);

			var l_Code = l_Public.Code;

			var l_FullLibelle = new StringBuilder();
			l_FullLibelle.Append(l_Public.Libelle);

			while (l_Public.IdParent != null)
			{
				l_Public = publicDictionary.ItemOrDefault(l_Public.IdParent);
				l_FullLibelle.Insert(0, " - ");
				l_FullLibelle.Insert(0, l_Public.Libelle);
			}

			l_FullLibelle.Insert(0, " - ");
			l_FullLibelle.Insert(0, l_Code);
			return l_FullLibelle.ToString();
		}

		/// <summary>
		/// Same construction as GetFullLibelleTheme, over the genre dictionary.
		/// </summary>
		public string GetFullLibelleGenre(int id)
		{

			var l_Genre = genreDictionary.ItemOrDefault(id);

			var l_Code = l_Genre.Code;

			var l_FullLibelle = new StringBuilder();
			l_FullLibelle.Append(l_Genre.Libelle);

			while (l_Genre.IdParent != null)
			{
				l_Genre = genreDictionary.ItemOrDefault(l_Genre.IdParent);
				l_FullLibelle.Insert(0, " - ");
				l_FullLibelle.Insert(0, l_Genre.Libelle);
			}

			l_FullLibelle.Insert(0, " - ");
			l_FullLibelle.Insert(0, l_Code);
			return l_FullLibelle.ToString();
		}

		#endregion

		#region Validation

		/// <summary>
		/// True only when a theme is given and it lists at least one Dewey link; a theme id missing
		/// from themeDictionary throws.
		/// </summary>
		public bool HasValidDewey(int? idTheme)
		{
			return idTheme.HasValue && themeDictionary[idTheme.Value].LiaisonDewey.Count > 0;
		}

		public bool HasMotCle(int? idTheme)
		{
			return idTheme.HasValue && themeDictionary[idTheme.Value].LiaisonDewey.Count > 0;
		}

		/// <summary>
		/// These Necessite* methods read the theme's requirement flags directly; a null theme id
		/// gives false.
		/// </summary>
		public bool NecessiteRameau(int? idTheme)
		{
			return idTheme.HasValue && themeDictionary[idTheme.Value].NecessiteRameau;
		}

		public bool NecessiteDewey(int? idTheme)
		{
			return idTheme.HasValue && themeDictionary[idTheme.Value].NecessiteDewey;
		}
		public bool NecessiteLexique(int? idTheme)
		{
			return idTheme.HasValue && themeDictionary[idTheme.Value].NecessiteLexique;
		}

		/// <summary>
		/// Each entry ending in "%" is a prefix and any other entry must equal the item. Example:
		/// with ["84%", "720"], "843.1" matches while "72" does not. A lone "%" is an empty prefix
		/// and matches every item.
		/// </summary>
		private static bool ContainsWithPossiblePrefix(IEnumerable<string> list, string item)
		{
			foreach (var prefix in list)
			{
				if (prefix.EndsWith("%"))
				{
					if (item.StartsWith(prefix.Substring(0, prefix.Length - 1)))
						return true;
				}
				else
				{
					if (item == prefix)
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// A Dewey entry must carry at least one of its three flags. A geographic notation (nonzero
		/// id) is allowed only when the entry accepts notations, and a work or criticism mark only
		/// when it accepts one. The composed code is then matched against the theme's Dewey links.
		/// </summary>
		public bool IsValidDewey(int idDewey, int idNotationGeographique, LienDewey.OC oc, int idTheme)
		{
			var dewey = deweyDictionary[idDewey];
			if (!dewey.Indexable && !dewey.NotationGeographique && !dewey.OeuvreOuCritique)
				return false;
			if (!dewey.NotationGeographique && idNotationGeographique != 0)
				return false;
			if (!dewey.OeuvreOuCritique && oc != LienDewey.OC.NonSpecifie)
				return false;
			// Gets the lower-case suffix, e.g. "843 [œuvre]", which is the form the theme's Dewey
			// links are written in.
			string indice = GetDeweyIndiceNgCode(idDewey, idNotationGeographique);
			indice = MapOc(indice, oc, true);
			return ContainsWithPossiblePrefix(themeDictionary[idTheme].LiaisonDewey, indice);
		}

		/// <summary>
		/// Checks a Dewey index against a theme that allows indexing. Matching differs from
		/// ContainsWithPossiblePrefix: a link without "%" matches when the link starts with the
		/// index, so link "843.1" accepts index "843". A link with "%" at position p compares only
		/// the first p characters of both, so "84%" accepts "843 [œuvre]".
		/// </summary>
		public bool IsValidTheme(string indiceDewey, LienDewey.OC oc, int idTheme)
		{
			var theme = themeDictionary[idTheme];
			if (!theme.Indexation)
				return false;

			indiceDewey = MapOc(indiceDewey, oc, true);
			foreach (var liaisonDewey in theme.LiaisonDewey)
			{
				// Only the first "%" counts; any characters after it in the link are ignored.
				int indexOfPourcent = liaisonDewey.IndexOf('%');
				if (indexOfPourcent == -1)
				{
					if (liaisonDewey.StartsWith(indiceDewey))
						return true;
				}
				else if (indiceDewey.Length >= indexOfPourcent && liaisonDewey.Substring(0, indexOfPourcent) == indiceDewey.Substring(0, indexOfPourcent))
				{
					return true;
				}
			}
			return false;
		}

		public bool HasValidGenre(int? idTheme)
		{
			return idTheme.HasValue && themeDictionary[idTheme.Value].LiaisonGenre.Count > 0;
		}

		/// <summary>
		/// The genre must be marked PourGeneral, and its code must match one of the theme's genre
		/// links, prefixes allowed. With no theme the result is false.
		/// </summary>
		public bool IsValidGenre(int idGenre, int? idTheme)
		{
			var genre = Genre[idGenre];
			if (!genre.PourGeneral)
				return false;
			if (idTheme.HasValue && ContainsWithPossiblePrefix(themeDictionary[idTheme.Value].LiaisonGenre, genre.Code))
				return true;
			return false;
		}

		/// <summary>
		/// True when the theme or any selected genre links at least one audience. idGenres must not
		/// be null, and each id must be a key of genreDictionary.
		/// </summary>
		public bool HasValidPublic(int? idTheme, ICollection<int> idGenres)
		{
			if (idTheme.HasValue && themeDictionary[idTheme.Value].LiaisonPublic.Count > 0)
				return true;
			foreach (var idGenre in idGenres)
				if (genreDictionary[idGenre].PublicLie.Count > 0)
					return true;
			return false;
		}

		/// <summary>
		/// The audience must be indexable and must appear by id among the theme's audience links or
		/// any selected genre's linked audiences.
		/// </summary>
		public bool IsValidPublic(int idPublic, int? idTheme, ICollection<int> idGenres)
		{
			if (!publicDictionary[idPublic].Indexable)
				return false;
			if (idTheme.HasValue && themeDictionary[idTheme.Value].LiaisonPublic.Contains(idPublic))
				return true;
			foreach (var idGenre in idGenres)
				if (genreDictionary[idGenre].PublicLie.Contains(idPublic))
					return true;
			return false;
		}

		/// <summary>
		/// Appends the work or criticism mark: for "843", Oeuvre gives "843 [œuvre]" when
		/// lower-cased and "843[Œuvre]" otherwise. Any other value leaves the code unchanged.
		/// </summary>
		public static string MapOc(string code, LienDewey.OC oc, bool toLower = false)
		{
			switch (oc)
			{
				case LienDewey.OC.Oeuvre:
					code += toLower ? " [œuvre]" : "[Œuvre]";
					break;
				case LienDewey.OC.Critique:
					code += toLower ? " [critique]" : "[Critique]";
					break;
			}
			return code;
		}

		#endregion Validation

		#region DeweyComposeCode

		/// <summary>
		/// Removes only the first space: "44 1 2" becomes "441 2".
		/// </summary>
		private static string NgRemoveSpace(string notationGeographique)
		{
			var spaceIndex = notationGeographique.IndexOf(' ');
			if (spaceIndex < 0)
				return notationGeographique;
			return notationGeographique.Substring(0, spaceIndex) + notationGeographique.Substring(spaceIndex + 1);
		}

		/// <summary>
		/// Merges a Dewey index with a geographic notation into one code. It first trims the
		/// notation where it overlaps the index, then strips dots and spaces and regroups the
		/// digits as "ddd.ddd rest". An empty notation returns the index untouched. When a notation
		/// is given, the index must be non-empty, because its last character is read outside the
		/// try block.
		/// </summary>
		public static string DeweyComposeCode(string indice, string notationGeographique)
		{
			if (notationGeographique.Length == 0)
				return indice;
			// The overlap trims are skipped only when the index ends in 9 and
			// NotationGeographiques.HaveNG9andMore accepts it.
			if (!indice.EndsWith("9") || !NotationGeographiques.HaveNG9andMore(indice))
			{
				// A notation starting "99" after an index ending "99" or "9.9" loses those two
				// digits.
				if (notationGeographique.StartsWith("99") && (indice.EndsWith("99") || indice.EndsWith("9.9")))
				{
					notationGeographique = notationGeographique.Substring(2);
				}
				else if (notationGeographique.Length >= 2 && notationGeographique[0] == '1' && "12345678".Contains(notationGeographique.Substring(1, 1))
						&& (indice == "909.09" || indice == "912.19"))
				{
					// A notation "1d", with d from 1 to 8, loses its leading 1 for indices 909.09
					// and 912.19 only, e.g. "13" becomes "3".
					notationGeographique = notationGeographique.Substring(1);
				}
				else if (indice.StartsWith("944.") && indice.Length == 5 && notationGeographique.StartsWith("44" + indice[4]))
				{
					// Index "944.3" with notation "443 61" drops the repeated "443" and the space,
					// leaving "61", so the result is "944.361".
					notationGeographique = NgRemoveSpace(notationGeographique.Substring(3));
				}
				else if (indice[indice.Length - 1] == notationGeographique[0])
				{
					// A shared boundary digit is kept once: "914.4" with "44" leaves notation "4"
					// and gives "914.44".
					notationGeographique = notationGeographique.Substring(1);
				}
			}
			if (notationGeographique.Length == 0)
				return indice;
			// Regrouping: a code of up to 3 digits is returned as is, up to 6 becomes "ddd.ddd",
			// and longer ones become e.g. "94436123" to "944.361 23".
			var code = indice.Replace(".", "").Replace(" ", "") + notationGeographique.Replace(" ", "");
			try
			{
				if (code.Length <= 3)
					return code;
				var code1 = code.Substring(0, 3);
				if (code.Length <= 6)
					return code1 + '.' + code.Substring(3);
				var code2 = code.Substring(3, 3);
				var code3 = code.Substring(6);
				return code1 + '.' + code2 + ' ' + code3;
			}
			catch (Exception)
			{
				// On any exception, falls back to the raw index followed by the notation with its
				// first space removed.
				return indice + NgRemoveSpace(notationGeographique);
			}
		}

		public string GetDeweyIndiceNgCode(LienDewey lienDewey)
		{
			return GetDeweyIndiceNgCode(lienDewey.IdDewey, lienDewey.IdNotationGeographique);
		}

		/// <summary>
		/// Resolves both ids to code strings, then composes them. A notation id of 0 is treated
		/// elsewhere in this class as no notation.
		/// </summary>
		public string GetDeweyIndiceNgCode(int idDewey, int idNotationGeographique)
		{
			var indice = GetDeweyCode(idDewey);
			var notationGeographique = GetNotationGeographiqueCode(idNotationGeographique);
			return DeweyComposeCode(indice, notationGeographique);
		}

		public string GetDeweyIndiceNgOcCode(LienDewey lienDewey)
		{
			return GetDeweyIndiceNgOcCode(lienDewey.IdDewey, lienDewey.IdNotationGeographique, lienDewey.OeuvreOuCritique);
		}
		/// <summary>
		/// Uses the capitalised suffix with no space, e.g. "843[Œuvre]". CalculateCLIL and
		/// CalculateThema match their Dewey rules against this form.
		/// </summary>
		public string GetDeweyIndiceNgOcCode(int idDewey, int idNotationGeographique, LienDewey.OC oc)
		{
			return MapOc(GetDeweyIndiceNgCode(idDewey, idNotationGeographique), oc);
		}

		string GetDeweyIndiceNgOcCode_ExportNG(int idDewey, int idNotationGeographique)
		{
			return GetDeweyIndiceNgCode(idDewey, idNotationGeographique);
		}

		/// <summary>
		/// Puts the country code directly in front with no separator, e.g. "US" and "813.54" give
		/// "US813.54". The work or criticism mark is not included.
		/// </summary>
		public string GetDeweyPaysIndiceNgOcCode_ExportNG(int idDewey, int idNotationGeographique, string CodePaysLitterature)
		{
			string l_IndiceNg = GetDeweyIndiceNgOcCode_ExportNG(idDewey, idNotationGeographique);

			if (string.IsNullOrEmpty(CodePaysLitterature))
				return l_IndiceNg;
			else
				return CodePaysLitterature + l_IndiceNg;
		}

		public string GetDeweyIndiceNgLibelle(LienDewey lienDewey)
		{
			return GetDeweyIndiceNgLibelle(lienDewey.IdDewey, lienDewey.IdNotationGeographique);
		}

		/// <summary>
		/// A notation id of 0 gives the Dewey label alone; otherwise the result is "Dewey label
		/// (notation label)".
		/// </summary>
		public string GetDeweyIndiceNgLibelle(int idDewey, int idNotationGeographique)
		{
			var deweyLibelle = GetDeweyLibelle(idDewey);
			if (idNotationGeographique == 0)
				return deweyLibelle;
			var notationGeographiqueLibelle = GetNotationGeographiqueLibelle(idNotationGeographique);
			return String.Format("{0} ({1})", deweyLibelle, notationGeographiqueLibelle);
		}

		/// <summary>
		/// For export, the notation label replaces the Dewey label when a notation is set. The
		/// country label, resolved through the Dewey code's table, is appended in parentheses
		/// unless the code is the empty string.
		/// </summary>
		public string GetDeweyIndiceNgLibelle_ExportNG(int idDewey, int idNotationGeographique, string pCodePaysLitterature)
		{
			var l_IndiceLibelle = "";

			if (idNotationGeographique != 0)
				l_IndiceLibelle = GetNotationGeographiqueLibelle(idNotationGeographique);
			else
				l_IndiceLibelle = GetDeweyLibelle(idDewey);

			if (pCodePaysLitterature != "")
			{
				string l_PaysLittLibelle = GetLibellePaysLitterature(GetDeweyCode(idDewey), pCodePaysLitterature);
			
				l_IndiceLibelle = String.Format("{0} ({1})", l_IndiceLibelle, l_PaysLittLibelle);
			}

			return l_IndiceLibelle;
		}

		/// <summary>
		/// Country code, a space, then the composed code with mark, e.g. "C 843.4[Œuvre]"; this
		/// differs from the export form, which has no space.
		/// </summary>
		public string GetDeweyPaysIndiceNgOcCode(LienDewey lienDewey)
		{
			string l_IndiceNgOcCode = GetDeweyIndiceNgOcCode(lienDewey);

			if (string.IsNullOrEmpty(lienDewey.CodePaysLitterature))
				return l_IndiceNgOcCode;
			else
				return lienDewey.CodePaysLitterature + " " + l_IndiceNgOcCode;
		}

		/// <summary>
		/// GetLibellePaysLitterature gives the table default label when the link's country code is
		/// empty, so the default country is displayed even though it is not stored.
		/// </summary>
		public string GetDeweyIndiceNgPaysLibelle(LienDewey lienDewey)
		{
			var deweyLibelle = GetDeweyIndiceNgLibelle(lienDewey);

			var PaysLittLibelle = GetLibellePaysLitterature(this.GetDeweyCode(lienDewey.IdDewey), lienDewey.CodePaysLitterature);

			if (string.IsNullOrEmpty(PaysLittLibelle))
				return deweyLibelle;

			return deweyLibelle + " (" + PaysLittLibelle + ")";
		}

		#endregion DeweyComposeCode


		/// <summary>
		/// The properties return the live references held in the fields, not copies.
		/// </summary>
		public IList<IdCodeLibelle<short>> DeweyLHList { get { return deweyLHList; } }
		public IList<DeweyLHCalcul> DeweyLHCalculList { get { return deweyLHCalculList; } }
		public IList<Dewey> DeweyList { get { return deweyList; } }
		public IList<NotationGeographique> NotationGeographiqueList { get { return notationGeographiqueList; } }
		public IList<Genre> GenreList { get { return genreList; } }
		public IList<Public> PublicList { get { return publicList; } }
		public IList<Theme> ThemeList { get { return themeList; } }
		public IList<MotCle> LexiqueMotCleList { get { return lexiqueMotCleList; } }
		public IList<ChampSemantique> LexiqueChampSemantiqueList { get { return lexiqueChampSemantiqueList; } }
		public IList<CLIL> CLILList { get { return clilList; } }
		public IList<CLILCalcul> CLILCalculList { get { return clilCalculList; } }
		public IList<Thema> ThemaList { get { return themaList; } }
		public IList<ThemaCalcul> ThemaCalculList { get { return themaCalculList; } }
		public IList<Qualificatif> QualificatifList { get { return qualificatifList; } }
		public IList<QualificatifCalcul> QualificatifCalculList { get { return qualificatifCalculList; } }
		public IDictionary<int, Dewey> Dewey { get { return deweyDictionary; } }
		public IDictionary<int, Theme> Theme { get { return themeDictionary; } }
		public IDictionary<int, Genre> Genre { get { return genreDictionary; } }
		public IDictionary<int, Public> Public { get { return publicDictionary; } }
		public IDictionary<int, CLIL> CLIL { get { return clilDictionary; } }
		public IDictionary<int, Thema> Thema { get { return themaDictionary; } }
		public IDictionary<int, Qualificatif> Qualificatif { get { return qualificatifDictionary; } }

		#region Internal helpers

		/// <summary>
		/// Walks up IdParent, prepending each ancestor label and the separator. With hierarchy,
		/// "Policier" under "Roman" gives "Roman - Policier". Without hierarchy, or for a root
		/// item, only the item's own label is returned; a lookup that gives no item returns an
		/// empty string.
		/// </summary>
		private static string GetParentedLabel<T, U>(T id, IDictionary<T, U> dictionary, bool includeHierarchy, string separator = " - ")
				where U : IdParentCodeLibelle<T>
				where T : struct
		{
			var item = dictionary.ItemOrDefault(id);
			if (includeHierarchy && item != null && item.IdParent != null)
			{
				var sb = new StringBuilder(item.Libelle);
				do
				{
					item = dictionary.ItemOrDefault(item.IdParent.Value);
					// A parent id that resolves to no item ends the walk and keeps the labels
					// gathered so far.
					if (item == null)
						break;
					sb.Insert(0, separator);
					sb.Insert(0, item.Libelle);
				}
				while (item.IdParent != null);
				return sb.ToString();
			}
			return item != null ? item.Libelle : String.Empty;
		}

		#endregion


		/// <summary>
		/// Collects the DeweyLH ids of every rule that fits the selection. A rule's theme must be
		/// selected. When the rule lists genres, one of them must be selected. None of its excluded
		/// genres may be selected. Null inputs count as empty lists.
		/// </summary>
		public List<short> CalculateDeweyLH(IList<int> idsTheme, IList<int> idsGenre, IList<int> idsPublic)
		{
			if (idsTheme == null)
				idsTheme = CollectionUtils.EmptyReadOnlyList<int>();
			if (idsGenre == null)
				idsGenre = CollectionUtils.EmptyReadOnlyList<int>();
			if (idsPublic == null)
				idsPublic = CollectionUtils.EmptyReadOnlyList<int>();

			// With neither themes nor genres there is nothing to test, so the result is an empty
			// list.
			if (idsTheme.Count == 0 && idsGenre.Count == 0)
				return new List<short>();

			var set = new HashSet<short>();
			foreach (var regle in deweyLHCalculList)
			{
				if (!idsTheme.Contains(regle.IdTheme))
					continue;
				if (regle.IdsGenre.Any() && !regle.IdsGenre.Intersect(idsGenre).Any())
					continue;
				if (regle.IdsGenreSauf.Any() && regle.IdsGenreSauf.Intersect(idsGenre).Any())
					continue;
				// CumulerPublic 0 ignores audiences. 1 needs at least one selected audience from
				// s_IdsPublicCumule, and -1 needs none. Any other value makes both tests fail, so
				// the rule is skipped.
				if (regle.CumulerPublic != 0 &&
						!((regle.CumulerPublic == 1 && s_IdsPublicCumule.Intersect(idsPublic).Any()) || (regle.CumulerPublic == -1 && !s_IdsPublicCumule.Intersect(idsPublic).Any())))
					continue;
				set.Add(regle.IdDeweyLH);
			}

			// Output follows deweyLHList order, not rule order, and the set removes duplicates.
			// Ids absent from deweyLHList are dropped.
			var result = new List<short>(set.Count);
			foreach (var item in deweyLHList)
				if (set.Contains(item.Id))
					result.Add(item.Id);
			return result;
		}

		/// <summary>
		/// Fixed audience ids tested by the CumulerPublic option in CalculateDeweyLH.
		/// </summary>
		static int[] s_IdsPublicCumule = new[] { 16, 17, 18, 19, 20, 21, 22, 23 };

		/// <summary>
		/// Returns the CLIL ids of every matching rule, in rule order and without duplicates.
		/// idsRegle, when given, receives the IdRegle of every matching rule, so it may hold
		/// several rules for one CLIL id.
		/// </summary>
		public List<int> CalculateCLIL(IList<int> idsTheme, IList<int> idsGenre, IList<short> idsDeweyLH, IList<LienDewey> idsDewey, IList<int> idsPublic, List<int> idsRegle = null)
		{
			if (idsTheme == null)
				idsTheme = CollectionUtils.EmptyReadOnlyList<int>();
			if (idsGenre == null)
				idsGenre = CollectionUtils.EmptyReadOnlyList<int>();
			if (idsDeweyLH == null)
				idsDeweyLH = CollectionUtils.EmptyReadOnlyList<short>();
			if (idsDewey == null)
				idsDewey = CollectionUtils.EmptyReadOnlyList<LienDewey>();
			if (idsPublic == null)
				idsPublic = CollectionUtils.EmptyReadOnlyList<int>();

			// Ids become codes up front, and an id missing from its dictionary throws. Dewey links
			// become composed codes with the capitalised mark.
			var codesTheme = idsTheme.Select(id => Theme[id].Code).ToList();
			var codesGenre = idsGenre.Select(id => Genre[id].Code).ToList();
			var codesDeweyLH = idsDeweyLH.Select(id => deweyLHDictionary[id].Code).ToList();
			var codesDewey = idsDewey.Select(id => GetDeweyIndiceNgOcCode(id)).ToList();
			var codesPublic = idsPublic.Select(id => Public[id].Code).ToList();
			var idsCLIL = new List<int>();
			foreach (var regle in clilCalculList)
			{
				bool match = true;
				// An exclude list applies only when the record has codes of that kind: a rule
				// excluding genre "G1" still matches a record with no genres.
				if (match && regle.Theme.Exclude.Count > 0 && codesTheme.Count > 0)
					match = !codesTheme.Any(code => ContainsWithPossiblePrefix(regle.Theme.Exclude, code));
				if (match && regle.Genre.Exclude.Count > 0 && codesGenre.Count > 0)
					match = !codesGenre.Any(code => ContainsWithPossiblePrefix(regle.Genre.Exclude, code));
				if (match && regle.DeweyLH.Exclude.Count > 0 && codesDeweyLH.Count > 0)
					match = !codesDeweyLH.Any(code => ContainsWithPossiblePrefix(regle.DeweyLH.Exclude, code));
				if (match && regle.Dewey.Exclude.Count > 0 && codesDewey.Count > 0)
					match = !codesDewey.Any(code => ContainsWithPossiblePrefix(regle.Dewey.Exclude, code));
				if (match && regle.Public.Exclude.Count > 0 && codesPublic.Count > 0)
					match = !codesPublic.Any(code => ContainsWithPossiblePrefix(regle.Public.Exclude, code));
				// An include list needs at least one input code of that kind to match it. Example:
				// Theme.Include ["R%"] with theme code "R12" passes, while a record without themes
				// fails.
				if (match && regle.Theme.Include.Count > 0)
					match = codesTheme.Count > 0 && codesTheme.Any(code => ContainsWithPossiblePrefix(regle.Theme.Include, code));
				if (match && regle.Genre.Include.Count > 0)
					match = codesGenre.Count > 0 && codesGenre.Any(code => ContainsWithPossiblePrefix(regle.Genre.Include, code));
				if (match && regle.DeweyLH.Include.Count > 0)
					match = codesDeweyLH.Count > 0 && codesDeweyLH.Any(code => ContainsWithPossiblePrefix(regle.DeweyLH.Include, code));
				if (match && regle.Dewey.Include.Count > 0)
					match = codesDewey.Count > 0 && codesDewey.Any(code => ContainsWithPossiblePrefix(regle.Dewey.Include, code));
				if (match && regle.Public.Include.Count > 0)
					match = codesPublic.Count > 0 && codesPublic.Any(code => ContainsWithPossiblePrefix(regle.Public.Include, code));

				if (match)
				{
					idsCLIL.Add(regle.IdCLIL);
					if (idsRegle != null)
						idsRegle.Add(regle.IdRegle);
				}
			}
			// When no rule matched, id 1 is returned as the only result, so the list is never
			// empty.
			if (idsCLIL.Count == 0)
				idsCLIL.Add(1);
			return idsCLIL.Distinct().ToList();
		}

		/// <summary>
		/// Two passes with the same exclude-then-include logic as CalculateCLIL. The first pass
		/// picks Thema ids, and the optional list records only the first rule that added each id.
		/// The second pass picks qualifiers from geographic notation codes, country codes,
		/// audiences and genres.
		/// </summary>
		public LienThema CalculateThema(IList<int> idsTheme, IList<int> idsGenre, IList<LienDewey> idsDewey, IList<int> idsPublic, List<int> idsRegleThema = null, List<int> idsRegleQualificatif = null)
		{
			if (idsTheme == null)
				idsTheme = CollectionUtils.EmptyReadOnlyList<int>();
			if (idsGenre == null)
				idsGenre = CollectionUtils.EmptyReadOnlyList<int>();
			if (idsDewey == null)
				idsDewey = CollectionUtils.EmptyReadOnlyList<LienDewey>();
			if (idsPublic == null)
				idsPublic = CollectionUtils.EmptyReadOnlyList<int>();

			var codesTheme = idsTheme.Select(id => Theme[id].Code).ToList();
			var codesGenre = idsGenre.Select(id => Genre[id].Code).ToList();
			var codesDewey = idsDewey.Select(id => GetDeweyIndiceNgOcCode(id)).ToList();
			var codesPublic = idsPublic.Select(id => Public[id].Code).ToList();
			// Notation codes come only from links with a nonzero notation id. Country codes use
			// the stored code, or the table default when it is empty; links whose Dewey has no
			// table contribute nothing.
			var codesNg = idsDewey.Where(id => id.IdNotationGeographique != 0).Select(id => notationGeographiqueDictionary[id.IdNotationGeographique].Code).ToList();
			var codesPaysLitterature = idsDewey.Select(id => GetCodePaysLitterature(GetDeweyCode(id.IdDewey), id.CodePaysLitterature)).Where(c => !String.IsNullOrEmpty(c)).ToList();

			var result = new LienThema()
			{
				IdsThema = new List<int>(),
				IdsQualificatif = new List<int>()
			};
			foreach (var regle in themaCalculList)
			{
				bool match = true;
				if (match && regle.Theme.Exclude.Count > 0 && codesTheme.Count > 0)
					match = !codesTheme.Any(code => ContainsWithPossiblePrefix(regle.Theme.Exclude, code));
				if (match && regle.Genre.Exclude.Count > 0 && codesGenre.Count > 0)
					match = !codesGenre.Any(code => ContainsWithPossiblePrefix(regle.Genre.Exclude, code));
				if (match && regle.Dewey.Exclude.Count > 0 && codesDewey.Count > 0)
					match = !codesDewey.Any(code => ContainsWithPossiblePrefix(regle.Dewey.Exclude, code));
				if (match && regle.Public.Exclude.Count > 0 && codesPublic.Count > 0)
					match = !codesPublic.Any(code => ContainsWithPossiblePrefix(regle.Public.Exclude, code));
				if (match && regle.Theme.Include.Count > 0)
					match = codesTheme.Count > 0 && codesTheme.Any(code => ContainsWithPossiblePrefix(regle.Theme.Include, code));
				if (match && regle.Genre.Include.Count > 0)
					match = codesGenre.Count > 0 && codesGenre.Any(code => ContainsWithPossiblePrefix(regle.Genre.Include, code));
				if (match && regle.Dewey.Include.Count > 0)
					match = codesDewey.Count > 0 && codesDewey.Any(code => ContainsWithPossiblePrefix(regle.Dewey.Include, code));
				if (match && regle.Public.Include.Count > 0)
					match = codesPublic.Count > 0 && codesPublic.Any(code => ContainsWithPossiblePrefix(regle.Public.Include, code));

				if (match && !result.IdsThema.Contains(regle.IdThema))
				{
					result.IdsThema.Add(regle.IdThema);
					if (idsRegleThema != null)
						idsRegleThema.Add(regle.IdRegle);
				}
			}
			// With no Thema matched, qualifier rules are not evaluated and IdsQualificatif stays
			// empty.
			if (result.IdsThema.Count == 0)
				return result;

			// Holds the first characters of the qualifier codes already chosen, so each first
			// character is used at most once.
			var letters = new HashSet<char>();
			foreach (var regleQualif in qualificatifCalculList)
			{
				bool match = true;
				if (match && regleQualif.IndiceGeo.Exclude.Count > 0 && codesNg.Count > 0)
					match = !codesNg.Any(code => ContainsWithPossiblePrefix(regleQualif.IndiceGeo.Exclude, code));
				if (match && regleQualif.CodePays.Exclude.Count > 0 && codesPaysLitterature.Count > 0)
					match = !codesPaysLitterature.Any(code => ContainsWithPossiblePrefix(regleQualif.CodePays.Exclude, code));
				if (match && regleQualif.Public.Exclude.Count > 0 && codesPublic.Count > 0)
					match = !codesPublic.Any(code => ContainsWithPossiblePrefix(regleQualif.Public.Exclude, code));
				if (match && regleQualif.Genre.Exclude.Count > 0 && codesGenre.Count > 0)
					match = !codesGenre.Any(code => ContainsWithPossiblePrefix(regleQualif.Genre.Exclude, code));
				if (match && regleQualif.IndiceGeo.Include.Count > 0)
					match = codesNg.Count > 0 && codesNg.Any(code => ContainsWithPossiblePrefix(regleQualif.IndiceGeo.Include, code));
				if (match && regleQualif.CodePays.Include.Count > 0)
					match = codesPaysLitterature.Count > 0 && codesPaysLitterature.Any(code => ContainsWithPossiblePrefix(regleQualif.CodePays.Include, code));
				if (match && regleQualif.Public.Include.Count > 0)
					match = codesPublic.Count > 0 && codesPublic.Any(code => ContainsWithPossiblePrefix(regleQualif.Public.Include, code));
				if (match && regleQualif.Genre.Include.Count > 0)
					match = codesGenre.Count > 0 && codesGenre.Any(code => ContainsWithPossiblePrefix(regleQualif.Genre.Include, code));

				if (match)
				{
					// Among matching rules whose qualifier codes share a first character, only the
					// first in qualificatifCalculList is kept. Example: "X1" then "X2" keeps only
					// "X1". The code must be non-empty.
					char letter = qualificatifDictionary[regleQualif.IdQualificatif].Code[0];
					if (!letters.Contains(letter) && !result.IdsQualificatif.Contains(regleQualif.IdQualificatif))
					{
						letters.Add(letter);
						result.IdsQualificatif.Add(regleQualif.IdQualificatif);
						if (idsRegleQualificatif != null)
							idsRegleQualificatif.Add(regleQualif.IdRegle);
					}
				}
			}
			return result;
		}

		public List<int> CalculateQualificatif()
		{
			return null;
		}
	}
}
