/*
 * Maps rows of the Lot.Carton table to objects that LINQ to SQL can load, track and save. Each
 * column setter acts only when the new value differs: it raises PropertyChanging before the write
 * and PropertyChanged after it, which is how change tracking learns what to update. The class also
 * holds both ends of two associations. One is the Systeme_Utilisateur found through
 * IdUtilisateurCreation. The other is the Lot_Lot rows whose IdCarton matches Id, kept in step by
 * the association setter and by the EntitySet callbacks wired in the constructor.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Lot.Carton")]
	public class Lot_Carton : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Every PropertyChanging call shares this one argument, so nothing is allocated per
		/// change; its empty name tells listeners only that something is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _LibelleFr;
		
		private int _IdUtilisateurCreation;
		
		private System.DateTime _DateCreation;
		
		private System.Nullable<System.DateTime> _DateFermeture;
		
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;

		private EntitySet<Lot_Lot> _Lot_Lot;

		public Lot_Carton()
		{
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._Lot_Lot = new EntitySet<Lot_Lot>(new Action<Lot_Lot>(this.attach_Lot_Lot), new Action<Lot_Lot>(this.detach_Lot_Lot));
		}
		
		/// <summary>
		/// The database generates Id and AutoSync.OnInsert reads it back after the insert, so a
		/// carton built in code holds 0 here until then unless it is set.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(128) NOT NULL", CanBeNull=false)]
		public string LibelleFr
		{
			get
			{
				return this._LibelleFr;
			}
			set
			{
				if ((this._LibelleFr != value))
				{
					this.SendPropertyChanging();
					this._LibelleFr = value;
					this.SendPropertyChanged("LibelleFr");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateurCreation", DbType="Int NOT NULL")]
		public int IdUtilisateurCreation
		{
			get
			{
				return this._IdUtilisateurCreation;
			}
			set
			{
				if ((this._IdUtilisateurCreation != value))
				{
					// Once the user reference is loaded or assigned, a new raw key would disagree
					// with it, so this throws; move the carton through Systeme_Utilisateur
					// instead.
					if (this._Systeme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdUtilisateurCreation = value;
					this.SendPropertyChanged("IdUtilisateurCreation");
				}
			}
		}
		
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateFermeture", DbType="DateTime")]
		public System.Nullable<System.DateTime> DateFermeture
		{
			get
			{
				return this._DateFermeture;
			}
			set
			{
				if ((this._DateFermeture != value))
				{
					this.SendPropertyChanging();
					this._DateFermeture = value;
					this.SendPropertyChanged("DateFermeture");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Carton_UtilisateurCreation", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateurCreation", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Utilisateur Systeme_Utilisateur
		{
			get
			{
				return this._Systeme_Utilisateur.Entity;
			}
			set
			{
				Systeme_Utilisateur previousValue = this._Systeme_Utilisateur.Entity;
				// The block also runs when the reference was never loaded or assigned, so a first
				// assignment takes effect even when it is null.
				if (((previousValue != value) 
							|| (this._Systeme_Utilisateur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Systeme_Utilisateur.Entity = null;
						previousValue.Lot_Carton.Remove(this);
					}
					// The new user is stored before Add, so if Add calls back into this setter
					// with the same user, the guard above finds it equal and already assigned and
					// stops.
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Lot_Carton.Add(this);
						// The key is written to the field directly, bypassing the key setter's
						// exception: a user whose Id is 7 sets the key to 7, and null sets it to
						// 0.
						this._IdUtilisateurCreation = value.Id;
					}
					else
					{
						this._IdUtilisateurCreation = default(int);
					}
					this.SendPropertyChanged("Systeme_Utilisateur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Lot_Carton", Storage="_Lot_Lot", ThisKey="Id", OtherKey="IdCarton", DeleteRule="NO ACTION")]
		public EntitySet<Lot_Lot> Lot_Lot
		{
			get
			{
				return this._Lot_Lot;
			}
			set
			{
				// Assign replaces the contents rather than the instance, so the attach and detach
				// callbacks stay wired.
				this._Lot_Lot.Assign(value);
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

        #region Attachement et détachement
		/// <summary>
		/// The EntitySet runs these on add and on remove; they point each child's Lot_Carton at
		/// this carton or clear it, so both ends agree.
		/// </summary>
		private void attach_Lot_Lot(Lot_Lot entity)
		{
			this.SendPropertyChanging();
			entity.Lot_Carton = this;
		}
		
		private void detach_Lot_Lot(Lot_Lot entity)
		{
			this.SendPropertyChanging();
			entity.Lot_Carton = null;
		}
        #endregion
	}
}
#pragma warning restore 1591
