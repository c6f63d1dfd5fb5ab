/*
 * Abstract content for a grouped edit that sets one state (Etat) on many records. It offers the
 * global state list and the chosen IdEtat, and reports an error until a state other than the
 * enum's default is picked. The dialog base reads this through Error and the indexer before
 * enabling its modify command.
 */
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Utility.Extensions;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    public abstract class ModificationEtatGroupeeViewModel<T> : ModificationGroupeeDialogViewModel<T>.ModificationGroupeeViewModel where T : EntiteReferenceLibelle
    {
        Etat m_IdEtat;
        public Etat IdEtat
        {
            get { return m_IdEtat; }
            set { if (value != m_IdEtat) { m_IdEtat = value; OnPropertiesChanged("IdEtat"); } }
        }

        public ICollection<IdLibelle<Etat>> EtatList => InstanceData.Instance.Global.EtatData.List;

        public override string Error
        {
            get { return IDataErrorInfoExtensions.ConcatenatedColumnErrors(this, "IdEtat"); }
        }

        public override string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "IdEtat":
                        // The enum's default member counts as no choice.
                        if (IdEtat == Etat.@default)
                            return "Un état valide doit être renseigné";
                        break;
                }
                return null;
            }
        }
    }
}
