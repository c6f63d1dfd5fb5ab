/*
 * Stores one Matiere.SerieGestion row for LINQ to SQL, pairing foreign keys to a Serie, a
 * SerieBlockGestion and a Systeme_Utilisateur with their EntityRef references, alongside an
 * identity Id and a DateTime. The key fields can be written in two ways: directly through their
 * own setters, or as a side effect of assigning an entity. The direct route is closed once the
 * reference has been loaded or assigned. The entity route also updates the related entity's
 * Matiere_SerieGestion collection. Each actual change is wrapped by a changing and a changed
 * notice.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[Table(Name="Matiere.SerieGestion")]
	public class Matiere_SerieGestion : EntityBase, IEntityGestion, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// All changing notices share this one instance; its empty name does not identify the
		/// member.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		private int _IdSerie;
		private short _IdBlockGestion;
		private System.DateTime _Quand;
		private int _IdUtilisateur;
		private EntityRef<Matiere_Serie> _Matiere_Serie;
		private EntityRef<Matiere_SerieBlockGestion> _Matiere_SerieBlockGestion;
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;
		
		/// <summary>
		/// The constructor resets the references to their default unloaded state.
		/// </summary>
		public Matiere_SerieGestion()
		{
			this._Matiere_Serie = default(EntityRef<Matiere_Serie>);
			this._Matiere_SerieBlockGestion = default(EntityRef<Matiere_SerieBlockGestion>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
		}
		
		/// <summary>
		/// Identity primary key that the database assigns; AutoSync.OnInsert reads it back once the
		/// row is inserted.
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
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		/// <summary>
		/// The throw guards against a key that names a different Serie from the one already held in
		/// _Matiere_Serie.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdSerie", DbType="Int NOT NULL")]
		public int IdSerie
		{
			get
			{
				return this._IdSerie;
			}
			set
			{
				if ((this._IdSerie != value))
				{
					if (this._Matiere_Serie.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdSerie = value;
					this.SendPropertyChanged("IdSerie");
				}
			}
		}
		
		/// <summary>
		/// The setter compares short values; it throws once _Matiere_SerieBlockGestion holds an
		/// entity.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdBlockGestion", DbType="SmallInt NOT NULL")]
		public short IdBlockGestion
		{
			get
			{
				return this._IdBlockGestion;
			}
			set
			{
				if ((this._IdBlockGestion != value))
				{
					if (this._Matiere_SerieBlockGestion.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdBlockGestion = value;
					this.SendPropertyChanged("IdBlockGestion");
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
		
		/// <summary>
		/// Keeps the Serie reference, _IdSerie and both Series' collections consistent.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SerieGestion_Serie", Storage="_Matiere_Serie", ThisKey="IdSerie", OtherKey="Id", IsForeignKey=true)]
		public Matiere_Serie Matiere_Serie
		{
			get
			{
				return this._Matiere_Serie.Entity;
			}
			set
			{
				Matiere_Serie previousValue = this._Matiere_Serie.Entity;
				// Because the test is an OR, even a null-to-null assignment runs on a fresh
				// instance and marks the reference as assigned, which from then on locks IdSerie.
				if (((previousValue != value) 
							|| (this._Matiere_Serie.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_Serie.Entity = null;
						previousValue.Matiere_SerieGestion.Remove(this);
					}
					// The new entity is stored before Add runs, so this row already points at it
					// when it joins that collection.
					this._Matiere_Serie.Entity = value;
					if ((value != null))
					{
						value.Matiere_SerieGestion.Add(this);
						this._IdSerie = value.Id;
					}
					else
					{
						// Removing the Serie resets _IdSerie to 0.
						this._IdSerie = default(int);
					}
					this.SendPropertyChanged("Matiere_Serie");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SerieGestion_SerieBlockGestion", Storage="_Matiere_SerieBlockGestion", ThisKey="IdBlockGestion", OtherKey="Id", IsForeignKey=true)]
		public Matiere_SerieBlockGestion Matiere_SerieBlockGestion
		{
			get
			{
				return this._Matiere_SerieBlockGestion.Entity;
			}
			set
			{
				Matiere_SerieBlockGestion previousValue = this._Matiere_SerieBlockGestion.Entity;
				if (((previousValue != value) 
							|| (this._Matiere_SerieBlockGestion.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_SerieBlockGestion.Entity = null;
						previousValue.Matiere_SerieGestion.Remove(this);
					}
					this._Matiere_SerieBlockGestion.Entity = value;
					if ((value != null))
					{
						value.Matiere_SerieGestion.Add(this);
						this._IdBlockGestion = value.Id;
					}
					else
					{
						this._IdBlockGestion = default(short);
					}
					this.SendPropertyChanged("Matiere_SerieBlockGestion");
				}
			}
		}
		
		/// <summary>
		/// The same pattern applies to the user link: detach from the old user's collection, attach
		/// to the new one, and copy its Id into _IdUtilisateur.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SerieGestion_Utilisateur", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateur", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Matiere_SerieGestion.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Matiere_SerieGestion.Add(this);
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
		/// Raised ahead of every write so the prior state can still be read.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Reports the member name after the write has completed.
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
