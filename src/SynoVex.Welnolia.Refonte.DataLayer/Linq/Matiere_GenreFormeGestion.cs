/*
 * Maps one row of the Matiere.GenreFormeGestion table for LINQ to SQL: an identity key, a
 * timestamp and three foreign keys, each paired with an EntityRef to the row it points at. The
 * scalar key setters and the association setters share the same key fields. Assigning an entity
 * copies its Id into the key, and once a reference has been loaded or assigned, setting the raw
 * key to a different value throws. Every real change calls SendPropertyChanging before the field
 * is written and SendPropertyChanged after, so listeners see the old state first.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[Table(Name="Matiere.GenreFormeGestion")]
	public class Matiere_GenreFormeGestion : EntityBase, IEntityGestion, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// A single shared instance with an empty property name is passed for every changing
		/// notice, so no allocation is made per set. Listeners learn that the entity is about to
		/// change, not which member.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		private int _IdGenreForme;
		private short _IdBlockGestion;
		private System.DateTime _Quand;
		private int _IdUtilisateur;
		private EntityRef<Matiere_GenreForme> _Matiere_GenreForme;
		private EntityRef<Matiere_GenreFormeBlockGestion> _Matiere_GenreFormeBlockGestion;
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;
		
		/// <summary>
		/// Default EntityRef values start neither loaded nor assigned. HasLoadedOrAssignedValue is
		/// therefore false, and the three key setters may be used freely until an association is
		/// touched.
		/// </summary>
		public Matiere_GenreFormeGestion()
		{
			this._Matiere_GenreForme = default(EntityRef<Matiere_GenreForme>);
			this._Matiere_GenreFormeBlockGestion = default(EntityRef<Matiere_GenreFormeBlockGestion>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
		}
		
		/// <summary>
		/// Because of IsDbGenerated with AutoSync.OnInsert, LINQ to SQL fills this from the
		/// identity column after the insert. The setter fires notices only when the value actually
		/// differs.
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
		/// Setting a different key throws ForeignKeyReferenceAlreadyHasValueException once
		/// _Matiere_GenreForme holds a loaded or assigned entity, since key and reference would
		/// then disagree; set the Matiere_GenreForme property instead.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdGenreForme", DbType="Int NOT NULL")]
		public int IdGenreForme
		{
			get
			{
				return this._IdGenreForme;
			}
			set
			{
				if ((this._IdGenreForme != value))
				{
					if (this._Matiere_GenreForme.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdGenreForme = value;
					this.SendPropertyChanged("IdGenreForme");
				}
			}
		}
		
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
					if (this._Matiere_GenreFormeBlockGestion.HasLoadedOrAssignedValue)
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
		/// Keeps both ends and the key in step. It detaches from the old GenreForme's collection,
		/// attaches to the new one, and writes its Id straight into _IdGenreForme, bypassing the
		/// IdGenreForme setter that would throw now that the reference is assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GenreFormeGestion_GenreForme", Storage="_Matiere_GenreForme", ThisKey="IdGenreForme", OtherKey="Id", IsForeignKey=true)]
		public Matiere_GenreForme Matiere_GenreForme
		{
			get
			{
				return this._Matiere_GenreForme.Entity;
			}
			set
			{
				Matiere_GenreForme previousValue = this._Matiere_GenreForme.Entity;
				// The second test lets a first assignment run even when old and new are both null,
				// which marks the reference as assigned. Example: setting null on a fresh object
				// leaves _IdGenreForme at 0, and a later IdGenreForme = 5 then throws.
				if (((previousValue != value) 
							|| (this._Matiere_GenreForme.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove runs, so a nested call back into
						// this setter with null finds null already assigned and does nothing.
						this._Matiere_GenreForme.Entity = null;
						previousValue.Matiere_GenreFormeGestion.Remove(this);
					}
					this._Matiere_GenreForme.Entity = value;
					if ((value != null))
					{
						value.Matiere_GenreFormeGestion.Add(this);
						this._IdGenreForme = value.Id;
					}
					else
					{
						// With no entity the key drops to 0 rather than keeping the previous
						// parent's Id.
						this._IdGenreForme = default(int);
					}
					this.SendPropertyChanged("Matiere_GenreForme");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GenreFormeGestion_GenreFormeBlockGestion", Storage="_Matiere_GenreFormeBlockGestion", ThisKey="IdBlockGestion", OtherKey="Id", IsForeignKey=true)]
		public Matiere_GenreFormeBlockGestion Matiere_GenreFormeBlockGestion
		{
			get
			{
				return this._Matiere_GenreFormeBlockGestion.Entity;
			}
			set
			{
				Matiere_GenreFormeBlockGestion previousValue = this._Matiere_GenreFormeBlockGestion.Entity;
				if (((previousValue != value) 
							|| (this._Matiere_GenreFormeBlockGestion.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_GenreFormeBlockGestion.Entity = null;
						previousValue.Matiere_GenreFormeGestion.Remove(this);
					}
					this._Matiere_GenreFormeBlockGestion.Entity = value;
					if ((value != null))
					{
						value.Matiere_GenreFormeGestion.Add(this);
						this._IdBlockGestion = value.Id;
					}
					else
					{
						this._IdBlockGestion = default(short);
					}
					this.SendPropertyChanged("Matiere_GenreFormeBlockGestion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GenreFormeGestion_Utilisateur", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateur", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Matiere_GenreFormeGestion.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Matiere_GenreFormeGestion.Add(this);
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
		/// Called before any field write so a subscriber can capture the entity as it was; with no
		/// subscriber it does nothing.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds new event args carrying the name of the property or association that changed.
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
