/*
 * Edits one number-and-unit entry (a NombreUnite) in a ranked list owned by a UnitesViewModel. The
 * unit label switches between singular and plural with the number: only exactly 1 is singular, so
 * 0 and 2 both take the plural. Changing the number across that boundary rebuilds the unit choices
 * and announces the selected unit again. Validation requires a number of at least 1 and a unit id
 * present in the shared unit table. BeginEdit keeps a NombreUnite built from Content, and
 * CancelEdit writes its number and unit back through the setters.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts;
using static SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement.DescriptionPhysiqueData;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility.Extensions;

namespace SynoVex.Welnolia.Refonte.ViewModels.ProfilDescriptionPhysique
{
    #region UniteViewModel

    public class UniteViewModel : RankedListItemViewModel<UnitesViewModel, NombreUnite>, IDataErrorInfo, IEditableObject
    {
        /// <summary>
        /// Null until BeginEdit runs; CancelEdit dereferences it, so calling CancelEdit first
        /// throws a NullReferenceException.
        /// </summary>
        private NombreUnite m_BackupModel;

        public UniteViewModel(UnitesViewModel parentViewModel, NombreUnite content) : base(parentViewModel, content)
        {
        }

        #region Private methods
        private static bool NeedsSingular(int nombre)
        {
            return nombre == 1;
        }

        private bool NeedsSingular()
        {
            return NeedsSingular(Nombre);
        }
        #endregion

        #region Properties
        public int Nombre
        {
            get
            {
                return Content.Nombre;
            }

            set
            {
                if (value != Content.Nombre)
                {
                    bool wasSingular = NeedsSingular();
                    Content.Nombre = value;
                    OnPropertyChanged("Nombre");
                    // Going from 1 to 2 flips singular to plural, so the list and the unit are
                    // refreshed; going from 2 to 3 stays plural, skips this block and only
                    // announces Libelle.
                    if (wasSingular != NeedsSingular())
                    {
                        // Changement de singulier/pluriel; mettre à jour la liste d'unités et redéclarer l'unité elle-même 
                        OnPropertyChanged("UniteList");
                        // If IdUnite is already 0, both assignments below do nothing and raise
                        // nothing; otherwise the unit's three notifications fire twice.
                        byte tempIdUnite = IdUnite;
                        IdUnite = 0;  // il faut fausser la valeur de la propriété pour que la liste se rafraîchisse sur le nouveau singulierPluriel
                        IdUnite = tempIdUnite;
                    }
                    // varier également le libellé, qui contient l'unité en entier i.e. Libelle ou LibellePluriel en fonction de Nombre
                    OnPropertyChanged("Libelle");
                }
            }
        }

        public byte IdUnite
        {
            get
            {
                return Content.Unite;
            }

            set
            {
                if (value != Content.Unite)
                {
                    Content.Unite = value;
                    OnPropertyChanged("IdUnite");
                    OnPropertyChanged("UniteLibelle");
                    OnPropertyChanged("Libelle");
                }
            }
        }


        public string UniteLibelle
        {
            get
            {
                // An id missing from the table yields an empty label, and the table is not indexed
                // with it.
                return InstanceData.Instance.DescriptionPhysique.Unite.ContainsId(IdUnite) ? InstanceData.Instance.DescriptionPhysique.Unite[IdUnite].GetLibelle(NeedsSingular()) : string.Empty;
            }
        }

        public string Libelle
        {
            get
            {
                // For Nombre 3 this is 3, a space and the unit's plural label; for Nombre 1 it
                // uses the singular label.
                return InstanceData.Instance.DescriptionPhysique.Unite.ContainsId(IdUnite) ? string.Format("{0} {1}", Nombre, InstanceData.Instance.DescriptionPhysique.Unite[IdUnite].GetLibelle(NeedsSingular())) : string.Empty;
            }
        }

        public IList<IdLibelle<byte>> UniteList
        {
            get
            {
                NeedsSingular();
                // A new list is built on each read, with each entry's label chosen as singular or
                // plural from the current Nombre.
                return
                    InstanceData.Instance.DescriptionPhysique.Unite.List.Select(
                        item => IdLibelle.New(item.Id, NeedsSingular() ? item.Libelle : item.LibellePluriel))
                        .ToList();
            }
        }
        #endregion

        #region IDataErrorInfo members
        public string Error
        {
            get
            {
                return this.ConcatenatedColumnErrors("Nombre",
                                                     "IdUnite");
            }
        }

        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "Nombre":
                        // Zero and negative counts both fail; for example, 0 gives "Le nombre doit
                        // être au moins 1".
                        return (Nombre <= 0) ? "Le nombre doit être au moins 1" : string.Empty;

                    case "IdUnite":
                        return InstanceData.Instance.DescriptionPhysique.Unite.ContainsId(IdUnite) ? string.Empty : "Une unité est obligatoire";

                    default:
                        return string.Empty;
                }
            }
        }
        #endregion

        #region IEditableObject members
        public void BeginEdit()
        {
            m_BackupModel = new NombreUnite(Content);
        }

        public void CancelEdit()
        {
            // The number is restored first, so any singular/plural switch is handled against the
            // current unit before the unit itself is restored.
            Nombre = m_BackupModel.Nombre;
            IdUnite = m_BackupModel.Unite;
        }

        public void EndEdit()
        {
        }
        #endregion
    }
    #endregion
}
