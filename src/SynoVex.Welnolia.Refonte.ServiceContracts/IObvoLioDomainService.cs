using System.ServiceModel;

namespace SynoVex.Welnolia.Refonte.ServiceContracts
{
    /// <summary>ObvoLio subdivision of an author, subject or series, towards Welnolia or back.</summary>
    [ServiceContract]
    public interface IObvoLioDomainService
    {
        [OperationContract]
        void SubdivisionAuteur(int idAuteur, bool subdiviserVersWelnolia);

        [OperationContract]
        void SubdivisionMatiere(int idMatiere, bool subdiviserVersWelnolia);

        [OperationContract]
        void SubdivisionSerie(int idSerie, bool subdiviserVersWelnolia);
    }
}
