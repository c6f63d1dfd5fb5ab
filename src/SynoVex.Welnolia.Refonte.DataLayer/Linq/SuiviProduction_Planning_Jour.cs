/*
 * Maps one row of the SuiviProduction.Planning_Jour table for LINQ to SQL and reports each change
 * through the two property-change events. Scalar setters do nothing when the value is unchanged;
 * otherwise they raise PropertyChanging before storing and PropertyChanged after. Each nullable
 * key has a matching parent reference: once that reference is loaded or assigned, the key can no
 * longer be set directly. Reference setters keep both sides in step by moving this row between the
 * parents' SuiviProduction_Planning_Jour collections and copying the parent's Id into the key.
 * Child Planning_Utilisateur rows are linked back through the attach and detach callbacks wired in
 * the constructor.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="SuiviProduction.Planning_Jour")]
	public class SuiviProduction_Planning_Jour : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// SendPropertyChanging passes this one shared instance, whose property name is empty, so
		/// PropertyChanging listeners learn that something changed but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private System.DateTime _DateJour;
		
		private System.Nullable<int> _IdReposHebdo;
		
		private System.Nullable<int> _IdJourFerie;
		
		private System.DateTime _DateCreation;
		
		private System.Nullable<System.DateTime> _DateModification;
		
		private System.Nullable<int> _IdUtilisateurModification;
		
		/// <summary>
		/// Holds the parent row once it is loaded or assigned; its HasLoadedOrAssignedValue flag
		/// decides whether the IdJourFerie setter may still be used.
		/// </summary>
		private EntityRef<SuiviProduction_Parametre_Jour_Ferie> _SuiviProduction_Parametre_Jour_Ferie;
		
		private EntityRef<SuiviProduction_Parametre_Jour_Repos_Hebdo> _SuiviProduction_Parametre_Jour_Repos_Hebdo;
		
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;
		
		private EntitySet<SuiviProduction_Planning_Utilisateur> _SuiviProduction_Planning_Utilisateur;
		/// <summary>
		/// The EntityRef fields start empty, so the key setters are open until a reference is
		/// loaded or assigned. The EntitySet gets attach and detach callbacks so that adding or
		/// removing a child also updates that child's back-reference.
		/// </summary>
		public SuiviProduction_Planning_Jour()
		{
			this._SuiviProduction_Parametre_Jour_Ferie = default(EntityRef<SuiviProduction_Parametre_Jour_Ferie>);
			this._SuiviProduction_Parametre_Jour_Repos_Hebdo = default(EntityRef<SuiviProduction_Parametre_Jour_Repos_Hebdo>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._SuiviProduction_Planning_Utilisateur = new EntitySet<SuiviProduction_Planning_Utilisateur>(new Action<SuiviProduction_Planning_Utilisateur>(this.attach_SuiviProduction_Planning_Utilisateur), new Action<SuiviProduction_Planning_Utilisateur>(this.detach_SuiviProduction_Planning_Utilisateur));
		}
		
		/// <summary>
		/// The database generates the identity value, and AutoSync.OnInsert reads it back into _Id
		/// after the row is inserted.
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
				// Comparing first means assigning the same value raises no events and is not
				// reported as a change.
				if ((this._Id != value))
				{
					// Raised before the field changes so that a listener can still read the old
					// state.
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		/// <summary>
		/// The SQL Date type stores no time of day, so any time part of the DateTime is lost when
		/// the row is saved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateJour", DbType="Date NOT NULL")]
		public System.DateTime DateJour
		{
			get
			{
				return this._DateJour;
			}
			set
			{
				if ((this._DateJour != value))
				{
					this.SendPropertyChanging();
					this._DateJour = value;
					this.SendPropertyChanged("DateJour");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdReposHebdo", DbType="Int")]
		public System.Nullable<int> IdReposHebdo
		{
			get
			{
				return this._IdReposHebdo;
			}
			set
			{
				if ((this._IdReposHebdo != value))
				{
					// When the reference is loaded or assigned, the key must be changed through
					// the SuiviProduction_Parametre_Jour_Repos_Hebdo property. A direct write
					// would leave the key pointing to one row while the reference holds another.
					if (this._SuiviProduction_Parametre_Jour_Repos_Hebdo.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdReposHebdo = value;
					this.SendPropertyChanged("IdReposHebdo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdJourFerie", DbType="Int")]
		public System.Nullable<int> IdJourFerie
		{
			get
			{
				return this._IdJourFerie;
			}
			set
			{
				if ((this._IdJourFerie != value))
				{
					if (this._SuiviProduction_Parametre_Jour_Ferie.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdJourFerie = value;
					this.SendPropertyChanged("IdJourFerie");
				}
			}
		}
		
		/// <summary>
		/// Must be set before insert: default(DateTime) is 0001-01-01, which is below the SQL
		/// Server datetime range that starts in 1753.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateCreation", DbType="DateTime NOT NULL")]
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
					this.SendPropertyChanging();
					this._DateCreation = value;
					this.SendPropertyChanged("DateCreation");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateModification", DbType="DateTime")]
		public System.Nullable<System.DateTime> DateModification
		{
			get
			{
				return this._DateModification;
			}
			set
			{
				if ((this._DateModification != value))
				{
					this.SendPropertyChanging();
					this._DateModification = value;
					this.SendPropertyChanged("DateModification");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateurModification", DbType="Int")]
		public System.Nullable<int> IdUtilisateurModification
		{
			get
			{
				return this._IdUtilisateurModification;
			}
			set
			{
				if ((this._IdUtilisateurModification != value))
				{
					// Same guard as the other keys: once Systeme_Utilisateur is loaded or
					// assigned, change the user through that property instead.
					if (this._Systeme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdUtilisateurModification = value;
					this.SendPropertyChanged("IdUtilisateurModification");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SP_Planning_Jour_IdJourFerie", Storage="_SuiviProduction_Parametre_Jour_Ferie", ThisKey="IdJourFerie", OtherKey="Id", IsForeignKey=true)]
		public SuiviProduction_Parametre_Jour_Ferie SuiviProduction_Parametre_Jour_Ferie
		{
			get
			{
				return this._SuiviProduction_Parametre_Jour_Ferie.Entity;
			}
			set
			{
				SuiviProduction_Parametre_Jour_Ferie previousValue = this._SuiviProduction_Parametre_Jour_Ferie.Entity;
				// The second test lets the first assignment run even when the value is equal. For
				// example, on a new row, setting null compares null to null but still enters the
				// block. This marks the reference as assigned and clears _IdJourFerie.
				if (((previousValue != value) 
							|| (this._SuiviProduction_Parametre_Jour_Ferie.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The own side is cleared before this row is removed from the old parent's
						// collection. If that removal calls back into this setter with null,
						// previousValue is already null and the reference counts as assigned, so
						// the call does nothing more.
						this._SuiviProduction_Parametre_Jour_Ferie.Entity = null;
						previousValue.SuiviProduction_Planning_Jour.Remove(this);
					}
					this._SuiviProduction_Parametre_Jour_Ferie.Entity = value;
					if ((value != null))
					{
						value.SuiviProduction_Planning_Jour.Add(this);
						// The key field is written directly, which skips the key setter's guard;
						// that guard would throw here because the reference has just been
						// assigned.
						this._IdJourFerie = value.Id;
					}
					else
					{
						// Clearing the reference also clears the key, so the saved row holds NULL
						// in IdJourFerie.
						this._IdJourFerie = default(Nullable<int>);
					}
					this.SendPropertyChanged("SuiviProduction_Parametre_Jour_Ferie");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SP_Planning_Jour_IdReposHebdo", Storage="_SuiviProduction_Parametre_Jour_Repos_Hebdo", ThisKey="IdReposHebdo", OtherKey="Id", IsForeignKey=true)]
		public SuiviProduction_Parametre_Jour_Repos_Hebdo SuiviProduction_Parametre_Jour_Repos_Hebdo
		{
			get
			{
				return this._SuiviProduction_Parametre_Jour_Repos_Hebdo.Entity;
			}
			set
			{
				SuiviProduction_Parametre_Jour_Repos_Hebdo previousValue = this._SuiviProduction_Parametre_Jour_Repos_Hebdo.Entity;
				// Works the same way as the Jour_Ferie setter, using the repos-hebdo parent and
				// the IdReposHebdo key.
				if (((previousValue != value) 
							|| (this._SuiviProduction_Parametre_Jour_Repos_Hebdo.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._SuiviProduction_Parametre_Jour_Repos_Hebdo.Entity = null;
						previousValue.SuiviProduction_Planning_Jour.Remove(this);
					}
					this._SuiviProduction_Parametre_Jour_Repos_Hebdo.Entity = value;
					if ((value != null))
					{
						value.SuiviProduction_Planning_Jour.Add(this);
						this._IdReposHebdo = value.Id;
					}
					else
					{
						this._IdReposHebdo = default(Nullable<int>);
					}
					this.SendPropertyChanged("SuiviProduction_Parametre_Jour_Repos_Hebdo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SP_Planning_Jour_IdUtilisateurModification", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateurModification", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Utilisateur Systeme_Utilisateur
		{
			get
			{
				return this._Systeme_Utilisateur.Entity;
			}
			set
			{
				Systeme_Utilisateur previousValue = this._Systeme_Utilisateur.Entity;
				// Works the same way as the other reference setters. The modifying user's Id is
				// copied into IdUtilisateurModification, or the key is cleared when the user is
				// set to null.
				if (((previousValue != value) 
							|| (this._Systeme_Utilisateur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Systeme_Utilisateur.Entity = null;
						previousValue.SuiviProduction_Planning_Jour.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.SuiviProduction_Planning_Jour.Add(this);
						this._IdUtilisateurModification = value.Id;
					}
					else
					{
						this._IdUtilisateurModification = default(Nullable<int>);
					}
					this.SendPropertyChanged("Systeme_Utilisateur");
				}
			}
		}
		
		/// <summary>
		/// Child rows whose IdPlanningJour equals this row's Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SP_Planning_Utilisateur_IdPlanningJour", Storage="_SuiviProduction_Planning_Utilisateur", ThisKey="Id", OtherKey="IdPlanningJour", DeleteRule="NO ACTION")]
		public EntitySet<SuiviProduction_Planning_Utilisateur> SuiviProduction_Planning_Utilisateur
		{
			get
			{
				return this._SuiviProduction_Planning_Utilisateur;
			}
			set
			{
				// Assign replaces the contents of the existing set rather than the instance, so
				// the attach and detach callbacks stay wired.
				this._SuiviProduction_Planning_Utilisateur.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			// The handler is null when nothing is subscribed, and invoking it then would throw.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// Unlike the changing event, each call allocates new arguments that carry the
				// property name.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Called by the EntitySet when a child is added; pointing the child's reference here keeps
		/// its side of the link in step with the collection.
		/// </summary>
		private void attach_SuiviProduction_Planning_Utilisateur(SuiviProduction_Planning_Utilisateur entity)
		{
			this.SendPropertyChanging();
			entity.SuiviProduction_Planning_Jour = this;
		}
		
		private void detach_SuiviProduction_Planning_Utilisateur(SuiviProduction_Planning_Utilisateur entity)
		{
			// Called when a child is removed from the set; clearing the child's reference detaches
			// it from this day.
			this.SendPropertyChanging();
			entity.SuiviProduction_Planning_Jour = null;
		}
	}
}
#pragma warning restore 1591
