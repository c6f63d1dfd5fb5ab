using System.Collections.Generic;
using System.ServiceModel;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Serie;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Serie;
using SynoVex.Welnolia.Refonte.DataContracts.Serie;

namespace SynoVex.Welnolia.Refonte.ServiceContracts
{
    /// <summary>Editing series: signalétique, titles, brands, authors, links, models, indexation, management, deletion.</summary>
    [ServiceContract]
    public interface ISerieDomainService
    {
        /// <summary>Creates (null id) or updates a series from its parts; returns its list row.</summary>
        [OperationContract]
        SerieListData CreateOrUpdateNewSerie(int? idSerie, SerieSignaletique signaletique, SerieTitres titres, SerieMarqueLiaisonsData marques, SerieLiens liens);

        [OperationContract]
        SerieSignaletique GetSerieSignaletique(int idSerie);

        [OperationContract]
        void UpdateSerieSignaletique(SerieSignaletique signaletique);

        [OperationContract]
        SerieTitres GetSerieTitres(int idSerie);

        [OperationContract]
        void UpdateSerieTitres(int idSerie, SerieTitres titres);

        /// <summary>Brand links of each series, in the order of the ids.</summary>
        [OperationContract]
        IList<SerieMarqueLiaisonsData> GetSerieMarques(int[] idsSerie);

        [OperationContract]
        void UpdateSerieMarques(int idSerie, SerieMarqueLiaisonsData marques);

        /// <summary>Checks the proposed series of a record's brands.</summary>
        [OperationContract]
        void CheckPropositionsSeries(ICollection<int> idsSerie);

        /// <summary>Authors of each series, in the order of the ids.</summary>
        [OperationContract]
        IList<SerieAuteurs> GetSerieAuteurs(int[] idsSerie);

        [OperationContract]
        void UpdateSerieAuteurs(int idSerie, SerieAuteurs auteurs);

        /// <summary>Links of a series; forSerieLiee asks for the level counts of a series being linked.</summary>
        [OperationContract]
        SerieLiens GetSerieLiens(int idSerie, bool forSerieLiee = false);

        [OperationContract]
        void UpdateSerieLiens(SerieLiens liens);

        [OperationContract]
        ModelesData GetSerieModeles(int idSerie);

        [OperationContract]
        void UpdateSerieModeles(ModelesData modeles);

        [OperationContract]
        IndexationData GetIndexationData(int idSerie);

        [OperationContract]
        void UpdateIndexationData(int idSerie, IndexationData indexationData);

        [OperationContract]
        EntiteGestion GetSerieGestion(int idSerie);

        [OperationContract]
        void UpdateSerieGestion(EntiteGestion gestion);

        [OperationContract]
        LiaisonObvoLio GetSerieObvoLio(int idSerie);

        [OperationContract]
        void ModificationGroupee(ModificationGroupee modificationGroupee);

        /// <summary>Text describing what deleting the series would affect.</summary>
        [OperationContract]
        string GetSerieDeletionImpact(int idSerie);

        /// <summary>Deletes the series once the user's password is checked; false on failure.</summary>
        [OperationContract]
        bool DeleteSerie(int idSerie, string password);
    }
}
