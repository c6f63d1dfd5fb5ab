/*
 * Maps three history tables to LINQ to SQL entity classes. In each class a row ties one parent
 * item (a record, an exposition or a titre-forme) to a user, a timestamp and an optional state.
 * Every setter follows the same order: it compares against the current value, raises
 * PropertyChanging, writes the field, then raises PropertyChanged. Each foreign-key integer is
 * kept in step with its EntityRef. Assigning a related entity copies that entity's Id into the key
 * field, and a key setter throws once the matching reference has been loaded or assigned, so the
 * two cannot disagree.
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

	/// <summary>
	/// One row of the record history table, linking a record, the user who acted, when it happened
	/// and an optional state.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.Historique")]
	public class Enregistrement_Historique : EntityBase, IEntityReservoirHistoriqueWithEtat, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared by every instance and every property, so PropertyChanging always reports an empty
		/// property name. Listeners learn that something is about to change, not which member.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdEnregistrement;
		
		private System.DateTime _Quand;
		
		private int _IdUtilisateur;
		
		/// <summary>
		/// Nullable because the TinyInt column allows NULL. A row may have no state, and then
		/// IdEtat is null and Global_Etat stays unset.
		/// </summary>
		private System.Nullable<byte> _IdEtat;

		/// <summary>
		/// A default EntityRef holds no entity and reports HasLoadedOrAssignedValue as false. The
		/// key setters rely on that flag to decide whether a raw id may still be written.
		/// </summary>
		private EntityRef<Enregistrement_Enregistrement> _Enregistrement_Enregistrement;
		
		private EntityRef<Global_Etat> _Global_Etat;

		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;

		/// <summary>
		/// Resetting the three references to their default state leaves each foreign key free to be
		/// set by id until a related entity is loaded or assigned.
		/// </summary>
		public Enregistrement_Historique()
		{
			this._Enregistrement_Enregistrement = default(EntityRef<Enregistrement_Enregistrement>);
			this._Global_Etat = default(EntityRef<Global_Etat>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
		}
		
		/// <summary>
		/// The database generates this identity value, and AutoSync.OnInsert makes the DataContext
		/// read it back into _Id after the insert. A value set here before insertion is not what
		/// the row ends up with.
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
				// Writing an equal value does nothing, so no change notifications fire and the
				// change tracker does not see the entity as modified.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEnregistrement", DbType="Int NOT NULL")]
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
					// Once the record reference has been loaded or assigned, the id cannot be
					// edited directly, because it would then disagree with the referenced entity's
					// Id. Change the Enregistrement_Enregistrement property instead.
					if (this._Enregistrement_Enregistrement.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdEnregistrement = value;
					this.SendPropertyChanged("IdEnregistrement");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quand", DbType="DateTime NOT NULL")]
		public System.DateTime Quand
		{
			get
			{
				return this._Quand;
			}
			set
			{
				if ((this._Quand != value))
				{
					this.SendPropertyChanging();
					this._Quand = value;
					this.SendPropertyChanged("Quand");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateur", DbType="Int NOT NULL")]
		public int IdUtilisateur
		{
			get
			{
				return this._IdUtilisateur;
			}
			set
			{
				if ((this._IdUtilisateur != value))
				{
					if (this._Systeme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdUtilisateur = value;
					this.SendPropertyChanged("IdUtilisateur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEtat", DbType="TinyInt")]
		public System.Nullable<byte> IdEtat
		{
			get
			{
				return this._IdEtat;
			}
			set
			{
				// With nullable operands, null compared to 3 counts as unequal. Clearing the state
				// or setting it for the first time therefore goes through the same guarded path as
				// any other change.
				if ((this._IdEtat != value))
				{
					if (this._Global_Etat.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdEtat = value;
					this.SendPropertyChanged("IdEtat");
				}
			}
		}
		
		/// <summary>
		/// ThisKey and OtherKey pair IdEnregistrement on this row with Id on the parent, and the
		/// value is stored in _Enregistrement_Enregistrement.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Historique_Enregistrement", Storage="_Enregistrement_Enregistrement", ThisKey="IdEnregistrement", OtherKey="Id", IsForeignKey=true)]
		public Enregistrement_Enregistrement Enregistrement_Enregistrement
		{
			get
			{
				return this._Enregistrement_Enregistrement.Entity;
			}
			set
			{
				Enregistrement_Enregistrement previousValue = this._Enregistrement_Enregistrement.Entity;
				// The second test lets the very first assignment run even when the new value
				// equals the current one, for example null on a fresh object. That marks the
				// reference as assigned, and the id setter then refuses direct edits.
				if (((previousValue != value) 
							|| (this._Enregistrement_Enregistrement.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old parent's collection drops this
						// row. If a removal handler sets this property back to null, previousValue
						// is already null and the equality test stops the recursion.
						this._Enregistrement_Enregistrement.Entity = null;
						previousValue.Enregistrement_Historique.Remove(this);
					}
					this._Enregistrement_Enregistrement.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_Historique.Add(this);
						// The key is taken from the new parent. A parent with Id 42 leaves
						// IdEnregistrement at 42. This bypasses the guarded setter and raises no
						// separate "IdEnregistrement" notification.
						this._IdEnregistrement = value.Id;
					}
					else
					{
						// Detaching the parent resets the key to 0, not to a missing value,
						// because the column is a non-nullable int.
						this._IdEnregistrement = default(int);
					}
					this.SendPropertyChanged("Enregistrement_Enregistrement");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Historique_Etat", Storage="_Global_Etat", ThisKey="IdEtat", OtherKey="Id", IsForeignKey=true)]
		public Global_Etat Global_Etat
		{
			get
			{
				return this._Global_Etat.Entity;
			}
			set
			{
				Global_Etat previousValue = this._Global_Etat.Entity;
				if (((previousValue != value) 
							|| (this._Global_Etat.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Global_Etat.Entity = null;
						previousValue.Enregistrement_Historique.Remove(this);
					}
					this._Global_Etat.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_Historique.Add(this);
						this._IdEtat = value.Id;
					}
					else
					{
						// A null state reference sets IdEtat back to null, which the TinyInt
						// column accepts.
						this._IdEtat = default(Nullable<byte>);
					}
					this.SendPropertyChanged("Global_Etat");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Historique_Utilisateur", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateur", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Utilisateur Systeme_Utilisateur
		{
			get
			{
				return this._Systeme_Utilisateur.Entity;
			}
			set
			{
				Systeme_Utilisateur previousValue = this._Systeme_Utilisateur.Entity;
				if (((previousValue != value) 
							|| (this._Systeme_Utilisateur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Systeme_Utilisateur.Entity = null;
						previousValue.Enregistrement_Historique.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_Historique.Add(this);
						// Assigning a user with Id 7 sets IdUtilisateur to 7. The row is also
						// added to that user's Enregistrement_Historique collection, so both sides
						// of the link agree in memory.
						this._IdUtilisateur = value.Id;
					}
					else
					{
						this._IdUtilisateur = default(int);
					}
					this.SendPropertyChanged("Systeme_Utilisateur");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before any field is written. A DataContext that tracks this entity can then
		/// capture the original values before they change.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new event-args object is built on each call, carrying the property's name as passed by
		/// the setter.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
	
	/// <summary>
	/// Same layout as the record history, but the parent is an exposition, linked through
	/// IdExposition.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="TitreForme.HistoriqueExposition")]
	public class TitreForme_HistoriqueExposition : EntityBase, IEntityReservoirHistoriqueWithEtat, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Database identity key, filled back by the DataContext after insert through
		/// AutoSync.OnInsert.
		/// </summary>
		private int _Id;

		private int _IdExposition;
		
		private System.DateTime _Quand;
		
		private int _IdUtilisateur;
		
		private System.Nullable<byte> _IdEtat;

		private EntityRef<Global_Etat> _Global_Etat;

		private EntityRef<TitreForme_Exposition> _TitreForme_Exposition;
		
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;

		public TitreForme_HistoriqueExposition()
		{
			this._Global_Etat = default(EntityRef<Global_Etat>);
			this._TitreForme_Exposition = default(EntityRef<TitreForme_Exposition>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
		}
		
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
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdExposition", DbType="Int NOT NULL")]
		public int IdExposition
		{
			get
			{
				return this._IdExposition;
			}
			set
			{
				if ((this._IdExposition != value))
				{
					// Editing the exposition id is refused once the exposition reference holds a
					// value, which keeps IdExposition equal to that entity's Id.
					if (this._TitreForme_Exposition.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdExposition = value;
					this.SendPropertyChanged("IdExposition");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quand", DbType="DateTime NOT NULL")]
		public System.DateTime Quand
		{
			get
			{
				return this._Quand;
			}
			set
			{
				if ((this._Quand != value))
				{
					this.SendPropertyChanging();
					this._Quand = value;
					this.SendPropertyChanged("Quand");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateur", DbType="Int NOT NULL")]
		public int IdUtilisateur
		{
			get
			{
				return this._IdUtilisateur;
			}
			set
			{
				if ((this._IdUtilisateur != value))
				{
					if (this._Systeme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdUtilisateur = value;
					this.SendPropertyChanged("IdUtilisateur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEtat", DbType="TinyInt")]
		public System.Nullable<byte> IdEtat
		{
			get
			{
				return this._IdEtat;
			}
			set
			{
				if ((this._IdEtat != value))
				{
					// Setting IdEtat to 2 while Global_Etat is loaded throws, even if the loaded
					// state's Id is already 2, because the guard runs whenever the value differs
					// from _IdEtat.
					if (this._Global_Etat.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdEtat = value;
					this.SendPropertyChanged("IdEtat");
				}
			}
		}

		/// <summary>
		/// The optional state association pairs the nullable IdEtat with the state's Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_HistoriqueExposition_Etat", Storage="_Global_Etat", ThisKey="IdEtat", OtherKey="Id", IsForeignKey=true)]
		public Global_Etat Global_Etat
		{
			get
			{
				return this._Global_Etat.Entity;
			}
			set
			{
				Global_Etat previousValue = this._Global_Etat.Entity;
				// A new state is accepted if it differs from the current one, or if the reference
				// has never been loaded or assigned.
				if (((previousValue != value) 
							|| (this._Global_Etat.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Global_Etat.Entity = null;
						// The row leaves the previous state's TitreForme_HistoriqueExposition
						// collection only after the reference is nulled, so any re-entry during
						// removal sees no previous value.
						previousValue.TitreForme_HistoriqueExposition.Remove(this);
					}
					this._Global_Etat.Entity = value;
					if ((value != null))
					{
						value.TitreForme_HistoriqueExposition.Add(this);
						// The state's Id is copied straight into the nullable byte field. A state
						// with Id 5 gives IdEtat 5 without raising the IdEtat change event.
						this._IdEtat = value.Id;
					}
					else
					{
						this._IdEtat = default(Nullable<byte>);
					}
					this.SendPropertyChanged("Global_Etat");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_HistoriqueExposition_Exposition", Storage="_TitreForme_Exposition", ThisKey="IdExposition", OtherKey="Id", IsForeignKey=true)]
		public TitreForme_Exposition TitreForme_Exposition
		{
			get
			{
				return this._TitreForme_Exposition.Entity;
			}
			set
			{
				TitreForme_Exposition previousValue = this._TitreForme_Exposition.Entity;
				// Switching expositions detaches the row from the old exposition's collection,
				// then attaches it to the new one.
				if (((previousValue != value) 
							|| (this._TitreForme_Exposition.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TitreForme_Exposition.Entity = null;
						previousValue.TitreForme_HistoriqueExposition.Remove(this);
					}
					this._TitreForme_Exposition.Entity = value;
					if ((value != null))
					{
						value.TitreForme_HistoriqueExposition.Add(this);
						// IdExposition now follows the newly assigned exposition. Setting it by id
						// afterwards would throw.
						this._IdExposition = value.Id;
					}
					else
					{
						// Clearing the exposition leaves IdExposition at 0 on this non-nullable
						// column.
						this._IdExposition = default(int);
					}
					this.SendPropertyChanged("TitreForme_Exposition");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_HistoriqueExposition_Utilisateur", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateur", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Utilisateur Systeme_Utilisateur
		{
			get
			{
				return this._Systeme_Utilisateur.Entity;
			}
			set
			{
				Systeme_Utilisateur previousValue = this._Systeme_Utilisateur.Entity;
				if (((previousValue != value) 
							|| (this._Systeme_Utilisateur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Systeme_Utilisateur.Entity = null;
						previousValue.TitreForme_HistoriqueExposition.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.TitreForme_HistoriqueExposition.Add(this);
						// The user's Id becomes IdUtilisateur, and the row joins that user's
						// TitreForme_HistoriqueExposition collection.
						this._IdUtilisateur = value.Id;
					}
					else
					{
						this._IdUtilisateur = default(int);
					}
					this.SendPropertyChanged("Systeme_Utilisateur");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// Sends the shared empty-name args, so handlers cannot tell which property is
				// changing.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// Handlers receive the name the setter passed in, for example
				// "TitreForme_Exposition" after a reference change.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
	
	/// <summary>
	/// Same layout again, but the parent is a titre-forme, linked through IdTitreForme.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="TitreForme.HistoriqueTitreForme")]
	public class TitreForme_HistoriqueTitreForme : EntityBase, IEntityReservoirHistoriqueWithEtat, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;

		private int _IdTitreForme;

		private System.DateTime _Quand;
		
		private int _IdUtilisateur;
		
		private System.Nullable<byte> _IdEtat;

		private EntityRef<Global_Etat> _Global_Etat;

		private EntityRef<TitreForme_TitreForme> _TitreForme_TitreForme;
		
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;

		public TitreForme_HistoriqueTitreForme()
		{
			this._Global_Etat = default(EntityRef<Global_Etat>);
			this._TitreForme_TitreForme = default(EntityRef<TitreForme_TitreForme>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
		}
		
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
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTitreForme", DbType="Int NOT NULL")]
		public int IdTitreForme
		{
			get
			{
				return this._IdTitreForme;
			}
			set
			{
				if ((this._IdTitreForme != value))
				{
					// The titre-forme id is locked once the TitreForme_TitreForme reference is
					// loaded or assigned. Change the reference to move the row.
					if (this._TitreForme_TitreForme.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTitreForme = value;
					this.SendPropertyChanged("IdTitreForme");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quand", DbType="DateTime NOT NULL")]
		public System.DateTime Quand
		{
			get
			{
				return this._Quand;
			}
			set
			{
				if ((this._Quand != value))
				{
					this.SendPropertyChanging();
					// The timestamp has no association and no guard, so only the equality test
					// decides whether notifications fire.
					this._Quand = value;
					this.SendPropertyChanged("Quand");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateur", DbType="Int NOT NULL")]
		public int IdUtilisateur
		{
			get
			{
				return this._IdUtilisateur;
			}
			set
			{
				if ((this._IdUtilisateur != value))
				{
					// The user id follows the same rule: it can be edited only while the user
					// reference is neither loaded nor assigned.
					if (this._Systeme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdUtilisateur = value;
					this.SendPropertyChanged("IdUtilisateur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEtat", DbType="TinyInt")]
		public System.Nullable<byte> IdEtat
		{
			get
			{
				return this._IdEtat;
			}
			set
			{
				if ((this._IdEtat != value))
				{
					if (this._Global_Etat.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdEtat = value;
					this.SendPropertyChanged("IdEtat");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_HistoriqueTitreForme_Etat", Storage="_Global_Etat", ThisKey="IdEtat", OtherKey="Id", IsForeignKey=true)]
		public Global_Etat Global_Etat
		{
			get
			{
				return this._Global_Etat.Entity;
			}
			set
			{
				Global_Etat previousValue = this._Global_Etat.Entity;
				if (((previousValue != value) 
							|| (this._Global_Etat.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Global_Etat.Entity = null;
						// Removal from the old state's TitreForme_HistoriqueTitreForme collection
						// comes after the reference is nulled, matching the order in the other two
						// classes.
						previousValue.TitreForme_HistoriqueTitreForme.Remove(this);
					}
					this._Global_Etat.Entity = value;
					if ((value != null))
					{
						value.TitreForme_HistoriqueTitreForme.Add(this);
						this._IdEtat = value.Id;
					}
					else
					{
						// With no state, IdEtat returns to null.
						this._IdEtat = default(Nullable<byte>);
					}
					this.SendPropertyChanged("Global_Etat");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_HistoriqueTitreForme_TitreForme", Storage="_TitreForme_TitreForme", ThisKey="IdTitreForme", OtherKey="Id", IsForeignKey=true)]
		public TitreForme_TitreForme TitreForme_TitreForme
		{
			get
			{
				return this._TitreForme_TitreForme.Entity;
			}
			set
			{
				TitreForme_TitreForme previousValue = this._TitreForme_TitreForme.Entity;
				// The first assignment always passes this test because the reference starts
				// unloaded. Later assignments pass only when the titre-forme actually changes.
				if (((previousValue != value) 
							|| (this._TitreForme_TitreForme.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TitreForme_TitreForme.Entity = null;
						previousValue.TitreForme_HistoriqueTitreForme.Remove(this);
					}
					this._TitreForme_TitreForme.Entity = value;
					if ((value != null))
					{
						value.TitreForme_HistoriqueTitreForme.Add(this);
						// A titre-forme with Id 12 sets IdTitreForme to 12 without going through
						// the guarded setter.
						this._IdTitreForme = value.Id;
					}
					else
					{
						// Clearing the titre-forme resets the non-nullable key to 0.
						this._IdTitreForme = default(int);
					}
					this.SendPropertyChanged("TitreForme_TitreForme");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_HistoriqueTitreForme_Utilisateur", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateur", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Utilisateur Systeme_Utilisateur
		{
			get
			{
				return this._Systeme_Utilisateur.Entity;
			}
			set
			{
				Systeme_Utilisateur previousValue = this._Systeme_Utilisateur.Entity;
				if (((previousValue != value) 
							|| (this._Systeme_Utilisateur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Systeme_Utilisateur.Entity = null;
						previousValue.TitreForme_HistoriqueTitreForme.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.TitreForme_HistoriqueTitreForme.Add(this);
						// Copies the user's Id and registers this row in that user's
						// TitreForme_HistoriqueTitreForme collection.
						this._IdUtilisateur = value.Id;
					}
					else
					{
						this._IdUtilisateur = default(int);
					}
					this.SendPropertyChanged("Systeme_Utilisateur");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// Notifies listeners, such as a tracking DataContext, before the change using the
				// shared empty-name args.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// Raised after the field write, with the name of the property the setter changed.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
