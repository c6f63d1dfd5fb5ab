/*
 * Defines the WCF contract for reading and saving the identity block of five kinds of cover
 * element: argument texts, tables of contents, cover images, and the digital copies of arguments
 * and of tables. Each kind has a Get by id and an Update that takes the same type back, so a
 * client loads the block, edits it and sends it whole.
 */
using System.ServiceModel;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Blob;

namespace SynoVex.Welnolia.Refonte.ServiceContracts
{
    /// <summary>Cover elements (blobs): the identity part of each kind's record card.</summary>
    [ServiceContract]
    public interface IBlobDomainService
    {
        [OperationContract]
        ArgumentaireSignalétique GetArgumentaireSignalétique(int idArgumentaire);

        [OperationContract]
        void UpdateArgumentaireSignalétique(ArgumentaireSignalétique signalétique);

        [OperationContract]
        TableDesMatièresSignalétique GetTableDesMatièresSignalétique(int idTableDesMatières);

        [OperationContract]
        void UpdateTableDesMatièresSignalétique(TableDesMatièresSignalétique signalétique);

        /// <summary>
        /// Cover and digital-copy blocks are keyed by an image id, while argument and table blocks
        /// take their own id.
        /// </summary>
        [OperationContract]
        CouvertureSignalétique GetCouvertureSignalétique(int idImage);

        [OperationContract]
        void UpdateCouvertureSignalétique(CouvertureSignalétique signalétique);

        [OperationContract]
        CopieNumériqueArgumentaireSignalétique GetCopieNumériqueArgumentaireSignalétique(int idImage);

        [OperationContract]
        void UpdateCopieNumériqueArgumentaireSignalétique(CopieNumériqueArgumentaireSignalétique signalétique);

        [OperationContract]
        CopieNumériqueTableDesMatièresSignalétique GetCopieNumériqueTableDesMatièresSignalétique(int idImage);

        [OperationContract]
        void UpdateCopieNumériqueTableDesMatièresSignalétique(CopieNumériqueTableDesMatièresSignalétique signalétique);
    }
}
