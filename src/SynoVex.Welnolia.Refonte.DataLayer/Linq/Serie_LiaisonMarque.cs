/*
 * Maps one row of the Serie.LiaisonMarque table, which links a Serie_Serie to a Societe_Marque and
 * carries a Rang, an optional DateDebut–DateFin range, and Historique and Coediteur flags. Unlike
 * the other link rows, this one has its own database-generated Id as the primary key. IdSerie and
 * IdMarque are plain foreign-key columns, so the mapping allows the same series–brand pair in
 * several rows, for example one per date range. The reference setters keep each key, its EntityRef
 * and the parent's Serie_LiaisonMarque collection consistent, and every change is announced
 * through PropertyChanging and PropertyChanged.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Serie.LiaisonMarque")]
	public class Serie_LiaisonMarque : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One instance is reused for all PropertyChanging raises; the empty property name signals
		/// a change to the whole entity.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private int _Id;
		private int _IdSerie;
		private int _IdMarque;
		private byte _Rang;
		private System.Nullable<System.DateTime> _DateDebut;
		private System.Nullable<System.DateTime> _DateFin;
		private bool _Historique;
		private bool _Coediteur;
		/// <summary>
		/// Once this is loaded or assigned, IdMarque can no longer be set directly.
		/// </summary>
		private EntityRef<Societe_Marque> _Societe_Marque;
		private EntityRef<Serie_Serie> _Serie_Serie;
		public Serie_LiaisonMarque()
		{
			this._Societe_Marque = default(EntityRef<Societe_Marque>);
			this._Serie_Serie = default(EntityRef<Serie_Serie>);
		}
		/// <summary>
		/// An IDENTITY column: the database assigns the value on insert, and AutoSync.OnInsert
		/// copies it back into _Id after SubmitChanges. Before insert it stays 0.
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
					// Changing the key while a Serie_Serie object is loaded or assigned would
					// split the key from the object, so the setter throws; reassign Serie_Serie
					// instead.
					if (this._Serie_Serie.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					// Announced before the write so change tracking can keep the original value.
					this.SendPropertyChanging();
					this._IdSerie = value;
					this.SendPropertyChanged("IdSerie");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdMarque", DbType="Int NOT NULL")]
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
					if (this._Societe_Marque.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdMarque = value;
					this.SendPropertyChanged("IdMarque");
				}
			}
		}
		/// <summary>
		/// This is a TinyInt column held in a byte, so valid values are 0 to 255.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rang", DbType="TinyInt NOT NULL")]
		public byte Rang
		{
			get
			{
				return this._Rang;
			}
			set
			{
				if ((this._Rang != value))
				{
					this.SendPropertyChanging();
					this._Rang = value;
					this.SendPropertyChanged("Rang");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateDebut", DbType="Date")]
		public System.Nullable<System.DateTime> DateDebut
		{
			get
			{
				return this._DateDebut;
			}
			set
			{
				// Lifted nullable comparison: null against null counts as equal and raises no
				// events, while null against a date counts as a change.
				if ((this._DateDebut != value))
				{
					this.SendPropertyChanging();
					this._DateDebut = value;
					this.SendPropertyChanged("DateDebut");
				}
			}
		}
		/// <summary>
		/// This is a nullable Date column. Null leaves that end of the range open; the setter does
		/// not check it against DateDebut.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateFin", DbType="Date")]
		public System.Nullable<System.DateTime> DateFin
		{
			get
			{
				return this._DateFin;
			}
			set
			{
				if ((this._DateFin != value))
				{
					this.SendPropertyChanging();
					this._DateFin = value;
					this.SendPropertyChanged("DateFin");
				}
			}
		}
		/// <summary>
		/// Bit NOT NULL, so it is never null in the row; a new instance starts as false until it is
		/// set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Historique", DbType="Bit NOT NULL")]
		public bool Historique
		{
			get
			{
				return this._Historique;
			}
			set
			{
				if ((this._Historique != value))
				{
					this.SendPropertyChanging();
					this._Historique = value;
					this.SendPropertyChanged("Historique");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Coediteur", DbType="Bit NOT NULL")]
		public bool Coediteur
		{
			get
			{
				return this._Coediteur;
			}
			set
			{
				if ((this._Coediteur != value))
				{
					this.SendPropertyChanging();
					this._Coediteur = value;
					this.SendPropertyChanged("Coediteur");
				}
			}
		}
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonMarque_Marque", Storage="_Societe_Marque", ThisKey="IdMarque", OtherKey="Id", IsForeignKey=true)]
		public Societe_Marque Societe_Marque
		{
			get
			{
				return this._Societe_Marque.Entity;
			}
			set
			{
				Societe_Marque previousValue = this._Societe_Marque.Entity;
				// A null or unchanged assignment still runs while the reference is neither loaded
				// nor assigned. For example, if IdMarque is 7 and no brand object is loaded,
				// assigning null resets IdMarque to 0.
				if (((previousValue != value) 
							|| (this._Societe_Marque.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove, so a re-entrant call to this
						// setter with null from Remove sees no previous value and an assigned
						// reference, and does nothing.
						this._Societe_Marque.Entity = null;
						previousValue.Serie_LiaisonMarque.Remove(this);
					}
					this._Societe_Marque.Entity = value;
					if ((value != null))
					{
						value.Serie_LiaisonMarque.Add(this);
						// The setter writes the backing field directly: this avoids the IdMarque
						// guard and raises no IdMarque event; only Societe_Marque is announced.
						this._IdMarque = value.Id;
					}
					else
					{
						this._IdMarque = default(int);
					}
					this.SendPropertyChanged("Societe_Marque");
				}
			}
		}
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonMarque_Serie", Storage="_Serie_Serie", ThisKey="IdSerie", OtherKey="Id", IsForeignKey=true)]
		public Serie_Serie Serie_Serie
		{
			get
			{
				return this._Serie_Serie.Entity;
			}
			set
			{
				Serie_Serie previousValue = this._Serie_Serie.Entity;
				if (((previousValue != value) 
							|| (this._Serie_Serie.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Serie_Serie.Entity = null;
						previousValue.Serie_LiaisonMarque.Remove(this);
					}
					this._Serie_Serie.Entity = value;
					if ((value != null))
					{
						value.Serie_LiaisonMarque.Add(this);
						// The key is taken from the new series object. Assigning null instead sets
						// it to 0, which the NOT NULL column stores as is.
						this._IdSerie = value.Id;
					}
					else
					{
						this._IdSerie = default(int);
					}
					this.SendPropertyChanged("Serie_Serie");
				}
			}
		}
		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// The method is virtual so a subclass can change notification; the null check avoids
		/// invoking an event that has no handlers.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		/// <summary>
		/// A new argument is created for each raise because it carries the name of the changed
		/// property.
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
