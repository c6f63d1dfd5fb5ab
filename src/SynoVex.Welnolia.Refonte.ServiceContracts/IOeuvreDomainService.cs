using System.Collections.Generic;
using System.ServiceModel;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Oeuvre;
using SynoVex.Welnolia.Refonte.DataContracts.Oeuvre;

namespace SynoVex.Welnolia.Refonte.ServiceContracts
{
    /// <summary>Editing works (œuvres): signalétique, management, indexation, constellations, merge, obsolete works.</summary>
    [ServiceContract]
    public interface IOeuvreDomainService
    {
        [OperationContract]
        OeuvreSignaletique GetOeuvreSignaletique(int idOeuvre);

        [OperationContract]
        void UpdateOeuvreSignaletique(OeuvreSignaletique signaletique);

        [OperationContract]
        EntiteGestion GetOeuvreGestion(int idOeuvre);

        [OperationContract]
        void UpdateOeuvreGestion(EntiteGestion gestion);

        [OperationContract]
        IndexationData GetIndexationData(int idOeuvre);

        [OperationContract]
        void UpdateIndexationData(IndexationData indexationData);

        [OperationContract]
        OeuvreConstellationType GetOeuvreConstellationType(int idOeuvre);

        /// <summary>Saves the constellation; returns the works it leaves obsolete (null when none), which take the obsolete state; the client's second call with forceSuppressionObsolete deletes them.</summary>
        [OperationContract]
        int[] UpdateOeuvreConstellationType(OeuvreConstellationType constellation, bool forceSuppressionObsolete = false);

        [OperationContract]
        OeuvreConstellationOct GetOeuvreConstellationOct(int idOeuvre);

        /// <summary>Saves the constellation and returns the id of the work shown afterwards.</summary>
        [OperationContract]
        int UpdateOeuvreConstellationOct(OeuvreConstellationOct constellation);

        [OperationContract]
        OeuvreConstellationOpp GetOeuvreConstellationOpp(int idOeuvre);

        [OperationContract]
        void UpdateOeuvreConstellationOpp(OeuvreConstellationOpp constellation);

        [OperationContract]
        OeuvreConstellationRegroupe GetOeuvreConstellationRegroupe(int idOeuvre);

        [OperationContract]
        void UpdateOeuvreConstellationRegroupe(OeuvreConstellationRegroupe constellation);

        [OperationContract]
        OeuvreMerge GetOeuvreMerge(int idOeuvre1, int idOeuvre2);

        [OperationContract]
        void UpdateOeuvreMerge(OeuvreMerge merge);

        [OperationContract]
        void ModificationGroupee(ModificationGroupee modificationGroupee);

        /// <summary>The given works that have identical works (OIAP) linked.</summary>
        [OperationContract]
        List<int> ReportHavingOeuvresIdentiques(List<int> idsOeuvre);

        [OperationContract]
        void DeleteOeuvresObsoletes(List<int> idsOeuvre, bool deleteOeuvresIdentiques);
    }
}
