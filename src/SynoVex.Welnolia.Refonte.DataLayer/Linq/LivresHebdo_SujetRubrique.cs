/*
 * Maps a row of LivresHebdo.SujetRubrique: a labelled entry that belongs to one
 * LivresHebdo_TypeRubrique through the byte IdTypeRubrique and owns sets of
 * LivresHebdo_PlanningDossier and LivresHebdo_RequeteSujetRubrique rows. Its type reference setter
 * mirrors itself into the type's LivresHebdo_SujetRubrique set. Its two child sets call attach and
 * detach methods that assign each child's LivresHebdo_SujetRubrique reference, and the child's
 * setter then adds or removes it here. Column setters follow the usual order: guard, hook,
 * PropertyChanging, write, PropertyChanged, hook.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="LivresHebdo.SujetRubrique")]
	public partial class LivresHebdo_SujetRubrique : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private byte _IdTypeRubrique;
		
		private string _Libelle;

        private EntitySet<LivresHebdo_PlanningDossier> _LivresHebdo_PlanningDossier;

        private EntitySet<LivresHebdo_RequeteSujetRubrique> _LivresHebdo_RequeteSujetRubrique;

        private EntityRef<LivresHebdo_TypeRubrique> _LivresHebdo_TypeRubrique;

		partial void OnCreated();
		partial void OnIdChanging(int value);
		partial void OnIdChanged();
		partial void OnIdTypeRubriqueChanging(byte value);
		partial void OnIdTypeRubriqueChanged();
		partial void OnLibelleChanging(string value);
		partial void OnLibelleChanged();

        public LivresHebdo_SujetRubrique()
		{
            // Method groups convert to the Action callbacks. With them, Add on either set points
            // the child at this rubrique, and Remove clears the child's reference.
            this._LivresHebdo_PlanningDossier = new EntitySet<LivresHebdo_PlanningDossier>(this.attach_LivresHebdo_PlanningDossier, this.detach_LivresHebdo_PlanningDossier);
			this._LivresHebdo_RequeteSujetRubrique = new EntitySet<LivresHebdo_RequeteSujetRubrique>(this.attach_LivresHebdo_RequeteSujetRubrique, this.detach_LivresHebdo_RequeteSujetRubrique);
			this._LivresHebdo_TypeRubrique = default(EntityRef<LivresHebdo_TypeRubrique>);
			OnCreated();
		}
		
		/// <summary>
		/// Children linked before the first insert copy this Id at link time, while it is still 0
		/// on a new rubrique.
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
				if ((this._Id != value))
				{
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		/// <summary>
		/// This byte matches the byte Id of LivresHebdo_TypeRubrique, so valid ids range from 0 to
		/// 255.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeRubrique", DbType="TinyInt NOT NULL")]
		public byte IdTypeRubrique
		{
			get
			{
				return this._IdTypeRubrique;
			}
			set
			{
				if ((this._IdTypeRubrique != value))
				{
					// Once the type reference is loaded or assigned, the id changes only through
					// that reference. A direct write throws.
					if (this._LivresHebdo_TypeRubrique.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdTypeRubriqueChanging(value);
					this.SendPropertyChanging();
					this._IdTypeRubrique = value;
					this.SendPropertyChanged("IdTypeRubrique");
					this.OnIdTypeRubriqueChanged();
				}
			}
		}
		
		/// <summary>
		/// The column is NVarChar(128) and not nullable. This setter does not check the length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Libelle", DbType="NVarChar(128) NOT NULL", CanBeNull=false)]
		public string Libelle
		{
			get
			{
				return this._Libelle;
			}
			set
			{
				// String != compares content, so assigning an equal string fires nothing.
				if ((this._Libelle != value))
				{
					this.OnLibelleChanging(value);
					this.SendPropertyChanging();
					this._Libelle = value;
					this.SendPropertyChanged("Libelle");
					this.OnLibelleChanged();
				}
			}
		}
		
		/// <summary>
		/// The set holds planning rows whose IdSujetRubrique equals this Id. It is declared with a
		/// CASCADE delete rule, as is the query set below.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_PlanningDossier_SujetRubrique", Storage="_LivresHebdo_PlanningDossier", ThisKey="Id", OtherKey="IdSujetRubrique", DeleteRule="CASCADE")]
		public EntitySet<LivresHebdo_PlanningDossier> LivresHebdo_PlanningDossier
		{
			get
			{
				return this._LivresHebdo_PlanningDossier;
			}
			set
			{
				// Assign refills the existing set, so the attach and detach callbacks still run
				// for its items.
				this._LivresHebdo_PlanningDossier.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_RequeteSujetRubrique_SujetRubrique", Storage="_LivresHebdo_RequeteSujetRubrique", ThisKey="Id", OtherKey="IdSujetRubrique", DeleteRule="CASCADE")]
		public EntitySet<LivresHebdo_RequeteSujetRubrique> LivresHebdo_RequeteSujetRubrique
		{
			get
			{
				return this._LivresHebdo_RequeteSujetRubrique;
			}
			set
			{
				this._LivresHebdo_RequeteSujetRubrique.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SujetRubrique_TypeRubrique", Storage="_LivresHebdo_TypeRubrique", ThisKey="IdTypeRubrique", OtherKey="Id", IsForeignKey=true, DeleteOnNull=true)]
		public LivresHebdo_TypeRubrique LivresHebdo_TypeRubrique
		{
			get
			{
				return this._LivresHebdo_TypeRubrique.Entity;
			}
			set
			{
                LivresHebdo_TypeRubrique previousValue = this._LivresHebdo_TypeRubrique.Entity;
				// A first assignment runs even when the value is null, which marks the reference
				// as assigned and locks IdTypeRubrique.
				if (((previousValue != value) 
							|| (this._LivresHebdo_TypeRubrique.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Entity is cleared before Remove, so the type's
						// detach_LivresHebdo_SujetRubrique, which assigns null back here, stops at
						// the guard.
						this._LivresHebdo_TypeRubrique.Entity = null;
						previousValue.LivresHebdo_SujetRubrique.Remove(this);
					}
					// Entity is stored before Add, so if the type's
					// attach_LivresHebdo_SujetRubrique assigns this property again, it finds the
					// same entity and returns.
					this._LivresHebdo_TypeRubrique.Entity = value;
					if ((value != null))
					{
						value.LivresHebdo_SujetRubrique.Add(this);
						// For example, a type with Id 3 sets IdTypeRubrique to 3, written directly
						// without the id setter's check or events.
						this._IdTypeRubrique = value.Id;
					}
					else
					{
						// Null writes 0 through default(byte), and DeleteOnNull deletes this
						// rubrique on submit.
						this._IdTypeRubrique = default(byte);
					}
					this.SendPropertyChanged("LivresHebdo_TypeRubrique");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// This runs on Add to the planning set. The child's setter removes the child from any
		/// previous rubrique's set and copies this Id into its IdSujetRubrique.
		/// </summary>
		private void attach_LivresHebdo_PlanningDossier(LivresHebdo_PlanningDossier entity)
		{
			this.SendPropertyChanging();
			entity.LivresHebdo_SujetRubrique = this;
		}
		
		/// <summary>
		/// On Remove, the child's reference becomes null. That sets its IdSujetRubrique to 0 and,
		/// through DeleteOnNull, schedules the planning row for deletion on submit.
		/// </summary>
		private void detach_LivresHebdo_PlanningDossier(LivresHebdo_PlanningDossier entity)
		{
			this.SendPropertyChanging();
			entity.LivresHebdo_SujetRubrique = null;
		}
		
		/// <summary>
		/// This runs on Add to the query set. The child's setter moves the child here and copies
		/// this Id into its IdSujetRubrique.
		/// </summary>
		private void attach_LivresHebdo_RequeteSujetRubrique(LivresHebdo_RequeteSujetRubrique entity)
		{
			this.SendPropertyChanging();
			entity.LivresHebdo_SujetRubrique = this;
		}
		
		/// <summary>
		/// On Remove, the query row's IdSujetRubrique becomes 0, and DeleteOnNull schedules that
		/// row for deletion on submit.
		/// </summary>
		private void detach_LivresHebdo_RequeteSujetRubrique(LivresHebdo_RequeteSujetRubrique entity)
		{
			this.SendPropertyChanging();
			entity.LivresHebdo_SujetRubrique = null;
		}
	}
}
#pragma warning restore 1591
