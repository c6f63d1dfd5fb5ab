/*
 * Maps each row of the Auteur.Liaison table, which links one Auteur_Auteur (IdAuteur) to another
 * (IdAuteurLie), each link carrying a source and a link type. Every foreign key exists twice: as a
 * scalar column property and as an association property over an EntityRef. The association setters
 * keep both in step, and the scalar setters refuse a new key once the association holds an entity.
 * Each real change calls the partial Changing hook, raises PropertyChanging, writes the field,
 * raises PropertyChanged and calls the partial Changed hook, so change tracking sees the object
 * before and after the write.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Auteur.Liaison")]
	public partial class Auteur_Liaison : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging event, so
		/// listeners learn only that this object is about to change, not which member.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdAuteur;
		
		private int _IdAuteurLie;
		
		private byte _IdSource;
		
		private byte _IdTypeLiaison;
		
		/// <summary>
		/// Two references point to the same entity type, one for each author key, so a link can go
		/// from an author to another author, or back to the same one.
		/// </summary>
		private EntityRef<Auteur_Auteur> _Auteur_Auteur;
		
		private EntityRef<Auteur_Auteur> _IdAuteurLieAuteur_Auteur;
		
		private EntityRef<Global_Source> _Global_Source;
		
		private EntityRef<Auteur_TypeLiaison> _Auteur_TypeLiaison;
		
		partial void OnIdChanging(int value);
		partial void OnIdChanged();
		partial void OnIdAuteurChanging(int value);
		partial void OnIdAuteurChanged();
		partial void OnIdAuteurLieChanging(int value);
		partial void OnIdAuteurLieChanged();
		partial void OnIdSourceChanging(byte value);
		partial void OnIdSourceChanged();
		partial void OnIdTypeLiaisonChanging(byte value);
		partial void OnIdTypeLiaisonChanged();
		
		/// <summary>
		/// Each default EntityRef starts with no entity and no loader, so HasLoadedOrAssignedValue
		/// is false and the scalar key setters are free to run until an association is assigned or
		/// loaded.
		/// </summary>
		public Auteur_Liaison()
		{
			this._Auteur_Auteur = default(EntityRef<Auteur_Auteur>);
			this._IdAuteurLieAuteur_Auteur = default(EntityRef<Auteur_Auteur>);
			this._Global_Source = default(EntityRef<Global_Source>);
			this._Auteur_TypeLiaison = default(EntityRef<Auteur_TypeLiaison>);
		}
		
		/// <summary>
		/// Identity primary key that the database fills. AutoSync.OnInsert reads the value back
		/// after the insert, so a new object reads 0 until its changes are submitted.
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
				// Assigning the value already held returns without hooks or events, so the entity
				// is not reported as changed.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdAuteur", DbType="Int NOT NULL")]
		public int IdAuteur
		{
			get
			{
				return this._IdAuteur;
			}
			set
			{
				if ((this._IdAuteur != value))
				{
					// Once the author reference has been loaded or assigned, the key may only
					// change through Auteur_Auteur. Otherwise the key and the referenced object
					// would disagree, so the setter throws
					// ForeignKeyReferenceAlreadyHasValueException.
					if (this._Auteur_Auteur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdAuteurChanging(value);
					this.SendPropertyChanging();
					this._IdAuteur = value;
					this.SendPropertyChanged("IdAuteur");
					this.OnIdAuteurChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdAuteurLie", DbType="Int NOT NULL")]
		public int IdAuteurLie
		{
			get
			{
				return this._IdAuteurLie;
			}
			set
			{
				if ((this._IdAuteurLie != value))
				{
					// Same rule for the linked author: after IdAuteurLieAuteur_Auteur holds a
					// value, change the author through that property instead.
					if (this._IdAuteurLieAuteur_Auteur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdAuteurLieChanging(value);
					this.SendPropertyChanging();
					this._IdAuteurLie = value;
					this.SendPropertyChanged("IdAuteurLie");
					this.OnIdAuteurLieChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdSource", DbType="TinyInt NOT NULL")]
		public byte IdSource
		{
			get
			{
				return this._IdSource;
			}
			set
			{
				if ((this._IdSource != value))
				{
					// Same rule for the source: change it through Global_Source once that
					// reference is loaded or assigned.
					if (this._Global_Source.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdSourceChanging(value);
					this.SendPropertyChanging();
					this._IdSource = value;
					this.SendPropertyChanged("IdSource");
					this.OnIdSourceChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeLiaison", DbType="TinyInt NOT NULL")]
		public byte IdTypeLiaison
		{
			get
			{
				return this._IdTypeLiaison;
			}
			set
			{
				if ((this._IdTypeLiaison != value))
				{
					// Same rule for the link type, which is then changed through
					// Auteur_TypeLiaison.
					if (this._Auteur_TypeLiaison.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdTypeLiaisonChanging(value);
					this.SendPropertyChanging();
					this._IdTypeLiaison = value;
					this.SendPropertyChanged("IdTypeLiaison");
					this.OnIdTypeLiaisonChanged();
				}
			}
		}
		
		/// <summary>
		/// Setting the author detaches this link from the old author's Auteur_Liaison collection,
		/// attaches it to the new author's collection, and copies the new author's Id into the key.
		/// For example, assigning an author with Id 42 sets the key to 42, and assigning null sets
		/// it to 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Liaison_Auteur", Storage="_Auteur_Auteur", ThisKey="IdAuteur", OtherKey="Id", IsForeignKey=true)]
		public Auteur_Auteur Auteur_Auteur
		{
			get
			{
				return this._Auteur_Auteur.Entity;
			}
			set
			{
				Auteur_Auteur previousValue = this._Auteur_Auteur.Entity;
				// The setter also runs when the value is unchanged but nothing was loaded or
				// assigned yet. That way, even a first assignment of null marks the reference as
				// assigned and resets the key.
				if (((previousValue != value) 
							|| (this._Auteur_Auteur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove, so if the other side sets this
						// property back to null during the removal, that call finds nothing to
						// change and does no work.
						this._Auteur_Auteur.Entity = null;
						previousValue.Auteur_Liaison.Remove(this);
					}
					this._Auteur_Auteur.Entity = value;
					if ((value != null))
					{
						value.Auteur_Liaison.Add(this);
						// The field is written directly because the IdAuteur setter would now
						// throw, the reference being assigned. Only the Auteur_Auteur change event
						// is raised, not one for IdAuteur.
						this._IdAuteur = value.Id;
					}
					else
					{
						this._IdAuteur = default(int);
					}
					this.SendPropertyChanged("Auteur_Auteur");
				}
			}
		}
		
		/// <summary>
		/// Same pattern as Auteur_Auteur, but it drives IdAuteurLie and goes through the
		/// Liaison_AuteurLie collection on the linked author.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Liaison_AuteurLie", Storage="_IdAuteurLieAuteur_Auteur", ThisKey="IdAuteurLie", OtherKey="Id", IsForeignKey=true)]
		public Auteur_Auteur IdAuteurLieAuteur_Auteur
		{
			get
			{
				return this._IdAuteurLieAuteur_Auteur.Entity;
			}
			set
			{
				Auteur_Auteur previousValue = this._IdAuteurLieAuteur_Auteur.Entity;
				if (((previousValue != value) 
							|| (this._IdAuteurLieAuteur_Auteur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdAuteurLieAuteur_Auteur.Entity = null;
						previousValue.Liaison_AuteurLie.Remove(this);
					}
					this._IdAuteurLieAuteur_Auteur.Entity = value;
					if ((value != null))
					{
						value.Liaison_AuteurLie.Add(this);
						this._IdAuteurLie = value.Id;
					}
					else
					{
						this._IdAuteurLie = default(int);
					}
					this.SendPropertyChanged("IdAuteurLieAuteur_Auteur");
				}
			}
		}
		
		/// <summary>
		/// Same pattern for the source. The key is a byte, so clearing the source resets IdSource
		/// to 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Liaison_Source", Storage="_Global_Source", ThisKey="IdSource", OtherKey="Id", IsForeignKey=true)]
		public Global_Source Global_Source
		{
			get
			{
				return this._Global_Source.Entity;
			}
			set
			{
				Global_Source previousValue = this._Global_Source.Entity;
				if (((previousValue != value) 
							|| (this._Global_Source.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Global_Source.Entity = null;
						previousValue.Auteur_Liaison.Remove(this);
					}
					this._Global_Source.Entity = value;
					if ((value != null))
					{
						value.Auteur_Liaison.Add(this);
						this._IdSource = value.Id;
					}
					else
					{
						this._IdSource = default(byte);
					}
					this.SendPropertyChanged("Global_Source");
				}
			}
		}
		
		/// <summary>
		/// Same pattern for the link type. It drives the byte key IdTypeLiaison and goes through
		/// the type's Auteur_Liaison collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Liaison_TypeLiaison", Storage="_Auteur_TypeLiaison", ThisKey="IdTypeLiaison", OtherKey="Id", IsForeignKey=true)]
		public Auteur_TypeLiaison Auteur_TypeLiaison
		{
			get
			{
				return this._Auteur_TypeLiaison.Entity;
			}
			set
			{
				Auteur_TypeLiaison previousValue = this._Auteur_TypeLiaison.Entity;
				if (((previousValue != value) 
							|| (this._Auteur_TypeLiaison.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Auteur_TypeLiaison.Entity = null;
						previousValue.Auteur_Liaison.Remove(this);
					}
					this._Auteur_TypeLiaison.Entity = value;
					if ((value != null))
					{
						value.Auteur_Liaison.Add(this);
						this._IdTypeLiaison = value.Id;
					}
					else
					{
						this._IdTypeLiaison = default(byte);
					}
					this.SendPropertyChanged("Auteur_TypeLiaison");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;		

		/// <summary>
		/// The event is read into the null test and then invoked, so with no subscriber nothing is
		/// sent. Because the method is virtual, a subclass can extend the notification.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing event, each call builds fresh arguments that carry the name of the
		/// member just written.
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
