/*
 * Maps a row of the Produit.Produit table and owns the collection of Produit_Resultat rows that
 * point to it through IdProduit. Scalar properties follow one pattern: return early on an equal
 * value, else raise PropertyChanging, store, and raise PropertyChanged. The Produit_Resultat set
 * is wired in the constructor to attach and detach callbacks. These set or clear each child's
 * Produit_Produit reference, so adding or removing a child here also updates the child's foreign
 * key through the child's own setter.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Produit.Produit")]
	public class Produit_Produit : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private System.DateTime _QuandCreation;
		
		private int _QuiCreation;
		
		private string _Nom;
		
		private bool _Actif;
		
		private System.Data.Linq.Binary _Requete;
		
		private byte _IdTypeResultat;
		
		private int _MaxItems;
		
		private int _SortField;
		
		private bool _SortDescending;
		
		private System.DateTime _NextMinDateRange;
		
		private System.Data.Linq.Binary _Schedule;
		
		/// <summary>
		/// Children whose IdProduit equals this Id, filled from the database on demand or by adding
		/// entities.
		/// </summary>
		private EntitySet<Produit_Resultat> _Produit_Resultat;
    
        public Produit_Produit()
		{
			// The callbacks keep both ends of the association in step: Add on this set calls
			// attach_Produit_Resultat and Remove calls detach_Produit_Resultat.
			this._Produit_Resultat = new EntitySet<Produit_Resultat>(new Action<Produit_Resultat>(this.attach_Produit_Resultat), new Action<Produit_Resultat>(this.detach_Produit_Resultat));
		}
		
		/// <summary>
		/// IsDbGenerated with AutoSync.OnInsert: the database assigns Id on insert and LINQ to SQL
		/// reads it back after SubmitChanges, so a new product holds 0 until then.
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
                    SendPropertyChanging();
					this._Id = value;
					SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandCreation", DbType="DateTime NOT NULL")]
		public System.DateTime QuandCreation
		{
			get
			{
				return this._QuandCreation;
			}
			set
			{
				if ((this._QuandCreation != value))
				{
                    SendPropertyChanging();
					this._QuandCreation = value;
					SendPropertyChanged("QuandCreation");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuiCreation", DbType="Int NOT NULL")]
		public int QuiCreation
		{
			get
			{
				return this._QuiCreation;
			}
			set
			{
				if ((this._QuiCreation != value))
				{
                    SendPropertyChanging();
					this._QuiCreation = value;
					SendPropertyChanged("QuiCreation");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Nom", DbType="NVarChar(128) NOT NULL", CanBeNull=false)]
		public string Nom
		{
			get
			{
				return this._Nom;
			}
			set
			{
				if ((this._Nom != value))
				{
                    SendPropertyChanging();
					this._Nom = value;
					SendPropertyChanged("Nom");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Actif", DbType="Bit NOT NULL")]
		public bool Actif
		{
			get
			{
				return this._Actif;
			}
			set
			{
				if ((this._Actif != value))
				{
                    SendPropertyChanging();
					this._Actif = value;
					SendPropertyChanged("Actif");
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never keeps this large binary out of the WHERE clause LINQ to SQL builds for
		/// optimistic concurrency on update, so a concurrent change to it is not detected.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Requete", DbType="VarBinary(MAX) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary Requete
		{
			get
			{
				return this._Requete;
			}
			set
			{
				// Binary's != compares contents, so assigning a new Binary holding the same bytes
				// raises no events and stores nothing.
				if ((this._Requete != value))
				{
                    SendPropertyChanging();
					this._Requete = value;
					SendPropertyChanged("Requete");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeResultat", DbType="TinyInt NOT NULL")]
		public byte IdTypeResultat
		{
			get
			{
				return this._IdTypeResultat;
			}
			set
			{
				if ((this._IdTypeResultat != value))
				{
                    SendPropertyChanging();
					this._IdTypeResultat = value;
					SendPropertyChanged("IdTypeResultat");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaxItems", DbType="Int NOT NULL")]
		public int MaxItems
		{
			get
			{
				return this._MaxItems;
			}
			set
			{
				if ((this._MaxItems != value))
				{
                    SendPropertyChanging();
					this._MaxItems = value;
					SendPropertyChanged("MaxItems");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SortField", DbType="Int NOT NULL")]
		public int SortField
		{
			get
			{
				return this._SortField;
			}
			set
			{
				if ((this._SortField != value))
				{
                    SendPropertyChanging();
					this._SortField = value;
					SendPropertyChanged("SortField");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SortDescending", DbType="Bit NOT NULL")]
		public bool SortDescending
		{
			get
			{
				return this._SortDescending;
			}
			set
			{
				if ((this._SortDescending != value))
				{
                    SendPropertyChanging();
					this._SortDescending = value;
					SendPropertyChanged("SortDescending");
				}
			}
		}
		
		/// <summary>
		/// The column type is Date, so any time of day on the DateTime is dropped when stored and
		/// comes back as midnight.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NextMinDateRange", DbType="Date NOT NULL")]
		public System.DateTime NextMinDateRange
		{
			get
			{
				return this._NextMinDateRange;
			}
			set
			{
				if ((this._NextMinDateRange != value))
				{
                    SendPropertyChanging();
					this._NextMinDateRange = value;
					SendPropertyChanged("NextMinDateRange");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Schedule", DbType="VarBinary(MAX) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary Schedule
		{
			get
			{
				return this._Schedule;
			}
			set
			{
				if ((this._Schedule != value))
				{
                    SendPropertyChanging();
					this._Schedule = value;
					SendPropertyChanged("Schedule");
				}
			}
		}
		
		/// <summary>
		/// One-to-many link in which ThisKey Id matches each child's IdProduit. DeleteRule records
		/// a cascade on the foreign key, so deleting a product row in the database also removes its
		/// result rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Resultat_Produit", Storage="_Produit_Resultat", ThisKey="Id", OtherKey="IdProduit", DeleteRule="CASCADE")]
		public EntitySet<Produit_Resultat> Produit_Resultat
		{
			get
			{
				return this._Produit_Resultat;
			}
			set
			{
				// Assign replaces the current contents with value's items, so removed children go
				// through detach and new ones through attach.
				this._Produit_Resultat.Assign(value);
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
		
		/// <summary>
		/// Marks this parent as changing, then sets the child's back-reference, whose setter also
		/// copies this Id into the child's IdProduit. When the add started from the child's own
		/// setter, that reference already equals this and the call changes nothing.
		/// </summary>
		private void attach_Produit_Resultat(Produit_Resultat entity)
		{
			this.SendPropertyChanging();
			entity.Produit_Produit = this;
		}
		
		/// <summary>
		/// Clearing the back-reference sets the child's IdProduit to 0. Because that association
		/// has DeleteOnNull, LINQ to SQL deletes the orphaned child at SubmitChanges.
		/// </summary>
		private void detach_Produit_Resultat(Produit_Resultat entity)
		{
			this.SendPropertyChanging();
			entity.Produit_Produit = null;
		}
	}
}
