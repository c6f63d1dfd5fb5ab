/*
 * Describes links from one author to other authors. AuteurLien carries one link: an optional
 * stored Id, the linked author, a link type, a source and an authority form, and CopyTo copies it
 * field by field into another instance. AuteurLiens holds an author id and the list of its links,
 * which ServerCreate starts empty.
 */
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Matiere;
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Oeuvre;
using OeuvreConstantes = SynoVex.Welnolia.Refonte.Constants.Oeuvre.Oeuvre;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Auteur
{
    [DataContract]
    public class AuteurLien
    {
        [DataMember]
        public int? Id { get; set; }

        [DataMember]
        public int IdAuteurLie { get; set; }

        [DataMember]
        public byte IdTypeLiaison { get; set; }

        [DataMember]
        public byte IdSource { get; set; }

        [DataMember]
        public FormeBaseData FormeAutorite { get; set; }

        /////////////////////////////////////////////////////////////////////////////////
        // New and Destroy

        public AuteurLien()
        {
                // A new link also has IdAuteurLie 0 and no FormeAutorite.
                Id = null;
                IdTypeLiaison = 1;
                IdSource = 1;
        }

        /// <summary>
        /// FormeAutorite is not set here and stays null until assigned.
        /// </summary>
        public AuteurLien(int idLien, int idAuteurLie, byte idTypeLiaison, byte idSource)
        {
            Id = idLien;
            IdAuteurLie = idAuteurLie;
            IdTypeLiaison = idTypeLiaison;
            IdSource = idSource;           
        }

        /////////////////////////////////////////////////////////////////////////////
        // Methods
        public void CopyTo(AuteurLien dst)
        {
            // dst must not be null; every field, Id included, is overwritten, so dst also takes
            // this link's identity.
            dst.Id = Id;
            dst.IdAuteurLie = IdAuteurLie;
            dst.IdTypeLiaison = IdTypeLiaison;
            dst.IdSource = IdSource;
            // Assigns the same FormeAutorite value; if FormeBaseData is a class, both links then
            // share one object.
            dst.FormeAutorite = FormeAutorite;
        }
    }

    [DataContract]
    public class AuteurLiens : DomainBase
    {
        [DataMember]
        public int IdAuteur { get; private set; }

        [DataMember]
        public List<AuteurLien> Liens { get; private set; }

        /////////////////////////////////////////////////////////////////////////////
        // New and Destroy

        //.............................................................................
        // Server
        public static AuteurLiens ServerCreate(int idAuteur)
        {
            return new AuteurLiens(idAuteur);
        }

        private AuteurLiens(int idAuteur)
        {
            IdAuteur = idAuteur;
            // Liens has a private setter, so callers change the list's contents rather than
            // replacing it.
            Liens = new List<AuteurLien>();
        }
    }
}
