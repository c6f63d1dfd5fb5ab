/*
 * Maps one row of the LivresHebdo.PlanningDossier table for LINQ to SQL: a dated entry with a
 * creation date, an optional closing date and a Du–Au span. It is tied by foreign keys to one
 * LivresHebdo_LivresHebdo and one LivresHebdo_SujetRubrique, and it is the parent of
 * Enregistrement_DossierLH and LivresHebdo_CampagneDossier rows. A column setter does nothing when
 * the value is unchanged; otherwise it runs its Changing hook, raises PropertyChanging, writes the
 * field, raises PropertyChanged and runs its Changed hook. Each foreign-key id is kept in step
 * with its reference property, and the child sets call back through attach and detach methods so
 * that both sides of each link agree.
 */
#pragma warning disable 1591

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="LivresHebdo.PlanningDossier")]
	public partial class LivresHebdo_PlanningDossier : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single shared instance with an empty property name serves every PropertyChanging
		/// event. Listeners learn only that something on this row is about to change, not which
		/// property, and no args object is allocated per write.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdLivresHebdo;
		
		private System.DateTime _DateCreation;
		
		private System.Nullable<System.DateTime> _DateCloture;
		
		private System.DateTime _Du;
		
		private System.DateTime _Au;
		
		private int _IdSujetRubrique;

        private EntitySet<Enregistrement_DossierLH> _Enregistrement_DossierLH;

        private EntitySet<LivresHebdo_CampagneDossier> _LivresHebdo_CampagneDossier;

	    private EntityRef<LivresHebdo_LivresHebdo> _LivresHebdo_LivresHebdo;

        private EntityRef<LivresHebdo_SujetRubrique> _LivresHebdo_SujetRubrique;

		/// <summary>
		/// Partial methods with no implementing body elsewhere in the class make their calls
		/// disappear, so hooks left unimplemented cost nothing at run time.
		/// </summary>
		partial void OnCreated();
		partial void OnIdChanging(int value);
		partial void OnIdChanged();
		partial void OnIdLivresHebdoChanging(int value);
		partial void OnIdLivresHebdoChanged();
		partial void OnDateCreationChanging(System.DateTime value);
		partial void OnDateCreationChanged();
		partial void OnDateClotureChanging(System.Nullable<System.DateTime> value);
		partial void OnDateClotureChanged();
		partial void OnDuChanging(System.DateTime value);
		partial void OnDuChanged();
		partial void OnAuChanging(System.DateTime value);
		partial void OnAuChanged();
		partial void OnIdSujetRubriqueChanging(int value);
		partial void OnIdSujetRubriqueChanged();

        public LivresHebdo_PlanningDossier()
		{
			// EntitySet runs the given attach method when an item is added and the detach method
			// when one is removed. Adding a child to either set therefore also points that child
			// back at this planning row.
			this._Enregistrement_DossierLH = new EntitySet<Enregistrement_DossierLH>(new Action<Enregistrement_DossierLH>(this.attach_Enregistrement_DossierLH), new Action<Enregistrement_DossierLH>(this.detach_Enregistrement_DossierLH));
			this._LivresHebdo_CampagneDossier = new EntitySet<LivresHebdo_CampagneDossier>(new Action<LivresHebdo_CampagneDossier>(this.attach_LivresHebdo_CampagneDossier), new Action<LivresHebdo_CampagneDossier>(this.detach_LivresHebdo_CampagneDossier));
			// A default EntityRef reports HasLoadedOrAssignedValue as false. That is what lets
			// IdLivresHebdo and IdSujetRubrique be set directly on a fresh object.
			this._LivresHebdo_LivresHebdo = default(EntityRef<LivresHebdo_LivresHebdo>);
			this._LivresHebdo_SujetRubrique = default(EntityRef<LivresHebdo_SujetRubrique>);
			// OnCreated runs last, so a hook implementation already sees both child sets created.
			this.OnCreated();
		}
		
		/// <summary>
		/// The identity is generated by the database, and AutoSync.OnInsert reads it back into _Id
		/// after the insert. A new object holds the default 0 until it is submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// Because of this equality guard, assigning the current value raises no events and
				// runs no hooks, so the row is not seen as changed.
				if ((this._Id != value))
				{ 
					this.OnIdChanging(value);
					// PropertyChanging is raised before the field is written so that a change
					// tracker can still read the old value; PropertyChanged follows the write.
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdLivresHebdo", DbType="Int NOT NULL")]
		public int IdLivresHebdo
		{
			get
			{
				return this._IdLivresHebdo;
			}
			set
			{
				if ((this._IdLivresHebdo != value))
				{
					// Once the LivresHebdo_LivresHebdo reference has been loaded or assigned, the
					// id may change only through that reference. A direct write throws
					// ForeignKeyReferenceAlreadyHasValueException rather than letting the id and
					// the reference disagree.
					if (this._LivresHebdo_LivresHebdo.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdLivresHebdoChanging(value);
					this.SendPropertyChanging();
					this._IdLivresHebdo = value;
					this.SendPropertyChanged("IdLivresHebdo");
					this.OnIdLivresHebdoChanged();
				}
			}
		}
		
		/// <summary>
		/// Date columns store no time of day in the database, so a time part set on this property
		/// or on Du and Au is not kept.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateCreation", DbType="Date NOT NULL")]
		public System.DateTime DateCreation
		{
			get
			{
				return this._DateCreation;
			}
			set
			{
				if ((this._DateCreation != value))
				{
					this.OnDateCreationChanging(value);
					this.SendPropertyChanging();
					this._DateCreation = value;
					this.SendPropertyChanged("DateCreation");
					this.OnDateCreationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateCloture", DbType="Date")]
		public System.Nullable<System.DateTime> DateCloture
		{
			get
			{
				return this._DateCloture;
			}
			set
			{
				// Nullable comparison treats two nulls as equal, so clearing an already empty
				// closing date fires nothing.
				if ((this._DateCloture != value))
				{
					this.OnDateClotureChanging(value);
					this.SendPropertyChanging();
					this._DateCloture = value;
					this.SendPropertyChanged("DateCloture");
					this.OnDateClotureChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Du", DbType="Date NOT NULL")]
		public System.DateTime Du
		{
			get
			{
				return this._Du;
			}
			set
			{
				if ((this._Du != value))
				{
					this.OnDuChanging(value);
					this.SendPropertyChanging();
					this._Du = value;
					this.SendPropertyChanged("Du");
					this.OnDuChanged();
				}
			}
		}
		
		/// <summary>
		/// Nothing here checks that Du falls on or before Au; any pair is accepted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Au", DbType="Date NOT NULL")]
		public System.DateTime Au
		{
			get
			{
				return this._Au;
			}
			set
			{
				if ((this._Au != value))
				{
					this.OnAuChanging(value);
					this.SendPropertyChanging();
					this._Au = value;
					this.SendPropertyChanged("Au");
					this.OnAuChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdSujetRubrique", DbType="Int NOT NULL")]
		public int IdSujetRubrique
		{
			get
			{
				return this._IdSujetRubrique;
			}
			set
			{
				if ((this._IdSujetRubrique != value))
				{
					// This is the same rule as IdLivresHebdo, here guarded by the
					// LivresHebdo_SujetRubrique reference.
					if (this._LivresHebdo_SujetRubrique.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdSujetRubriqueChanging(value);
					this.SendPropertyChanging();
					this._IdSujetRubrique = value;
					this.SendPropertyChanged("IdSujetRubrique");
					this.OnIdSujetRubriqueChanged();
				}
			}
		}
		
		/// <summary>
		/// The set holds children whose IdPlanningDossier equals this Id. The mapping declares NO
		/// ACTION on delete, unlike the CASCADE declared on the campaign link below.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_DossierLH_PlanningDossier", Storage="_Enregistrement_DossierLH", ThisKey="Id", OtherKey="IdPlanningDossier", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_DossierLH> Enregistrement_DossierLH
		{
			get
			{
				return this._Enregistrement_DossierLH;
			}
			set
			{
				// Assign replaces the contents of the existing set rather than the set object
				// itself, so the callbacks wired in the constructor keep applying.
				this._Enregistrement_DossierLH.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_CampagneDossier_PlanningDossier", Storage="_LivresHebdo_CampagneDossier", ThisKey="Id", OtherKey="IdPlanningDossier", DeleteRule="CASCADE")]
		public EntitySet<LivresHebdo_CampagneDossier> LivresHebdo_CampagneDossier
		{
			get
			{
				return this._LivresHebdo_CampagneDossier;
			}
			set
			{
				this._LivresHebdo_CampagneDossier.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_PlanningDossier_LivresHebdo", Storage="_LivresHebdo_LivresHebdo", ThisKey="IdLivresHebdo", OtherKey="Id", IsForeignKey=true, DeleteOnNull=true)]
		public LivresHebdo_LivresHebdo LivresHebdo_LivresHebdo
		{
			get
			{
				return this._LivresHebdo_LivresHebdo.Entity;
			}
			set
			{
			    LivresHebdo_LivresHebdo previousValue = this._LivresHebdo_LivresHebdo.Entity;
				// The body runs when a different entity is given, or when the reference has never
				// been loaded or assigned. This means a first assignment of null still marks the
				// reference as assigned and locks IdLivresHebdo.
				if (((previousValue != value) 
							|| (this._LivresHebdo_LivresHebdo.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// Entity is cleared before Remove so that, if Remove calls back into this
					// setter with null, the guard sees null equal to null on an assigned reference
					// and returns.
					if ((previousValue != null))
					{
						this._LivresHebdo_LivresHebdo.Entity = null;
						previousValue.LivresHebdo_PlanningDossier.Remove(this);
					}
					// Entity is stored before Add so that any call back into this setter during
					// Add finds the same entity already assigned and exits.
					this._LivresHebdo_LivresHebdo.Entity = value;
					if ((value != null))
					{
						value.LivresHebdo_PlanningDossier.Add(this);
						// The id field is written directly, bypassing the IdLivresHebdo setter's
						// throw and its events. For example, a parent with Id 12 sets
						// IdLivresHebdo to 12.
						this._IdLivresHebdo = value.Id;
					}
					else
					{
						// Setting null writes 0, and with DeleteOnNull on this association LINQ to
						// SQL deletes this row on submit instead of saving it without a parent.
						this._IdLivresHebdo = default(int);
					}
					// Only the reference's name is announced, so listeners bound to IdLivresHebdo
					// receive no PropertyChanged for the id written above.
					this.SendPropertyChanged("LivresHebdo_LivresHebdo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_PlanningDossier_SujetRubrique", Storage="_LivresHebdo_SujetRubrique", ThisKey="IdSujetRubrique", OtherKey="Id", IsForeignKey=true, DeleteOnNull=true)]
		public LivresHebdo_SujetRubrique LivresHebdo_SujetRubrique
		{
			get
			{
				return this._LivresHebdo_SujetRubrique.Entity;
			}
            set
			{
                LivresHebdo_SujetRubrique previousValue = this._LivresHebdo_SujetRubrique.Entity;
				if (((previousValue != value) 
							|| (this._LivresHebdo_SujetRubrique.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._LivresHebdo_SujetRubrique.Entity = null;
						previousValue.LivresHebdo_PlanningDossier.Remove(this);
					}
					// The parent set's attach_LivresHebdo_PlanningDossier assigns this property
					// again. Because Entity already holds the value, that nested call finds
					// previousValue equal to value on an assigned reference and returns at once.
					this._LivresHebdo_SujetRubrique.Entity = value;
					if ((value != null))
					{
						value.LivresHebdo_PlanningDossier.Add(this);
						// For example, a rubrique with Id 7 sets IdSujetRubrique to 7. A rubrique
						// that has not been inserted yet still has Id 0, so 0 is what gets copied.
						this._IdSujetRubrique = value.Id;
					}
					else
					{
						// A null rubrique writes 0, and DeleteOnNull schedules this planning row
						// for deletion on submit.
						this._IdSujetRubrique = default(int);
					}
					this.SendPropertyChanged("LivresHebdo_SujetRubrique");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// When no handler is subscribed, nothing is raised.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing event, each call allocates new args that carry the property name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// The Enregistrement_DossierLH set calls this on Add. PropertyChanging is raised on this
		/// row first, then the child is pointed at it, so the child's link matches the set.
		/// </summary>
		private void attach_Enregistrement_DossierLH(Enregistrement_DossierLH entity)
		{
			this.SendPropertyChanging();
			entity.LivresHebdo_PlanningDossier = this;
		}

		/// <summary>
		/// On Remove, only the child's reference to this row is cleared; the child itself is not
		/// deleted here.
		/// </summary>
		private void detach_Enregistrement_DossierLH(Enregistrement_DossierLH entity)
		{
			this.SendPropertyChanging();
			entity.LivresHebdo_PlanningDossier = null;
		}

        /// <summary>
        /// The campaign set calls this on Add, with the same order as for the
        /// Enregistrement_DossierLH set.
        /// </summary>
        private void attach_LivresHebdo_CampagneDossier(LivresHebdo_CampagneDossier entity)
        {
            this.SendPropertyChanging();
            entity.LivresHebdo_PlanningDossier = this;
        }

        private void detach_LivresHebdo_CampagneDossier(LivresHebdo_CampagneDossier entity)
        {
            this.SendPropertyChanging();
            entity.LivresHebdo_PlanningDossier = null;
        }
    }
}
#pragma warning restore 1591
