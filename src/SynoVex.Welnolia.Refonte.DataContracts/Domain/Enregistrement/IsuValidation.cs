/*
 * Data contract for the validation state of one ISU: the Valide flag, DateEmbargo, and two
 * underscore values, the collection of missing conditions and _DateEmbargoLot. PrepareForUpdate
 * nulls those two underscore values and leaves DateEmbargo and Valide as set.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement
{
    [DataContract]
    public class IsuValidation : DomainBase
    {
        [DataMember]
        public int IdIsu { get; private set; }

        [DataMember]
        public ICollection<ConditionManquante> _ConditionManquanteCollection { get; set; }

        [DataMember]
        public DateTime? _DateEmbargoLot { get; set; }

        [DataMember]
        public DateTime? DateEmbargo { get; set; }

        [DataMember]
        public bool Valide { get; set; }

        #region ServerCreate

        public override void PrepareForUpdate()
        {
            _DateEmbargoLot = null;
            _ConditionManquanteCollection = null;
        }

        public static IsuValidation ServerCreate(int idIsu)
        {
            return new IsuValidation(idIsu);
        }

        private IsuValidation(int idIsu)
        {
            IdIsu = idIsu;
        }
        #endregion

        /// <summary>
        /// Conditions that can appear in _ConditionManquanteCollection. Members take the default
        /// values 0 upward in declaration order, so inserting one anywhere but at the end renumbers
        /// every member after it.
        /// </summary>
        public enum ConditionManquante
        {
            LienVersOeuvreOuProduit,
            LienVersMarque,
            PresenceEAN,
            DateParutionRenseignee,
            IndexationTheme,
            IndexationGenre,
            IndexationPublic,
            IndexationDewey,
            Disponible,
            ControleActionBlocquant,
            ProduitNonSignificatifNeedsContenuSameFamille,
            ValidationOuAnnulationTitres,
            DescriptionPhysique,
            IncompatibilitéŒuvreProduitEtPremièreSérie
        }
    }
}
