using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.Constants;
using Global = SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.Models.Enregistrement;
using SynoVex.Welnolia.Refonte.Shared;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{

    /// <summary>
    /// Vue Model de la partie GESTION d'une fiche en CREATION ou en EDITION
    /// </summary>
    public class EnregistrementGestionEditViewModel : ObservingViewModel<EnregistrementGestionModel>
    {
        public IList<IdLibelle<Global.Etat>> EtatEnregistrementList { get; private set; }



        #region Constructeur

        public EnregistrementGestionEditViewModel(EnregistrementGestionModel enregistrementGestionModel)
            : base(enregistrementGestionModel)
        {
            
            // le 1 est geré en dur ( correspond au valeur de réf du spref ENREGISTREMENT.U55_ID
            //on filtre la liste des etats de l'enregistrement pour remplacer le libelle du 1 par "En cours de rédaction"

            InstanceData instanceData = InstanceData.Instance;
            // Built once here. The EnCoursREdaction entry gets a new instance with its own label,
            // and every other entry is the same shared instance, in the same order.
            EtatEnregistrementList = instanceData.Global.EtatData.List.Select(il => il.Id == Global.Etat.Propose ? new  IdLibelle<Global.Etat>(il.Id, "En cours de rédaction") : il ) .ToList() ;

        }

        #endregion
    }
}
