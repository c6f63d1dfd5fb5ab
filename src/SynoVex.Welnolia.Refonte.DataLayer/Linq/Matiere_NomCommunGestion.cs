/*
 * Represents one row of the Matiere.NomCommunGestion table in LINQ to SQL, linking a NomCommun, a
 * block of type Matiere_NomCommunBlockGestion and a Systeme_Utilisateur, plus a DateTime and an
 * identity Id. Each link is stored twice, as a raw key field and as an EntityRef. The association
 * setters keep the key field and the other side's collection in step. The key setters refuse a new
 * value once the matching reference is loaded or assigned. Changes are announced through
 * PropertyChanging, then PropertyChanged, and both are skipped when the new value equals the old.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[Table(Name="Matiere.NomCommunGestion")]
	public class Matiere_NomCommunGestion : EntityBase, IEntityGestion, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Reused for every PropertyChanging raise: one static object with an empty name instead of
		/// a new one per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		private int _IdNomCommun;
		private short _IdBlockGestion;
		private System.DateTime _Quand;
		private int _IdUtilisateur;
		private EntityRef<Matiere_NomCommun> _Matiere_NomCommun;
		private EntityRef<Matiere_NomCommunBlockGestion> _Matiere_NomCommunBlockGestion;
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;
		
		/// <summary>
		/// All three references begin unloaded, so the raw keys can be set before any related
		/// entity is attached.
		/// </summary>
		public Matiere_NomCommunGestion()
		{
			this._Matiere_NomCommun = default(EntityRef<Matiere_NomCommun>);
			this._Matiere_NomCommunBlockGestion = default(EntityRef<Matiere_NomCommunBlockGestion>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
		}
		
		/// <summary>
		/// This value is produced by the database on insert and copied back because of
		/// AutoSync.OnInsert; an equal value causes no notices.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdNomCommun", DbType="Int NOT NULL")]
		public int IdNomCommun
		{
			get
			{
				return this._IdNomCommun;
			}
			set
			{
				if ((this._IdNomCommun != value))
				{
					if (this._Matiere_NomCommun.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdNomCommun = value;
					this.SendPropertyChanged("IdNomCommun");
				}
			}
		}
		
		/// <summary>
		/// short matches the SmallInt column. Once _Matiere_NomCommunBlockGestion has a loaded or
		/// assigned entity, a different value raises ForeignKeyReferenceAlreadyHasValueException.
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
					if (this._Matiere_NomCommunBlockGestion.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdBlockGestion = value;
					this.SendPropertyChanged("IdBlockGestion");
				}
			}
		}
		
		/// <summary>
		/// No reference is tied to this column, so the only check is equality.
		/// </summary>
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
		
		/// <summary>
		/// Guarded by _Systeme_Utilisateur: after a user entity is loaded or assigned, only the
		/// Systeme_Utilisateur property may change this key.
		/// </summary>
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_NomCommunGestion_NomCommun", Storage="_Matiere_NomCommun", ThisKey="IdNomCommun", OtherKey="Id", IsForeignKey=true)]
		public Matiere_NomCommun Matiere_NomCommun
		{
			get
			{
				return this._Matiere_NomCommun.Entity;
			}
			set
			{
				Matiere_NomCommun previousValue = this._Matiere_NomCommun.Entity;
				if (((previousValue != value) 
							|| (this._Matiere_NomCommun.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_NomCommun.Entity = null;
						previousValue.Matiere_NomCommunGestion.Remove(this);
					}
					this._Matiere_NomCommun.Entity = value;
					if ((value != null))
					{
						value.Matiere_NomCommunGestion.Add(this);
						this._IdNomCommun = value.Id;
					}
					else
					{
						this._IdNomCommun = default(int);
					}
					this.SendPropertyChanged("Matiere_NomCommun");
				}
			}
		}
		
		/// <summary>
		/// Moves this row from the old block's Matiere_NomCommunGestion collection to the new
		/// one's, then copies the block's short Id into _IdBlockGestion.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_NomCommunGestion_NomCommunBlockGestion", Storage="_Matiere_NomCommunBlockGestion", ThisKey="IdBlockGestion", OtherKey="Id", IsForeignKey=true)]
		public Matiere_NomCommunBlockGestion Matiere_NomCommunBlockGestion
		{
			get
			{
				return this._Matiere_NomCommunBlockGestion.Entity;
			}
			set
			{
				Matiere_NomCommunBlockGestion previousValue = this._Matiere_NomCommunBlockGestion.Entity;
				// Example: the old block is B1 and the new one is B2, so the test is true and the
				// row moves. Setting B2 again once it is assigned fails both tests, and no notice
				// is raised.
				if (((previousValue != value) 
							|| (this._Matiere_NomCommunBlockGestion.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_NomCommunBlockGestion.Entity = null;
						previousValue.Matiere_NomCommunGestion.Remove(this);
					}
					this._Matiere_NomCommunBlockGestion.Entity = value;
					if ((value != null))
					{
						value.Matiere_NomCommunGestion.Add(this);
						// The Id is read at this moment, so the key holds whatever value the block
						// carries when it is assigned.
						this._IdBlockGestion = value.Id;
					}
					else
					{
						this._IdBlockGestion = default(short);
					}
					this.SendPropertyChanged("Matiere_NomCommunBlockGestion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_NomCommunGestion_Utilisateur", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateur", OtherKey="Id", IsForeignKey=true)]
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
						// The row leaves the previous user's collection only after the reference
						// has been set to null.
						previousValue.Matiere_NomCommunGestion.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Matiere_NomCommunGestion.Add(this);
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
		/// Fires before the field changes, with the shared empty-name args.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Fires after the field changes and names the member that changed.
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
