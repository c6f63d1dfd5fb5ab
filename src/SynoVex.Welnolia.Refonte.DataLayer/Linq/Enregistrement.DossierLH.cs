/*
 * Maps a join row linking an Enregistrement_Fiche to a LivresHebdo_PlanningDossier, with an export
 * flag. Both foreign keys together form the primary key. Each key setter refuses to change the raw
 * id once its related entity has been loaded or assigned, so keys should be changed through the
 * reference properties. Those reference setters detach the row from the old parent's collection,
 * attach it to the new parent's collection, and copy the new parent's key into the matching field,
 * keeping both sides and the key consistent.
 */
#pragma warning disable 1591

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.DossierLH")]
	public class Enregistrement_DossierLH : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// This static argument object, with an empty property name, is reused for every
		/// PropertyChanging notification.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdEnregistrement;
		
		private int _IdPlanningDossier;
		
		private bool _IsExported;

        private EntityRef<Enregistrement_Fiche> _Enregistrement_Fiche;

        private EntityRef<LivresHebdo_PlanningDossier> _LivresHebdo_PlanningDossier;

		public Enregistrement_DossierLH()
		{
            // A default EntityRef has nothing loaded or assigned, so HasLoadedOrAssignedValue
            // stays false until a reference is set or loaded.
            this._Enregistrement_Fiche = default(EntityRef<Enregistrement_Fiche>);
            this._LivresHebdo_PlanningDossier = default(EntityRef<LivresHebdo_PlanningDossier>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEnregistrement", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdEnregistrement
		{
			get
			{
				return this._IdEnregistrement;
			}
			set
			{
				if ((this._IdEnregistrement != value))
				{
					// Once the Fiche reference holds a value, changing only the raw key would
					// contradict it, so the setter throws
					// ForeignKeyReferenceAlreadyHasValueException. After a Fiche has been
					// assigned, setting IdEnregistrement to a new number throws; assign a
					// different Enregistrement_Fiche instead.
					if (this._Enregistrement_Fiche.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdEnregistrement = value;
					this.SendPropertyChanged("IdEnregistrement");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdPlanningDossier", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdPlanningDossier
		{
			get
			{
				return this._IdPlanningDossier;
			}
			set
			{
				if ((this._IdPlanningDossier != value))
				{
					// The same guard protects the planning key whenever the planning reference has
					// been loaded or assigned.
					if (this._LivresHebdo_PlanningDossier.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdPlanningDossier = value;
					this.SendPropertyChanged("IdPlanningDossier");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsExported", DbType="Bit NOT NULL")]
		public bool IsExported
		{
			get
			{
				return this._IsExported;
			}
			set
			{
				if ((this._IsExported != value))
				{
					this.SendPropertyChanging();
					this._IsExported = value;
					this.SendPropertyChanged("IsExported");
				}
			}
		}
		
		/// <summary>
		/// DeleteOnNull=true means that setting this reference to null marks the join row for
		/// deletion when changes are submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_DossierLH_Fiche", Storage="_Enregistrement_Fiche", ThisKey="IdEnregistrement", OtherKey="IdEnregistrement", IsForeignKey=true, DeleteOnNull=true)]
		public Enregistrement_Fiche Enregistrement_Fiche
		{
			get
			{
				return this._Enregistrement_Fiche.Entity;
			}
			set
			{
				Enregistrement_Fiche previousValue = this._Enregistrement_Fiche.Entity;
				// The setter also runs when the value is unchanged if nothing has been assigned
				// yet, so a first assignment, even of null, is recorded.
				if (((previousValue != value) 
							|| (this._Enregistrement_Fiche.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove. If the parent's collection
						// callback sets this property back to null, the setter then sees an equal,
						// already-assigned value and stops at the guard instead of recursing.
						this._Enregistrement_Fiche.Entity = null;
						previousValue.Enregistrement_DossierLH.Remove(this);
					}
					this._Enregistrement_Fiche.Entity = value;
					if ((value != null))
					{
						// The new reference is already stored, so a re-entrant assignment
						// triggered by Add also stops at the guard.
						value.Enregistrement_DossierLH.Add(this);
						// The setter writes the field directly to bypass the throwing guard in
						// IdEnregistrement. For example, assigning a Fiche whose IdEnregistrement
						// is 42 sets _IdEnregistrement to 42.
						this._IdEnregistrement = value.IdEnregistrement;
					}
					else
					{
						// A null reference resets the key to 0.
						this._IdEnregistrement = default(int);
					}
					this.SendPropertyChanged("Enregistrement_Fiche");
				}
			}
		}
		
		/// <summary>
		/// Without DeleteOnNull, setting this reference to null only clears the link and resets
		/// IdPlanningDossier to 0. It does not mark the row for deletion.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_DossierLH_PlanningDossier", Storage="_LivresHebdo_PlanningDossier", ThisKey="IdPlanningDossier", OtherKey="Id", IsForeignKey=true)]
		public LivresHebdo_PlanningDossier LivresHebdo_PlanningDossier
		{
			get
			{
				return this._LivresHebdo_PlanningDossier.Entity;
			}
			set
			{
				LivresHebdo_PlanningDossier previousValue = this._LivresHebdo_PlanningDossier.Entity;
				if (((previousValue != value) 
							|| (this._LivresHebdo_PlanningDossier.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._LivresHebdo_PlanningDossier.Entity = null;
						previousValue.Enregistrement_DossierLH.Remove(this);
					}
					this._LivresHebdo_PlanningDossier.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_DossierLH.Add(this);
						// The key comes from the planning dossier's Id, not from a column sharing
						// this property's name.
						this._IdPlanningDossier = value.Id;
					}
					else
					{
						this._IdPlanningDossier = default(int);
					}
					this.SendPropertyChanged("LivresHebdo_PlanningDossier");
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
	}
}
#pragma warning restore 1591
