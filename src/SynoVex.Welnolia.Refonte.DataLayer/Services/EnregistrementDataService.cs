/*
 * Looks up recording identifiers by barcode, by barcode row id, or by barcode together with a
 * distributor gencod and country, and reads a distributor's availability code, all through LINQ to
 * SQL queries compiled once and held in static fields. Each compiled delegate takes the caller's
 * RefonteDataContext, so one static query is shared by every context and thread. The class also
 * packages its reference lists into one TableData object. Its ISU search entry point delegates to
 * SearchAndVentilateIsu and keeps only the paged result list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Enregistrement;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Enregistrement;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.Factories;
using SynoVex.Utility;
using SynoVex.Welnolia.Refonte.Shared.Security;
using Enregistrement = SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement.EnregistrementData;
using IsuQuery = SynoVex.Welnolia.Refonte.Search.Enregistrement.IsuQuery;
using System.Data.Linq;
using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services;
public partial class EnregistrementDataService : Shared.TableData.EnregistrementTableData
{
    #region Constants
    /// <summary>
    /// Public constants are copied into any assembly that references them at compile time, so
    /// changing a value needs those callers rebuilt as well.
    /// </summary>
    public const int IdPaysMarche = 74;
    public const int LastIdIsuFromMigration = 1101738;
    public const string PropositionAuteurPP = "pp";
    public const string PropositionAuteurCL = "cl";
    public const string PropositionAuteurCG = "cg";
    public const string PropositionAuteurPP_IdFormeNom = "ifn";
    public const string PropositionAuteurPP_IdLangueFormeNom = "ilfn";
    public const string PropositionAuteurPP_IdTypeNom = "itn";
    private const string Néant = "(Néant)";
    private const int ChunkSize = 128;
    private const int MaxOeuvreRootsInResultTree = 64;
    private const int MaxSerieRevueRootsInResultTree = 64;
    private const int MaxEnregistrementRootsInResultTree = 64;
    #endregion
    #region Compiled Queries
    /// <summary>
    /// Returns every recording id whose barcode row has exactly this EAN string. An unmatched EAN
    /// gives an empty sequence, not null, and the query is only sent to the database when the
    /// result is enumerated.
    /// </summary>
    private static readonly Func<RefonteDataContext, string, IQueryable<int>> m_Query_GetIdEnregistrementsFromEAN = CompiledQuery.Compile((RefonteDataContext rdc, string isbn) =>
        from i in rdc.Enregistrement_EAN where i.EAN.Equals(isbn) select i.IdEnregistrement);
    /// <summary>
    /// Returns the record identifier of the barcode row with the given id; an unknown id yields an
    /// empty sequence.
    /// </summary>
    private static readonly Func<RefonteDataContext, int, IQueryable<int>> m_Query_GetIdEnregistrementsFromIdEAN = CompiledQuery.Compile((RefonteDataContext rdc, int idIsbn) =>
        from isbn in rdc.Enregistrement_EAN where isbn.Id == idIsbn select isbn.IdEnregistrement);
    /// <summary>
    /// Returns identifiers of records whose barcode equals the given value and that the distributor
    /// with this gencod distributes on the market of the given country.
    /// </summary>
    private static readonly Func<RefonteDataContext, string, string, int, IQueryable<int>> m_Query_GetIdEnregistrementsFromIdEANAndDistributeur =
        CompiledQuery.Compile((RefonteDataContext rdc, string ean, string codeAccordPartenaire, int idPartenaireParam) =>
            from d in rdc.Enregistrement_Distribution
            where d.Enregistrement_Marche.Enregistrement_EAN.EAN.Equals(ean) && d.Gencod == codeAccordPartenaire && d.Enregistrement_Marche.IdPays == idPartenaireParam
            select d.Enregistrement_Marche.Enregistrement_EAN.IdEnregistrement);
    /// <summary>
    /// Projecting to byte? lets FirstOrDefault return null when no distribution row matches, which
    /// keeps "no row" apart from a stored code of 0. If several rows match, there is no ordering to
    /// decide which one is returned.
    /// </summary>
    private static readonly Func<RefonteDataContext, int, int, byte?> m_Query_GetIdDisponibilite = CompiledQuery.Compile((RefonteDataContext rdc, int idElement, int idDistributeur) =>
        (from d in rdc.Enregistrement_Distribution where d.Enregistrement_Marche.IdEAN == idElement && d.IdDistributeur == idDistributeur select (byte?)d.IdDisponibilite).FirstOrDefault()
    );
    /// <summary>
    /// These collaborators are readonly, so they can only be assigned during construction.
    /// </summary>
    private readonly GlobalDataService globalDataService;
    private readonly CommercialisationDataService commercialisationDataService;
    private readonly OeuvreDataService oeuvreDataService;
    private readonly IndexationDataService indexationDataService;
    private readonly MatiereDataService matiereDataService;
    private readonly DescriptionPhysiqueDataService descriptionPhysiqueDataService;
    private readonly MentionsCalculeesFactory m_MentionsCalculeesFactory;
    private readonly SerieDataService m_SerieDataService;
    private readonly ControleActionDataService m_ControleActionDataService;
    /// <summary>
    /// Declared volatile, so a reference written to this field by one thread is seen by reads on
    /// other threads.
    /// </summary>
    private volatile IList<IdLibelle<short>> m_BlockGestionList;
    #endregion

    /// <summary>
    /// Builds a new object on each call, combining lists the service exposes itself
    /// (DisponibiliteList, TypeEvenementList, TypePrixList) with the static List properties of the
    /// related data types.
    /// </summary>
    public SynoVex.Welnolia.Refonte.DataContracts.Enregistrement.TableData GetTableData() => new()
    {
        DisponibiliteList = DisponibiliteList,
        IndicateurTVA7List = IndicateurTVA7Data.List,
        IndicateurTVA5_5List = IndicateurTVA5_5Data.List,
        NiveauCompletude = NiveauCompletudeData.List,
        TypeNote = TypeNote.List,
        TypeElementList = TypeElementData.List,
        TypeEvenement = TypeEvenementList,
        TypePrixList = TypePrixList
    };

    /// <summary>
    /// Only the result list is kept; ventilation is off (final argument false), so its order
    /// does not matter.
    /// </summary>
    public ResultList<IsuListData> SearchIsu(IsuQuery query, SortParam<IsuOrderBy>[] sort, int from, int count, RefonteDataContext rdc)
    {
        // The paging window (from, count) and the caller's data context are passed through
        // unchanged.
        var output = this.SearchAndVentilateIsu(query, sort, from, count, VentilateOrderBy.Count, rdc, false);
        return output.ResultList;
    }
}
