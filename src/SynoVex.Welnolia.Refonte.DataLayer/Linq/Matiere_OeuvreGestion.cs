/*
 * Gives LINQ to SQL an object for each row of Matiere.OeuvreGestion: an identity Id, a DateTime,
 * and foreign keys to an Oeuvre, an OeuvreBlockGestion and a Systeme_Utilisateur. For each foreign
 * key, an int or short field and an EntityRef describe the same link. The association setter is
 * the path that changes both at once and updates the related entity's back collection. A raw key
 * setter is blocked after its reference is in use. Setters announce a change before writing and
 * confirm it after, and stay silent when nothing changes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[Table(Name="Matiere.OeuvreGestion")]
	public class Matiere_OeuvreGestion : EntityBase, IEntityGestion, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// A static, shared empty-name args object lets every changing notice avoid allocating.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		private int _IdOeuvre;
		private short _IdBlockGestion;
		private System.DateTime _Quand;
		private int _IdUtilisateur;
		private EntityRef<Matiere_Oeuvre> _Matiere_Oeuvre;
		private EntityRef<Matiere_OeuvreBlockGestion> _Matiere_OeuvreBlockGestion;
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;
		
		/// <summary>
		/// The explicit defaults leave the references empty and unloaded.
		/// </summary>
		public Matiere_OeuvreGestion()
		{
			this._Matiere_Oeuvre = default(EntityRef<Matiere_Oeuvre>);
			this._Matiere_OeuvreBlockGestion = default(EntityRef<Matiere_OeuvreBlockGestion>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
		}
		
		/// <summary>
		/// The primary key comes from the database identity column and is synced into this field
		/// after insert.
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
		/// A different IdOeuvre is rejected once _Matiere_Oeuvre holds an entity, because the
		/// reference would keep pointing at the old Oeuvre.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdOeuvre", DbType="Int NOT NULL")]
		public int IdOeuvre
		{
			get
			{
				return this._IdOeuvre;
			}
			set
			{
				if ((this._IdOeuvre != value))
				{
					if (this._Matiere_Oeuvre.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdOeuvre = value;
					this.SendPropertyChanged("IdOeuvre");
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
					if (this._Matiere_OeuvreBlockGestion.HasLoadedOrAssignedValue)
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
		/// The association replaces the Oeuvre, updates both back collections, and sets _IdOeuvre
		/// in one step.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_OeuvreGestion_Oeuvre", Storage="_Matiere_Oeuvre", ThisKey="IdOeuvre", OtherKey="Id", IsForeignKey=true)]
		public Matiere_Oeuvre Matiere_Oeuvre
		{
			get
			{
				return this._Matiere_Oeuvre.Entity;
			}
			set
			{
				Matiere_Oeuvre previousValue = this._Matiere_Oeuvre.Entity;
				// Example: the old value is Oeuvre A and the new value is Oeuvre B. The setter
				// removes this row from A's collection, adds it to B's, and sets _IdOeuvre to
				// B.Id. Assigning B again afterwards fails both tests and is skipped.
				if (((previousValue != value) 
							|| (this._Matiere_Oeuvre.HasLoadedOrAssignedValue == false)))
				{
					// The changing notice precedes the detach, so it fires while all fields still
					// hold their old values.
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_Oeuvre.Entity = null;
						previousValue.Matiere_OeuvreGestion.Remove(this);
					}
					this._Matiere_Oeuvre.Entity = value;
					if ((value != null))
					{
						value.Matiere_OeuvreGestion.Add(this);
						this._IdOeuvre = value.Id;
					}
					else
					{
						this._IdOeuvre = default(int);
					}
					this.SendPropertyChanged("Matiere_Oeuvre");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_OeuvreGestion_OeuvreBlockGestion", Storage="_Matiere_OeuvreBlockGestion", ThisKey="IdBlockGestion", OtherKey="Id", IsForeignKey=true)]
		public Matiere_OeuvreBlockGestion Matiere_OeuvreBlockGestion
		{
			get
			{
				return this._Matiere_OeuvreBlockGestion.Entity;
			}
			set
			{
				Matiere_OeuvreBlockGestion previousValue = this._Matiere_OeuvreBlockGestion.Entity;
				if (((previousValue != value) 
							|| (this._Matiere_OeuvreBlockGestion.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_OeuvreBlockGestion.Entity = null;
						previousValue.Matiere_OeuvreGestion.Remove(this);
					}
					this._Matiere_OeuvreBlockGestion.Entity = value;
					if ((value != null))
					{
						value.Matiere_OeuvreGestion.Add(this);
						// The short key takes the block's Id directly, not through IdBlockGestion,
						// whose guard would now throw.
						this._IdBlockGestion = value.Id;
					}
					else
					{
						// Clearing the block leaves the key at 0.
						this._IdBlockGestion = default(short);
					}
					this.SendPropertyChanged("Matiere_OeuvreBlockGestion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_OeuvreGestion_Utilisateur", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateur", OtherKey="Id", IsForeignKey=true)]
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
						// The row is detached from the previous user's collection before the new
						// user is stored.
						previousValue.Matiere_OeuvreGestion.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Matiere_OeuvreGestion.Add(this);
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
		/// Lets subscribers react just before a write; it does nothing when no handler is attached.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Allocates new args per call because each carries a specific member name.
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
