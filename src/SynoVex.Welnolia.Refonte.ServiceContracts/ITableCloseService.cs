using System.Collections.Generic;
using System.ServiceModel;
using SynoVex.Welnolia.Refonte.DataContracts.TableClose;

namespace SynoVex.Welnolia.Refonte.ServiceContracts
{
    /// <summary>Closed tables: theme links to Dewey, genres, publics and genre links to publics; Get takes a page (from, count -1 = all) and a type id.</summary>
    [ServiceContract]
    public interface ITableCloseService
    {
        [OperationContract]
        ICollection<ThemeLiaisonDeweyData> GetThemeLiaisonDeweyInfos(int from, int count, byte idType);

        [OperationContract]
        void UpdateThemeLiaisonDewey(ThemeLiaisonDeweyData data);

        [OperationContract]
        ICollection<ThemeLiaisonGenreData> GetThemeLiaisonGenreInfos(int from, int count, byte idType);

        [OperationContract]
        void UpdateThemeLiaisonGenre(ThemeLiaisonGenreData data);

        [OperationContract]
        ICollection<ThemeLiaisonPublicData> GetThemeLiaisonPublicInfos(int from, int count, byte idType);

        [OperationContract]
        void UpdateThemeLiaisonPublic(ThemeLiaisonPublicData data);

        [OperationContract]
        ICollection<GenreLiaisonPublicData> GetGenreLiaisonPublicInfos(int from, int count, byte idType);

        [OperationContract]
        void UpdateGenreLiaisonPublic(GenreLiaisonPublicData data);
    }
}
