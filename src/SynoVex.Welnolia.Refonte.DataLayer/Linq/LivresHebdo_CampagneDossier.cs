/*
 * Maps one row linking a planning dossier to a brand (Societe_Marque). The row is keyed by the
 * pair IdPlanningDossier and IdMarque and carries three yes/no flags and two optional dates for
 * that pairing. Both key columns are also foreign keys, each mirrored by an entity reference whose
 * setter rewrites the id and moves this row between the related objects'
 * LivresHebdo_CampagneDossier collections. Both associations are marked DeleteOnNull, so setting
 * either reference to null on an attached row marks the row for deletion. Every setter skips
 * unchanged values and otherwise raises PropertyChanging before the write and PropertyChanged
 * after it.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
    using System.Collections.Generic;
    using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="LivresHebdo.CampagneDossier")]
	public partial class LivresHebdo_CampagneDossier : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single instance is reused for every PropertyChanging event, since no property name is
		/// passed.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdPlanningDossier;
		
		private int _IdMarque;
		
		private bool _PasDeParution;
		
		private bool _PasDeReponse;
		
		private bool _PasDeIndexation;
		
		private System.Nullable<System.DateTime> _DateMailing;
		
		private System.Nullable<System.DateTime> _DateRelance;
		
		private EntityRef<Societe_Marque> _Societe_Marque;
		
		private EntityRef<LivresHebdo_PlanningDossier> _LivresHebdo_PlanningDossier;
		
		public LivresHebdo_CampagneDossier()
		{
			this._Societe_Marque = default(EntityRef<Societe_Marque>);
			this._LivresHebdo_PlanningDossier = default(EntityRef<LivresHebdo_PlanningDossier>);
			OnCreated();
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
					// Writing the same id is a no-op. A different id throws once
					// LivresHebdo_PlanningDossier is loaded or assigned, so the key can then only
					// change by reassigning that reference.
					if (this._LivresHebdo_PlanningDossier.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdPlanningDossierChanging(value);
					this.SendPropertyChanging();
					this._IdPlanningDossier = value;
					this.SendPropertyChanged("IdPlanningDossier");
					this.OnIdPlanningDossierChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdMarque", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdMarque
		{
			get
			{
				return this._IdMarque;
			}
			set
			{
				if ((this._IdMarque != value))
				{
					// The same rule holds for the brand: after Societe_Marque is loaded or
					// assigned, IdMarque can only change through that property.
					if (this._Societe_Marque.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdMarqueChanging(value);
					this.SendPropertyChanging();
					this._IdMarque = value;
					this.SendPropertyChanged("IdMarque");
					this.OnIdMarqueChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PasDeParution", DbType="Bit NOT NULL")]
		public bool PasDeParution
		{
			get
			{
				return this._PasDeParution;
			}
			set
			{
				// Plain bit columns carry no association, so the flag setters only compare, notify
				// and write; setting true twice raises no events the second time.
				if ((this._PasDeParution != value))
				{
					this.OnPasDeParutionChanging(value);
					this.SendPropertyChanging();
					this._PasDeParution = value;
					this.SendPropertyChanged("PasDeParution");
					this.OnPasDeParutionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PasDeReponse", DbType="Bit NOT NULL")]
		public bool PasDeReponse
		{
			get
			{
				return this._PasDeReponse;
			}
			set
			{
				if ((this._PasDeReponse != value))
				{
					this.OnPasDeReponseChanging(value);
					this.SendPropertyChanging();
					this._PasDeReponse = value;
					this.SendPropertyChanged("PasDeReponse");
					this.OnPasDeReponseChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PasDeIndexation", DbType="Bit NOT NULL")]
		public bool PasDeIndexation
		{
			get
			{
				return this._PasDeIndexation;
			}
			set
			{
				if ((this._PasDeIndexation != value))
				{
					this.OnPasDeIndexationChanging(value);
					this.SendPropertyChanging();
					this._PasDeIndexation = value;
					this.SendPropertyChanged("PasDeIndexation");
					this.OnPasDeIndexationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateMailing", DbType="DateTime")]
		public System.Nullable<System.DateTime> DateMailing
		{
			get
			{
				return this._DateMailing;
			}
			set
			{
				// Comparison of nullable dates is lifted: null against null counts as equal and
				// skips the write, while null against any date counts as a change.
				if ((this._DateMailing != value))
				{
					this.OnDateMailingChanging(value);
					this.SendPropertyChanging();
					this._DateMailing = value;
					this.SendPropertyChanged("DateMailing");
					this.OnDateMailingChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateRelance", DbType="DateTime")]
		public System.Nullable<System.DateTime> DateRelance
		{
			get
			{
				return this._DateRelance;
			}
			set
			{
				if ((this._DateRelance != value))
				{
					this.OnDateRelanceChanging(value);
					this.SendPropertyChanging();
					this._DateRelance = value;
					this.SendPropertyChanged("DateRelance");
					this.OnDateRelanceChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_CampagneDossier_Marque", Storage="_Societe_Marque", ThisKey="IdMarque", OtherKey="Id", IsForeignKey=true, DeleteOnNull=true)]
		public Societe_Marque Societe_Marque
		{
			get
			{
				return this._Societe_Marque.Entity;
			}
			set
			{
				Societe_Marque previousValue = this._Societe_Marque.Entity;
				// Also runs on the first assignment when nothing was loaded, so setting null at
				// that point still marks the reference assigned and sets IdMarque to 0.
				if (((previousValue != value) 
							|| (this._Societe_Marque.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove, so a brand-side handler that
						// nulls this property back finds no change, which stops the two sides from
						// calling each other.
						this._Societe_Marque.Entity = null;
						previousValue.LivresHebdo_CampagneDossier.Remove(this);
					}
					this._Societe_Marque.Entity = value;
					if ((value != null))
					{
						value.LivresHebdo_CampagneDossier.Add(this);
						this._IdMarque = value.Id;
					}
					else
					{
						// With no brand, this part of the key becomes 0; because of DeleteOnNull,
						// nulling the reference on an attached row marks the row for deletion.
						this._IdMarque = default(int);
					}
					this.SendPropertyChanged("Societe_Marque");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_CampagneDossier_PlanningDossier", Storage="_LivresHebdo_PlanningDossier", ThisKey="IdPlanningDossier", OtherKey="Id", IsForeignKey=true, DeleteOnNull=true)]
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
						previousValue.LivresHebdo_CampagneDossier.Remove(this);
					}
					this._LivresHebdo_PlanningDossier.Entity = value;
					if ((value != null))
					{
						value.LivresHebdo_CampagneDossier.Add(this);
						// The key is copied from the new dossier, so a dossier with Id 31 gives
						// IdPlanningDossier 31. This direct write fires no IdPlanningDossier event
						// and skips its partial hooks.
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
		
		partial void OnCreated();
		
		partial void OnIdPlanningDossierChanging(int value);
		
		partial void OnIdPlanningDossierChanged();
		
		partial void OnIdMarqueChanging(int value);
		
		partial void OnIdMarqueChanged();
		
		partial void OnPasDeParutionChanging(bool value);
		
		partial void OnPasDeParutionChanged();
		
		partial void OnPasDeReponseChanging(bool value);
		
		partial void OnPasDeReponseChanged();
		
		partial void OnPasDeIndexationChanging(bool value);
		
		partial void OnPasDeIndexationChanged();
		
		partial void OnDateMailingChanging(System.Nullable<System.DateTime> value);
		
		partial void OnDateMailingChanged();
		
		partial void OnDateRelanceChanging(System.Nullable<System.DateTime> value);
		
		partial void OnDateRelanceChanged();
		
		/// <summary>
		/// Fired before a write, so a listening DataContext can record the row as changing before
		/// the field is altered.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Fired after a write with the property's name; each call builds a new args object.
		/// </summary>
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
