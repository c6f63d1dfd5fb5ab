/*
 * Creates and holds every data service of the data layer, and routes société lookups to the
 * service that matches the entity kind. The constructor builds the services in dependency order,
 * then sets the few links that cannot go through constructors. The class also versions the cached
 * closed tables with two volatile fields, the newest applied id and a per-table id. ReloadAll sets
 * both fields, CheckTableCloseUpdate moves them forward by reloading only the tables that have
 * newer update rows, and GetTableDataUpdates reads them to return the tables changed since a
 * caller's version. ReloadAll has to run first, because the per-table dictionary stays null until
 * it does.
 */
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Oeuvre;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services;
using SynoVex.Welnolia.Refonte.Shared.Factories;
using SynoVex.Utility;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer
{
    /// <summary>
    /// Ensemble des services data de l'app, pour les besoins de l'AppLayer
    /// </summary>
    public partial class DataServices : IDisposable
    {
        /// <summary>
        /// Highest Systeme_TableCloseUpdate id whose changes are in the caches. It is 0 until the
        /// first ReloadAll. Because it is volatile, readers on other threads see the latest write.
        /// </summary>
        private volatile int m_LastTableCloseUpdateId;
        /// <summary>
        /// Maps each closed table to the id of the last update wave applied to it. The dictionary
        /// is only ever replaced, never changed after it is published, so a reader holding an older
        /// reference keeps a consistent snapshot.
        /// </summary>
        private volatile IDictionary<TableClose, int> m_LastTableCloseUpdateIdDict;

        #region constructeur 
        /// <summary>
        /// The order of construction matters: each service receives instances that were created on
        /// earlier lines, so moving a line above one of its arguments passes null instead.
        /// </summary>
        public DataServices()
        {
            // These services take no constructor arguments, so they come first and can feed
            // everything below.
            CollectiviteDataService = new CollectiviteDataService();
            CongresDataService = new CongresDataService();
            ControleActionDataService = new ControleActionDataService();
            DescriptionPhysiqueDataService = new DescriptionPhysiqueDataService();
            DILICOMDataService = new DILICOMDataService();
            GlobalDataService = new GlobalDataService();
            IndexationDataService = new IndexationDataService();
            LivresHebdoDataService = new LivresHebdoDataService();
            PersonneDataService = new PersonneDataService();
            SocieteDataService = new SocieteDataService();
            SystemeDataService = new SystemeDataService();
            WsDataService = new WsDataService();

            AuteurDataService = new AuteurDataService(GlobalDataService, PersonneDataService, CollectiviteDataService, CongresDataService, IndexationDataService);
            CommercialisationDataService = new CommercialisationDataService(GlobalDataService, SocieteDataService);
            MoyenDeLiaisonDataService = new MoyenDeLiaisonDataService(GlobalDataService, SocieteDataService);
            // The factory is read from AuteurDataService rather than built here. Matiere, Oeuvre,
            // Enregistrement and Blob therefore share the same instance that Auteur uses.
            MentionsCalculeesFactory = AuteurDataService.MentionsCalculeesFactory;
            ContactDataService = new ContactDataService(GlobalDataService, MoyenDeLiaisonDataService);
            MatiereDataService = new MatiereDataService(MentionsCalculeesFactory);

            ActeurJuridiqueDataService = new ActeurJuridiqueDataService(GlobalDataService, SocieteDataService, MoyenDeLiaisonDataService, ContactDataService, CommercialisationDataService);
            MarqueDataService = new MarqueDataService(GlobalDataService, SocieteDataService, MoyenDeLiaisonDataService, ContactDataService, CommercialisationDataService);
            SerieDataService = new SerieDataService(GlobalDataService, ContactDataService, CommercialisationDataService, IndexationDataService,
                AuteurDataService, DescriptionPhysiqueDataService);

            OeuvreDataService = new OeuvreDataService(GlobalDataService, AuteurDataService, IndexationDataService, MatiereDataService, MentionsCalculeesFactory);
            // EnregistrementDataService needs Oeuvre, Serie and ControleAction, so it is built
            // after them. Blob, Lot, TitreForme, FluxAuto and Entite all receive it afterwards.
            EnregistrementDataService = new EnregistrementDataService(GlobalDataService, CommercialisationDataService, OeuvreDataService, IndexationDataService, MatiereDataService, DescriptionPhysiqueDataService, MentionsCalculeesFactory, SerieDataService, ControleActionDataService);

            BlobDataService = new BlobDataService(MentionsCalculeesFactory, EnregistrementDataService);
            LotDataService = new LotDataService(MarqueDataService, EnregistrementDataService);
            TitreFormeDataService = new TitreFormeDataService(EnregistrementDataService);

            ImportONIXDataService = new ImportONIXDataService();
            ObvoLioDataService = new ObvoLioDataService();
            // The property is named FluxAutoGestionDataService, but it holds a
            // FluxAutoDataService.
            FluxAutoGestionDataService = new FluxAutoDataService(EnregistrementDataService);
            SuiviProductionDataService = new SuiviProductionDataService();

            // EntiteDataService depends on Enregistrement, which depends on Commercialisation and
            // Contact. Those two therefore receive Entite through properties afterwards and hold
            // no reference to it until the assignments just below run.
            EntiteDataService = new EntiteDataService(EnregistrementDataService);

            //circular dependences. Socking, but it simplifies a lot.
            CommercialisationDataService.EntiteDataService = EntiteDataService;
            ContactDataService.EntiteDataService = EntiteDataService;
            //interdependence
            MatiereDataService.CollectiviteDataService = CollectiviteDataService;
            MatiereDataService.PersonneDataService = PersonneDataService;
        }
        #endregion

        #region IDisposable implementation
        /// <summary>
        /// The body is empty, so disposing releases nothing. The contained services are not
        /// disposed here.
        /// </summary>
        private void ReleaseUnmanagedResources()
        {
        }

        /// <summary>
        /// The disposing flag is not read, so explicit disposal and finalization take the same
        /// path.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            ReleaseUnmanagedResources();
        }

        /// <summary>
        /// Finalization is suppressed after the explicit call so that the finalizer does not run
        /// Dispose(false) a second time.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Runs only when Dispose was never called, and passes false to mark the finalizer path.
        /// </summary>
        ~DataServices()
        {
            Dispose(false);
        }

        //Services propres aux acteurs juridiques
        public ActeurJuridiqueDataService ActeurJuridiqueDataService { get; private set; }
        public AuteurDataService AuteurDataService { get; private set; }
        public    BlobDataService BlobDataService { get; private set; }        
        public CollectiviteDataService CollectiviteDataService { get; private set; }
        public CommercialisationDataService CommercialisationDataService { get; private set; }
        public CongresDataService CongresDataService { get; private set; }      
        public ContactDataService ContactDataService { get; private set; }
        public ControleActionDataService ControleActionDataService { get; private set; }
        public DescriptionPhysiqueDataService DescriptionPhysiqueDataService { get; private set; }
        public DILICOMDataService DILICOMDataService { get; private set; }
        public EntiteDataService EntiteDataService { get; private set; }
        public EnregistrementDataService EnregistrementDataService { get; private set; }
        public GlobalDataService GlobalDataService { get; private set; }
        public IndexationDataService IndexationDataService { get; private set; }
        public LivresHebdoDataService LivresHebdoDataService { get; private set; }
        public LotDataService LotDataService { get; private set; }
        public MarqueDataService MarqueDataService { get; private set; }
        public MatiereDataService MatiereDataService { get; private set; }
        /// <summary>
        /// Same object as AuteurDataService.MentionsCalculeesFactory, set once in the constructor.
        /// </summary>
        public MentionsCalculeesFactory MentionsCalculeesFactory { get; private set; }
        public MoyenDeLiaisonDataService MoyenDeLiaisonDataService { get; private set; }
        public OeuvreDataService OeuvreDataService { get; private set; }
        public PersonneDataService PersonneDataService { get; private set; }
        public SerieDataService SerieDataService { get; private set; }
        public SocieteDataService SocieteDataService { get; private set; }
        public SystemeDataService SystemeDataService { get; private set; }
        public TitreFormeDataService TitreFormeDataService { get; private set; }
        public ImportONIXDataService ImportONIXDataService { get; private set; }
        public WsDataService WsDataService { get; private set; }
        public FluxAutoDataService FluxAutoGestionDataService { get; private set; }
        public SuiviProductionDataService SuiviProductionDataService { get; private set; }
        public ObvoLioDataService ObvoLioDataService { get; private set; }
        #endregion
        #region IDataService Implementation


        /// <summary>
        /// Retourne les données actualisées pour une liste sociétés (acteur juridique, compptiviel TEC, contact ou marque) 
        /// </summary>
        /// <param name="entiteReference"></param>
        /// <param name="rdc"></param>
        /// <returns></returns>
        public SocieteListData GetSocieteListData(EntiteReference entiteReference, RefonteDataContext rdc)
        {
            // The case values identify the entity kinds handled here. Any other type, including
            // series, throws here even though GetSocieteData accepts it.
            switch ((int)entiteReference.IdTypeEntite)
            {
                case Constants.Global.TypeEntite.IdActeurJuridique:
                    return ActeurJuridiqueDataService.GetActeurJuridiqueListData(entiteReference.Id, rdc);
                case Constants.Global.TypeEntite.IdDepartementCommercial:
                    return ActeurJuridiqueDataService.GetDepartementCommercialListData(entiteReference.Id, rdc);
                case Constants.Global.TypeEntite.IdDepartementEditorial:
                    return ActeurJuridiqueDataService.GetDepartementEditorialListData(entiteReference.Id, rdc);
                case Constants.Global.TypeEntite.IdMarque:
                    return MarqueDataService.GetMarqueListData(entiteReference.Id, rdc);
                case Constants.Global.TypeEntite.IdContact:
                    return ContactDataService.GetContactListData(entiteReference.Id, rdc);
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Retourne les données actualisées pour une societe (acteur juridique, compptiviel TEC, contact, marque ou série)
        /// </summary>
        /// <param name="entiteReference"></param>
        /// <returns></returns>   
        public CommonData GetSocieteData(EntiteReference entiteReference, RefonteDataContext rdc)
        {
            // Same dispatch as GetSocieteListData with one more case, series, which goes to
            // SerieDataService. Every branch returns a type usable as CommonData.
            switch ((int)entiteReference.IdTypeEntite)
            {
                case Constants.Global.TypeEntite.IdActeurJuridique:
                    return ActeurJuridiqueDataService.GetActeurJuridiqueData(entiteReference.Id, rdc);
                case Constants.Global.TypeEntite.IdDepartementCommercial:
                    return ActeurJuridiqueDataService.GetDepartementCommercialData(entiteReference.Id, rdc);
                case Constants.Global.TypeEntite.IdDepartementEditorial:
                    return ActeurJuridiqueDataService.GetDepartementEditorialData(entiteReference.Id, rdc);
                case Constants.Global.TypeEntite.IdMarque:
                    return MarqueDataService.GetMarqueData(entiteReference.Id, rdc);
                case Constants.Global.TypeEntite.IdContact:
                    return ContactDataService.GetContactData(entiteReference.Id, rdc);
                case Constants.Global.TypeEntite.IdSerie:
                    return SerieDataService.GetSerieData(entiteReference.Id, rdc);                
                default:
                    // Any kind other than the six listed throws, so callers must check the kind
                    // before calling.
                    throw new NotImplementedException();
            }           
        }
        #endregion
        #region Edition du cache statique des tables

        /// <summary>
        /// Recharge en forcé l'ensemble des données des tableClose
        /// En issue de la méthode on enregistre le plus grand Systeme_TableCloseUpdate.Id en tant que m_LastTableCloseUpdateId
        /// </summary>
        public void ReloadAll(RefonteDataContext rdc)
        {
            // The id is read before any service reloads. An update row written during the reload
            // gets a higher id, so the next CheckTableCloseUpdate still sees it and reloads that
            // table. On an empty table FirstOrDefault yields 0; with rows 5, 9 and 12 it yields
            // 12.
            var dct = rdc.Systeme_TableCloseUpdate;
            var lastTableCloseUpdateId = dct.OrderByDescending(tdu => tdu.Id).Select(tdu => tdu.Id).FirstOrDefault();

            // Each call refreshes that service's own caches from the given context.
            ActeurJuridiqueDataService.ReloadAll(rdc);
            AuteurDataService.ReloadAll(rdc);
            CollectiviteDataService.ReloadAll(rdc);
            CommercialisationDataService.ReloadAll(rdc);
            CongresDataService.ReloadAll(rdc);
            ContactDataService.ReloadAll(rdc);
            ControleActionDataService.ReloadAll(rdc);
            DescriptionPhysiqueDataService.ReloadAll(rdc);
            DILICOMDataService.ReloadAll(rdc);
            EnregistrementDataService.ReloadAll(rdc);
            GlobalDataService.ReloadAll(rdc);
            IndexationDataService.ReloadAll(rdc);
            LivresHebdoDataService.ReloadAll(rdc);
            LotDataService.ReloadAll(rdc);
            MarqueDataService.ReloadAll(rdc);
            MatiereDataService.ReloadAll(rdc);
            MoyenDeLiaisonDataService.ReloadAll(rdc);
            OeuvreDataService.ReloadAll(rdc);
            PersonneDataService.ReloadAll(rdc);
            SerieDataService.ReloadAll(rdc);
            SocieteDataService.ReloadAll(rdc);
            SystemeDataService.ReloadAll(rdc);
            TitreFormeDataService.ReloadAll(rdc);
            ImportONIXDataService.ReloadAll(rdc);
            ObvoLioDataService.ReloadAll(rdc);

            // Every TableClose member gets the same id. For example, after a reload at 12, a
            // caller at version 7 receives all four tables from GetTableDataUpdates.
            m_LastTableCloseUpdateIdDict = EnumUtils.GetValues<TableClose>().ToDictionary(tc => tc, tc => lastTableCloseUpdateId);
            //Mise à jour de la version de données en mémoire.
            m_LastTableCloseUpdateId = lastTableCloseUpdateId;
        }

        /// <summary>
        /// Détecte les mise à jour faites par les serveurs sur les tables closes. Synchronise en temps réel les 
        /// dictionnaires Welnolia lorsqu'il y' a des mise à jour.
        /// </summary>
        /// <param name="rdc"></param>
        public void CheckTableCloseUpdate(RefonteDataContext rdc)
        {
            // The same newest-id query as in ReloadAll, which yields 0 when no update rows exist.
            var lastTableCloseUpdateId = rdc.Systeme_TableCloseUpdate.OrderByDescending(tdu => tdu.Id).Select(tdu => tdu.Id).FirstOrDefault();            
            // Only equality short-circuits. If the newest id is lower, for example 10 against 12,
            // no row exceeds the old id, no table reloads, and the version drops to 10.
            if (lastTableCloseUpdateId == m_LastTableCloseUpdateId) // condition normale, rien ne se passe
                return;

            // The change is built on a copy so that the published dictionary is never mutated
            // while readers use it. This copy throws if ReloadAll has not yet set the field.
            var tableCloseUpdateIdDict = new Dictionary<TableClose, int>(m_LastTableCloseUpdateIdDict);
            // Distinct reloads each table once even when it has several waves. With the old
            // version at 12 and rows 13 Global, 14 Global and 15 Indexations, Global and
            // Indexations each reload once.
            foreach (var tableFullName in rdc.Systeme_TableCloseUpdate.Where(tdu => tdu.Id > m_LastTableCloseUpdateId).Select(tdu => tdu.FullTableName).Distinct())
            {
                TableClose tableClose;
                // Dots become underscores to match the enum names, so "Systeme.Utilisateur" parses
                // as Systeme_Utilisateur. Names with no matching member neither reload anything
                // nor get stamped.
                if (!Enum.TryParse(tableFullName.Replace('.', '_'), out tableClose))
                    // il ne faut pas se laisser polluer la méthode par des données étrangères.
                    continue;

                // Each table changed in this pass is stamped with the newest id overall, not with
                // its own row id. In the example above, both Global and Indexations get 15.
                tableCloseUpdateIdDict[tableClose] = lastTableCloseUpdateId;

                switch (tableClose)
                {
                    case TableClose.Systeme_Utilisateur:
                        // This is the only case that reloads a single table through Reload; the
                        // other cases reload their whole service.
                        SystemeDataService.Reload(tableClose, rdc);
                        break;
                    case TableClose.Indexations:
                        IndexationDataService.ReloadAll(rdc);
                        break;
                    case TableClose.Global:
                        GlobalDataService.ReloadAll(rdc);
                        break;
                    case TableClose.DescriptionPhysique:
                        DescriptionPhysiqueDataService.ReloadAll(rdc);
                        break;
                    default:
                        // A parsed member without a case throws before either field is updated.
                        // Tables already reloaded earlier in the loop then keep the old version
                        // and are reloaded again on the next call.
                        throw new NotSupportedException();
                }
            }
            //Mise à jour de la version de données en mémoire.
            // The dictionary is swapped in before the id, so a GetTableDataUpdates that reads the
            // new id also reads the dictionary that stamps the changed tables with it.
            m_LastTableCloseUpdateIdDict = tableCloseUpdateIdDict;
            m_LastTableCloseUpdateId = lastTableCloseUpdateId;
        }

        /// <summary>Retourne la version de comparaison des données clos en cache à l'instant T. 
        /// Cette valeur est utilisée pour le webservice de calcul de diffs, en temps normal.
        /// La table de référence est Systeme.TableCloseUpdate. Chaque ligne représente une vague de modification d'une table close.
        /// Alors, cette valeur comparaison signifie l''id (identity) la plus grande de Systeme.TableCloseUpdate au moment qui'on a utilisé
        /// CheckTableCloseUpdate() ou ReloadAll()
        /// </summary>
        public int GetTableDataUpdateVersion()
        {
            // Returns 0 before the first ReloadAll.
            return m_LastTableCloseUpdateId; 
        }

        /// <summary>
        /// Retourne l'ensemble des tables closes qui ont été updatées depuis une ancienne version
        /// </summary>
        /// <param name="sinceVersion">si null, retourne l'intégralité des tables closes</param>
        public TableDataUpdate GetTableDataUpdates(int? sinceVersion)
        {
            // Both cached fields are read once into locals, the id first: the writers swap the
            // dictionary in before the id, so the dictionary read below is at least as new as
            // this id, and a table changed up to this version is never left out.
            var lastTableCloseUpdateId = m_LastTableCloseUpdateId;
            // A lifted comparison with null is false, so a null version falls through. A caller
            // already at or past the current version, for example 12 against 12, gets null,
            // meaning nothing changed.
            if (sinceVersion >= lastTableCloseUpdateId)
                return null;

            // Treating null as 0 includes every table stamped above 0, which after ReloadAll on a
            // non-empty update table means all of them.
            if (!sinceVersion.HasValue)
                sinceVersion = 0;

            // The caller passes this Version back as sinceVersion on the next request.
            var result = new TableDataUpdate { Version = lastTableCloseUpdateId };

            var tableCloseUpdateIdDict = m_LastTableCloseUpdateIdDict;

            // Every enum member is a key, because both writers build the dictionary from all
            // TableClose values. For example, with since at 12, Global at 15 and the rest at 12,
            // only GlobalTableData is set and the other parts stay null.
            foreach (TableClose tableClose in EnumUtils.GetValues<TableClose>())
                if (sinceVersion < tableCloseUpdateIdDict[tableClose])
                    switch (tableClose)
                    {
                        case TableClose.Systeme_Utilisateur:
                            // The Systeme part is created only when the user list is included, so
                            // it stays null otherwise.
                            if (result.SystemeTableData == null)
                                result.SystemeTableData = new DataContracts.Systeme.TableData();
                            result.SystemeTableData.UtilisateurList = SystemeDataService.UtilisateurData.List;
                            break;
                        case TableClose.Indexations:
                            result.IndexationTableData = IndexationDataService.GetTableData();
                            break;
                        case TableClose.Global:
                            result.GlobalTableData = GlobalDataService.GetTableData();
                            break;
                        case TableClose.DescriptionPhysique:
                            result.DescriptionPhysiqueTableData = DescriptionPhysiqueDataService.GetTableData();
                            break;
                        default:
                            // The cases here must match those in CheckTableCloseUpdate; a member
                            // handled there but missing here throws.
                            throw new NotSupportedException();
                    }
            return result;
        }
        #endregion

        #region helpers service
        /// <summary>
        /// The two profiles are checked in order, so a gap in SYNOVEX throws before TEC is
        /// examined.
        /// </summary>
        public static void AssertProfilSynoVexAndTecHaveAllHabilitations(RefonteDataContext rdc)
        {
            AssertProfilHasAllHabilitations("SYNOVEX", rdc);
            AssertProfilHasAllHabilitations("TEC", rdc);
        }

        public static void AssertProfilHasAllHabilitations(string idProfil, RefonteDataContext rdc)
        {
            // Selects the habilitations that have no ProfilHabilitation link for this profile. The
            // ids are sorted so that the message lists them in a stable order.
            var missingHabIds = rdc.Systeme_Habilitation.Where(sh => !sh.Systeme_ProfilHabilitation.Any(sph => sph.IdProfil == idProfil))
                .Select(sh => sh.Id).OrderBy(id => id).ToList();
            // An empty list means the profile holds every habilitation. Otherwise the exception
            // message lists the missing ids.
            if (missingHabIds.Count > 0)
                throw new InvalidServerDataException($"{idProfil} is missing the following habilitations: {missingHabIds.IdsToString(id => id)}");
        }

        [Obsolete]
        public static void EnsureHabilitations(DbConnection dbConnection)
        {
            // One command serves both profiles, because each EnsureAllHabilitationsFor call resets
            // its text and parameters. The connection is not opened here.
            using (var cmd = dbConnection.CreateCommand())
            {
                EnsureAllHabilitationsFor(cmd, "SYNOVEX");
                EnsureAllHabilitationsFor(cmd, "TEC");
            }
        }

        [Obsolete]
        private static void EnsureAllHabilitationsFor(DbCommand cmd, string idProfil)
        {
            // For each Habilitation row the profile lacks, the merge inserts a (profile,
            // habilitation) pair. Existing pairs are left alone and nothing is deleted, so running
            // it again adds nothing new. The profile id travels as a parameter instead of being
            // spliced into the SQL text.
            cmd.CommandText = @"merge Systeme.ProfilHabilitation as dst using (select @IdProfil as IdProfil, Id as IdHabilitation from Systeme.Habilitation) as src on src.IdProfil = dst.IdProfil and src.IdHabilitation = dst.IdHabilitation when not matched then insert (IdProfil, IdHabilitation) values (IdProfil, IdHabilitation);";
            // Clearing first stops the second profile's call from adding a duplicate @IdProfil to
            // the reused command.
            cmd.Parameters.Clear();
            var idProfilParameter = cmd.CreateParameter();
            idProfilParameter.ParameterName = "@IdProfil";
            idProfilParameter.Value = idProfil;
            cmd.Parameters.Add(idProfilParameter);
            cmd.ExecuteNonQuery();
        }
        #endregion
    }
}
