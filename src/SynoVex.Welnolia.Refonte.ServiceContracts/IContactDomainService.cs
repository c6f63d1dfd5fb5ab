/*
 * Defines the WCF contract for contacts: identity, links between contacts, links to the entities a
 * contact stands for, merge and deletion. Each block pairs a Get by contact id with an Update
 * taking the same type. Merge is the exception: it is read for two contacts and saved whole.
 */
using System.ServiceModel;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Contact;

namespace SynoVex.Welnolia.Refonte.ServiceContracts
{
    /// <summary>Contacts: identity, links to other contacts and to what they are contact for, merge, deletion.</summary>
    [ServiceContract]
    public interface IContactDomainService
    {
        [OperationContract]
        ContactSignaletique GetContactSignaletique(int idContact);

        [OperationContract]
        void UpdateContactSignaletique(ContactSignaletique contactSignaletique);

        [OperationContract]
        ContactLienContactCollection GetContactLienContactCollection(int idContact);

        [OperationContract]
        void UpdateContactLienContactCollection(ContactLienContactCollection contactLienContactCollection);

        /// <summary>
        /// Returns ContactLienAndContactableCollection, the same type its update takes, despite the
        /// shorter method name.
        /// </summary>
        [OperationContract]
        ContactLienAndContactableCollection GetContactLienContactableCollection(int idContact);

        [OperationContract]
        void UpdateContactLienContactableCollection(ContactLienAndContactableCollection contactLienAndContactableCollection);

        [OperationContract]
        ContactMerge GetContactMerge(int idContactFrom, int idContactTo);

        [OperationContract]
        void UpdateContactMerge(ContactMerge contactMerge);

        /// <summary>
        /// Returns the impact as a plain string, whereas authors get an AuteurDeleteData.
        /// </summary>
        [OperationContract]
        string GetContactDeletionImpact(int idContact);

        /// <summary>False when the password is wrong; nothing is deleted then.</summary>
        [OperationContract]
        bool DeleteContact(int idContact, string password);
    }
}
