/*
 * Wraps unit-count models in editable, validating view models and keeps them in ranked lists.
 * UnitePackViewModel exposes each NombreUnitePack field as a property that writes straight into
 * the model and raises change notifications for it and for any label derived from it. Labels come
 * from the reference tables in InstanceData.Instance.DescriptionPhysique. UnitesPackViewModel and
 * UnitesViewModel fill their lists through Reload, add or edit items through a modal dialog, and
 * report an error while the list is empty. Editing follows IEditableObject: BeginEdit must run
 * before CancelEdit, which restores that snapshot.
 */
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts;
using static SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement.DescriptionPhysiqueData;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
using SynoVex.Utility.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace SynoVex.Welnolia.Refonte.ViewModels.ProfilDescriptionPhysique
{
    public class UnitePackViewModel : RankedListItemViewModel<UnitesPackViewModel, NombreUnitePack>, IDataErrorInfo, IEditableObject
    {
        /// <summary>
        /// Snapshot taken by BeginEdit and read by CancelEdit; it stays null until the first
        /// BeginEdit, so CancelEdit depends on that call order.
        /// </summary>
        private NombreUnitePack m_BackupModel = null ;
        private FormatFichierViewModel m_FormatFichierVM ;
	    public FormatFichierViewModel FormatFichierVM
	    {
		    get 
		    { 
			    return this.m_FormatFichierVM;
		    }
	    }
        private ConditionRequiseViewModel m_ConditionRequiseVM ;
	    public ConditionRequiseViewModel ConditionRequiseVM
	    {
		    get 
		    { 
			    return this.m_ConditionRequiseVM;
		    }
	    }

        public UnitePackViewModel(UnitesPackViewModel parentViewModel, NombreUnitePack content)
            : base(parentViewModel, content) 
        {
            // The child view models start from the model's values; the IdFormatFichier setter
            // keeps the file-format child in step afterwards.
            this.m_FormatFichierVM = new FormatFichierViewModel(content.IdFormatFichier);
            this.m_ConditionRequiseVM = new ConditionRequiseViewModel(content.ConditionsRequises);
        }

        #region Edition par liste déroulante.
        /// <summary>
        /// Rebuilt on every read, using singular labels when Nombre is exactly 1 and plural labels
        /// otherwise; the explicit Func cast gives both lambdas of the conditional a common type.
        /// </summary>
        public IList<IdLibelle<byte>> UniteList { get { return InstanceData.Instance.DescriptionPhysique.Unite.List.Select(NeedsSingular() ? (Func<IdCodeLibelleSingulierPluriel<byte>, IdLibelle<byte>>)(item => IdLibelle.New(item.Id, item.Libelle)) : item => IdLibelle.New(item.Id, item.LibellePluriel)).ToList(); } }
        public IList<IdLibelle<short>> FormatFichierList { get { return InstanceData.Instance.DescriptionPhysique.FormatFichier.List; } }
        public IList<IdLibelle<short>> LiseuseList { get { return InstanceData.Instance.DescriptionPhysique.Liseuse.List; } }
        public IList<IdLibelle<byte>> ProtectionList { get { return InstanceData.Instance.DescriptionPhysique.Protection.List; } }
        /// <summary>
        /// Only exactly 1 is singular, so 0 and negative counts use plural labels.
        /// </summary>
        private static bool NeedsSingular(int nombre)
        {
			return nombre == 1;
        }
		private bool NeedsSingular()
		{
			return NeedsSingular(Nombre);
		}
        #endregion

        #region Propriétés

        public int Nombre
        {
            get { return Content.Nombre; }

            // When the singular/plural choice flips, as when going from 1 to 2, UniteList is
            // re-announced. IdUnite is then set to 0 and back so bindings see two real changes and
            // reselect the unit in the refreshed list. If the unit is already 0, both assignments
            // are no-ops. Going from 2 to 3 skips this step.
            set { if (value != Content.Nombre) { bool needsSingular = NeedsSingular(); Content.Nombre = value; OnPropertyChanged("Nombre"); if (needsSingular != NeedsSingular()) { OnPropertyChanged("UniteList"); byte idUnite = IdUnite; IdUnite = 0; IdUnite = idUnite; } OnPropertyChanged("Libelle"); } }
        }
        public byte IdUnite
        {
            get { return Content.Unite; }

            // UniteLibelle and Libelle are derived from the unit, so they are re-announced with
            // it.
            set { if (value != Content.Unite) { Content.Unite = value; OnPropertyChanged("IdUnite"); OnPropertyChanged("UniteLibelle"); OnPropertyChanged("Libelle"); } }
        }
        /// <summary>
        /// Unknown unit ids give an empty string instead of a failed table lookup.
        /// </summary>
        public string UniteLibelle { get { return InstanceData.Instance.DescriptionPhysique.Unite.ContainsId(IdUnite) ? InstanceData.Instance.DescriptionPhysique.Unite[IdUnite].GetLibelle(NeedsSingular()) : String.Empty; } }
        /// <summary>
        /// Formats the count, a space, then the unit label in the number chosen by NeedsSingular,
        /// so a count of 3 gives "3 " followed by the plural label; empty when the unit is unknown.
        /// </summary>
        public string Libelle { get { return InstanceData.Instance.DescriptionPhysique.Unite.ContainsId(IdUnite) ? string.Format("{0} {1}", Nombre, InstanceData.Instance.DescriptionPhysique.Unite[IdUnite].GetLibelle(NeedsSingular())) : String.Empty; } }

        public string EAN
        {
            get { return Content.EAN; }
            set { if (value != Content.EAN) { Content.EAN = value; OnPropertyChanged("EAN"); } }
        }
        public string AdresseUrl
        {
            get { return Content.AdresseUrl; }
            set { if (value != Content.AdresseUrl) { Content.AdresseUrl = value; OnPropertyChanged("AdresseUrl"); } }
        }
        public short IdFormatFichier
        {
            get { return Content.IdFormatFichier; }
            // The child view model is assigned outside the change check, so it receives the value
            // even when the model already held it.
            set { if (value != Content.IdFormatFichier) { Content.IdFormatFichier = value; OnPropertyChanged("IdFormatFichier"); OnPropertyChanged("FormatFichierLibelle"); } this.m_FormatFichierVM.IdFormatFichier = value ; }
        }
        public decimal PoidsMo
        {
            // Backed by the model's decimal form of the size rather than another field.
            get { return Content.PoidsMoDecimal; }
            set { if (value != Content.PoidsMoDecimal) { Content.PoidsMoDecimal = value; OnPropertyChanged("PoidsMo"); } }
        }
        public short IdLiseuse
        {
            get { return Content.IdLiseuse; }
            set { if (value != Content.IdLiseuse) { Content.IdLiseuse = value; OnPropertyChanged("IdLiseuse"); OnPropertyChanged("LiseuseLibelle"); } }
        }
        public byte? IdProtection
        {
            get { return Content.IdProtection; }
            set { if (value != Content.IdProtection) { Content.IdProtection = value; OnPropertyChanged("IdProtection"); OnPropertyChanged("ProtectionLibelle"); } }
        }
        public string Description
        {
            get { return Content.Description; }
            set { if (value != Content.Description) { Content.Description = value; OnPropertyChanged("Description"); } }
        }
        public bool NonVenduSeul
        {
            get { return Content.NonVenduSeul; }
            set { if (value != Content.NonVenduSeul) { Content.NonVenduSeul = value; OnPropertyChanged("NonVenduSeul"); } }
        }

        public string FormatFichierLibelle { get { return InstanceData.Instance.DescriptionPhysique.FormatFichier.GetLibelle(IdFormatFichier); } }
        public string LiseuseLibelle { get { return InstanceData.Instance.DescriptionPhysique.Liseuse.GetLibelle(IdLiseuse); } }
        /// <summary>
        /// A null protection shows a fixed text instead of a table lookup.
        /// </summary>
        public string ProtectionLibelle { get { return IdProtection == null ? "protection non renseignée" : InstanceData.Instance.DescriptionPhysique.Protection.GetLibelle(IdProtection.Value); } }
        #endregion

        #region IDataErrorInfo Members
        /// <summary>
        /// Combines the messages of the two validated columns; every other column is always valid.
        /// </summary>
        public string Error { get { return this.ConcatenatedColumnErrors("Nombre", "IdUnite"); } }
        public string this[string columnName]
        {
            get
            {
                // A count must be at least 1, and the unit id must exist in the unit table.
                if (columnName == "Nombre" && Nombre <= 0) { return "Le nombre doit être au moins 1"; }
                else if (columnName == "IdUnite" && !InstanceData.Instance.DescriptionPhysique.Unite.ContainsId(IdUnite)) { return "Une unité est obligatoire"; }
                return string.Empty;
            }
        }
        #endregion

        #region IEditableObject Members

        public void BeginEdit()
        {
            // Copy-constructs the current model so later setter calls cannot alter the snapshot
            // through the same instance.
            this.m_BackupModel = new NombreUnitePack( this.Content ) ;
        }
        public void CancelEdit()
        {
            // Restoring goes through the property setters so each changed field raises its
            // notifications; the count is restored before the unit so the unit labels match it.
            this.Nombre = this.m_BackupModel.Nombre;
            this.IdUnite = this.m_BackupModel.Unite;
            this.EAN = this.m_BackupModel.EAN;
            this.AdresseUrl = this.m_BackupModel.AdresseUrl;
            this.IdFormatFichier = this.m_BackupModel.IdFormatFichier;
            this.PoidsMo = this.m_BackupModel.PoidsMoDecimal;
            this.IdLiseuse = this.m_BackupModel.IdLiseuse;
            this.IdProtection = this.m_BackupModel.IdProtection;
            this.Description = this.m_BackupModel.Description;
            this.NonVenduSeul = this.m_BackupModel.NonVenduSeul;

            // The required conditions have no notifying setter, so they are assigned directly and
            // the child view model is reloaded by hand to show them.
            this.Content.ConditionsRequises = this.m_BackupModel.ConditionsRequises;
            this.ConditionRequiseVM.Reload(this.Content.ConditionsRequises);
        }
        /// <summary>
        /// Accepting edits needs no work: changes are already in the model, and the snapshot is
        /// replaced at the next BeginEdit.
        /// </summary>
        public void EndEdit()
        {
        }

        #endregion
    }

    public class UnitesPackViewModel : RankedListViewModel<UnitePackViewModel>, IDataErrorInfo
    {
		public UnitesPackViewModel() { }
		/// <summary>
		/// Each element must actually be a NombreUnitePack, because Reload casts it and an invalid
		/// cast throws.
		/// </summary>
		public UnitesPackViewModel(IEnumerable<NombreUnite> model) { Reload(model); }

		protected override bool CanEdit(UnitePackViewModel item) { return true; }

		public override bool CanAdd { get { return true; } }
		protected override void Add()
		{
			UnitePackViewModel addedItem = new UnitePackViewModel(this, new NombreUnitePack());
			// A null dialog result counts as a refusal, so the new item is dropped unless the
			// dialog returns true.
			if (EditDialogViewModel.ExecuteDialog("Unite", addedItem, "Ajout d'un nombre d'unités").GetValueOrDefault())
				Add(addedItem);
		}
		/// <summary>
		/// The item is edited in place; the list only signals a change when the dialog returns
		/// true.
		/// </summary>
		protected override void Edit(UnitePackViewModel item) { if (EditDialogViewModel.ExecuteDialog("Unite", item, "Edition d'un nombre d'unités").GetValueOrDefault()) SignalChanged(); }

        public void Reload(IEnumerable<NombreUnite> model)
        {
            // Clearing first stops repeated reloads from piling up duplicate items.
            this.List.Clear();
            foreach (NombreUnite content in model)
            {
                this.List.Add(new UnitePackViewModel(this, (NombreUnitePack)content));
            }
        }

		#region IDataErrorInfo Members

		/// <summary>
		/// Delegates to the indexer so the empty-list rule is defined once.
		/// </summary>
		public string Error { get { return this["List"]; } }

		public string this[string columnName]
		{
            get
            {
                // Only the "List" column is checked; an empty list is the sole error.
                if (columnName == "List" && this.List.Count == 0) { return "Au moins un nombre d'unité est requis"; }
                return string.Empty;
            }
		}

		#endregion
	}

    /// <summary>
    /// Same list behaviour as UnitesPackViewModel, but items are UniteViewModel built straight from
    /// NombreUnite with no cast.
    /// </summary>
    public class UnitesViewModel : RankedListViewModel<UniteViewModel>, IDataErrorInfo
    {
        public UnitesViewModel() { }
        public UnitesViewModel( IEnumerable<NombreUnite> model ) { this.Reload( model ) ; }

        protected override bool CanEdit( UniteViewModel item ) { return true ; }

        public override bool CanAdd { get { return true ; } }
        protected override void Add()
        {
            // As in the pack list, the new item is kept only when the dialog returns true.
            var addedItem = new UniteViewModel( this , new NombreUnite() ) ;
            if ( EditDialogViewModel.ExecuteDialog( "Unite" , addedItem , "Ajout d'un nombre d'unités" ).GetValueOrDefault() ) this.Add( addedItem ) ;
        }
        protected override void Edit( UniteViewModel item ) { if ( EditDialogViewModel.ExecuteDialog( "Unite" , item , "Edition d'un nombre d'unités" ).GetValueOrDefault() ) SignalChanged() ; }

        public void Reload( IEnumerable<NombreUnite> model )
		{
			this.List.Clear() ;
            // Each model element is wrapped as is, so any NombreUnite subtype is accepted.
            foreach ( var content in model ) { this.List.Add( new UniteViewModel( this , content ) ) ; }
		}

        #region IDataErrorInfo Members

        public string Error { get { return this["List"] ; } }

        public string this[string columnName]
        {
            get
            {
                // Mirrors the pack list's rule: at least one count is required.
                if ( columnName == "List" && this.List.Count == 0 ) { return "Au moins un nombre d'unité est requis" ; }
                return string.Empty ;
            }
        }

        #endregion
    }
}
