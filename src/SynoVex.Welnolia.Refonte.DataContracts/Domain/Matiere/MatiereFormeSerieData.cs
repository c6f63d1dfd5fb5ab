using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.Constants.Global;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Matiere
{
    [DataContract]
    public class MatiereFormeSerieData : FormeBaseData
    {
        [DataMember]
        public string Titre { get; set; }

        [DataMember]
        public string Qualificatif { get; set; }

        /// <summary>
        /// Every form of this kind passes 7 as the base form type. The parameterless constructor
        /// defaults the source to Welnolia and leaves the id null, so the form is treated as
        /// not yet stored.
        /// </summary>
        public MatiereFormeSerieData()
            : base(null, 7, Source.Welnolia.GetId())
        {
            // Empty strings rather than null, so the title and qualifier can be used without null
            // checks. This only holds for objects built through a constructor.
            this.Titre = "";
            this.Qualificatif = "";
        }

        public MatiereFormeSerieData(int? id, byte source)
            : base(id, 7, source)
        {
            this.Titre = "";
            this.Qualificatif = "";
        }

        /// <summary>
        /// Copy constructor: the base part is copied by the base constructor, then the two text
        /// fields. Strings are immutable, so the copy shares nothing that can change.
        /// </summary>
        public MatiereFormeSerieData(MatiereFormeSerieData data)
            : base(data)
        {
            Titre = data.Titre;
            Qualificatif = data.Qualificatif;
        }
    }
}
