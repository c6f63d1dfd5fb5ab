/*
 * Wraps an ElementContenu for editing. TypeElement and Description write straight into it and call
 * OnPropertyChanged only when the value differs, while the IDataErrorInfo members report whether
 * Description is acceptable. Backup captures both editable values as a tuple, and Restore puts
 * them back through the same setters, so a restore goes through the same checks and notifications.
 */
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using static SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement.ElementsContenus;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;
using System;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.Models.Enregistrement
{
    public class ElementContenuModel : ObservableObject, IDataErrorInfo
    {
        #region Public properties

        public TypeElement TypeElement
        {
            get
            {
                return ElementContenu.TypeElement;
            }
            set
            {
                if (value != ElementContenu.TypeElement)                 
                {
                    // The Enregistrement type is fixed both ways: switching an Enregistrement
                    // element to any other type, or any element to Enregistrement, throws before
                    // anything is written.
                    if (ElementContenu.TypeElement == TypeElement.Enregistrement || value == TypeElement.Enregistrement)
                    {
                        throw new InvalidOperationException("Cannot change to or from TypeElement.Enregistrement");
                    }
                    ElementContenu.TypeElement = value;
                    OnPropertyChanged("TypeElement");
                }
            }
        }

        public int? IdIsuContenu { get { return ElementContenu.IdIsuContenu; } }

        public string Description
        {
            get
            {
                return ElementContenu.Description;
            }
            set
            {
                if (value != ElementContenu.Description)
                {
                    ElementContenu.Description = value;
                    OnPropertyChanged("Description");
                }
            }
        }

        public string Error
        {
            get
            {
                // Only the Description column is checked, since the indexer never reports an error
                // for TypeElement.
                return this.ConcatenatedColumnErrors("Description");
            }
        }

        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "TypeElement":
                        return null;

                    case "Description":
                        // An Enregistrement element needs no description; for any other type,
                        // null, empty or whitespace-only text such as "  " yields the error
                        // message.
                        if (TypeElement == TypeElement.Enregistrement)
                        {
                            return null;
                        }
                        if (!String.IsNullOrWhiteSpace(Description))
                        {
                            return null;
                        }
                        return "Description ne peut pas être vide";
                    default:
                        // Any column name other than TypeElement and Description throws, so
                        // bindings must validate only these two.
                        throw new NotImplementedException();
                }
            }
        }
        #endregion

        public ElementContenu ElementContenu { get; private set; }

        public object Backup()
        {
            return Tuple.Create(TypeElement, Description);
        }

        /// <summary>
        /// The argument must be a Tuple&lt;TypeElement, string&gt; from Backup, or the cast fails.
        /// Restoring a backup whose type would change the element to or from Enregistrement throws
        /// in the TypeElement setter before Description is touched.
        /// </summary>
        public void Restore(object backup)
        {
            var tuple = (Tuple<TypeElement, string>)backup;
            TypeElement = tuple.Item1;
            Description = tuple.Item2;
        }

        #region Construction/Initialization
        public ElementContenuModel(ElementContenu elementContenu)
        {
            if (elementContenu == null)
            {
                throw new ArgumentNullException("elementContenu");
            }
            ElementContenu = elementContenu;
        }
        #endregion
    }
}
