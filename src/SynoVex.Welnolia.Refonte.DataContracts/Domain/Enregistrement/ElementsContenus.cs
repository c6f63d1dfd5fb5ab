/*
 * Holds a list of contained elements. Each ElementContenu has an optional stored id, a type, a
 * description, an optional ISU id and several underscore-prefixed extra values, and equality uses
 * only the first four. PrepareForUpdate walks the list and sets each element's _TitrailleIsu and
 * _EAN to null. In code, ElementsContenus is built only through ServerCreate, which starts the
 * list empty, and ElementContenu gets its ids only through its own ServerCreate.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement
{
    [DataContract]
    public class ElementsContenus
    {
        [DataMember]
        public IList<ElementContenu> ElementList { get; private set; }

        /// <summary>
        /// Needs ElementList to be non-null; the constructor sets it, but DataContractSerializer
        /// skips constructors, so a stream lacking the member leaves it null.
        /// </summary>
        public void PrepareForUpdate()
        {
            foreach (var elementContenu in ElementList)
            {
                elementContenu._TitrailleIsu = null;
                elementContenu._EAN = null;
            }
        }

        //.............................................................................
        // Server
        public static ElementsContenus ServerCreate()
        {
            return new ElementsContenus();
        }

        private ElementsContenus()
        {
            ElementList = new List<ElementContenu>();
        }

        //=============================================================================
        [DataContract]
        public class ElementContenu
        {
            public ElementContenu()
            {
            }

            [DataMember]
            public int? IdElementContenu { get; private set; }
            [DataMember]
            public Constants.Enregistrement.TypeElement TypeElement { get; set; }
            [DataMember]
            public string Description { get; set; }
            [DataMember]
            public int? IdIsuContenu { get; private set; }
            [DataMember]
            public bool _OnlyIsu { get; set; }
            [DataMember]
            public byte _IdIndicateurAvancement { get; set; }
            [DataMember]
            public string _TitrailleIsu { get; set; }
            [DataMember]
            public string _EAN { get; set; }
            [DataMember]
            public string _NoCalipse { get; set; }
            [DataMember]
            public bool _ContenuCoffret { get; set; }

            /// <summary>
            /// Two elements are equal when id, description, type and ISU id all match, with two
            /// nulls counting as a match; the underscore fields are ignored, so two copies of
            /// element 5 that differ only in _EAN are equal.
            /// </summary>
            public override bool Equals(object obj)
            {
                var elementContenu = obj as ElementContenu;
                return elementContenu != null
                       && IdElementContenu == elementContenu.IdElementContenu
                       && Description == elementContenu.Description
                       && TypeElement == elementContenu.TypeElement
                       && IdIsuContenu == elementContenu.IdIsuContenu;
            }

            /// <summary>
            /// Hashes the same four members Equals compares, so equal elements hash alike; a
            /// nullable id without a value and a null description each contribute 0.
            /// </summary>
            public override int GetHashCode()
            {
                return IdElementContenu.GetHashCode() ^ TypeElement.GetHashCode()
                    ^ IdIsuContenu.GetHashCode() ^ (Description == null ? 0 : Description.GetHashCode());
            }

            //.............................................................................
            // Server
            public static ElementContenu ServerCreate(int idElementContenu, int? idIsuContenu = null)
            {
                return new ElementContenu(idElementContenu, idIsuContenu);
            }

            private ElementContenu(int idElementContenu, int? idIsuContenu)
            {
                IdElementContenu = idElementContenu;
                IdIsuContenu = idIsuContenu;
            }
        }
    }
}
