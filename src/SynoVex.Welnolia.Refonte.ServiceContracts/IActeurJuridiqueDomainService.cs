/*
 * Declares the WCF contract for legal entities and their commercial and editorial departments. It
 * covers creation; reading and updating the signalétique, management and relationship parts;
 * deletion and its impact reports; and brand buy-out. Each deletion and the buy-out has a matching
 * impact operation and returns a bool. The two documented ones return false on a wrong password.
 */
using System.ServiceModel;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ActeurJuridique;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.ActeurJuridique;

namespace SynoVex.Welnolia.Refonte.ServiceContracts
{
    /// <summary>Legal entities and their commercial and editorial departments: record card parts, creation, deletion, brand buy-out.</summary>
    [ServiceContract]
    public interface IActeurJuridiqueDomainService
    {
        [OperationContract]
        int CreateExNihilo(ActeurJuridiqueExNihilo acteurJuridiqueExNihilo);

        [OperationContract]
        ActeurJuridiqueSignaletique GetActeurJuridiqueSignaletique(int idActeurJuridique);

        /// <summary>
        /// Update operations return void, so a failure can reach the client only as a WCF fault.
        /// </summary>
        [OperationContract]
        void UpdateActeurJuridiqueSignaletique(ActeurJuridiqueSignaletique acteurJuridiqueSignaletique);

        [OperationContract]
        EntiteGestion GetActeurJuridiqueGestion(int idActeurJuridique);

        [OperationContract]
        void UpdateActeurJuridiqueGestion(EntiteGestion entiteGestion);

        [OperationContract]
        ActeurJuridiqueLienRelationnel GetActeurJuridiqueLienRelationnel(int idActeurJuridique);

        [OperationContract]
        void UpdateActeurJuridiqueLienRelationnel(ActeurJuridiqueLienRelationnel acteurJuridiqueLienRelationnel);

        /// <summary>
        /// Returns the impact as plain text; the brand buy-out impact is the only impact with a
        /// structured result type.
        /// </summary>
        [OperationContract]
        string GetActeurJuridiqueDeletionImpact(int idActeurJuridique);

        /// <summary>False when the password is wrong; nothing is deleted then.</summary>
        [OperationContract]
        bool DeleteActeurJuridique(int idActeurJuridique, string password);

        /// <summary>
        /// Takes both the legal entity and the brand, so the impact is computed for one brand at a
        /// time.
        /// </summary>
        [OperationContract]
        RachatMarqueImpact GetActeurJuridiqueRachatMarqueImpact(int idActeurJuridique, int idMarque);

        /// <summary>False when the password is wrong; nothing is changed then.</summary>
        [OperationContract]
        bool ApplyActeurJuridiqueRachatMarque(ActeurJuridiqueRachatMarque acteurJuridiqueRachatMarque);

        /// <summary>
        /// The department is created from the legal entity id and a version value, and no id is
        /// returned.
        /// </summary>
        [OperationContract]
        void CreateDepartementCommercial(int idActeurJuridique, int version);

        [OperationContract]
        DepartementCommercialSignaletique GetDepartementCommercialSignaletique(int idDepartementCommercial);

        [OperationContract]
        void UpdateDepartementCommercialSignaletique(DepartementCommercialSignaletique departementCommercialSignaletique);

        [OperationContract]
        string GetDepartementCommercialDeletionImpact(int idDepartementCommercial);

        /// <summary>
        /// Like DeleteActeurJuridique, it takes a password and returns a bool;
        /// DeleteDepartementEditorial below has the same shape.
        /// </summary>
        [OperationContract]
        bool DeleteDepartementCommercial(int idDepartementCommercial, string password);

        [OperationContract]
        DepartementEditorialSignaletique GetDepartementEditorialSignaletique(int idDepartementEditorial);

        [OperationContract]
        void UpdateDepartementEditorialSignaletique(DepartementEditorialSignaletique departementEditorialSignaletique);

        [OperationContract]
        string GetDepartementEditorialDeletionImpact(int idDepartementEditorial);

        [OperationContract]
        bool DeleteDepartementEditorial(int idDepartementEditorial, string password);
    }
}
