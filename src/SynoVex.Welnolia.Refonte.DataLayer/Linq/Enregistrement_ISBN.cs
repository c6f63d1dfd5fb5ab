/*
 * Maps rows of the Enregistrement.ISBN table to objects for LINQ to SQL, with one property per
 * column plus a foreign-key link to Enregistrement_Fiche. A setter does nothing when the new value
 * equals the stored one; otherwise it raises PropertyChanging, stores the value, then raises
 * PropertyChanged with the property name. IdEnregistrement and the Enregistrement_Fiche reference
 * share the same key field. Setting the reference copies the fiche's key into it, and once the
 * reference is loaded or assigned, changing the raw key throws.
 */
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[Table(Name = "Enregistrement.ISBN")]
	public class Enregistrement_ISBN : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// These constants restate the Char(13) and Char(1) NOT NULL column definitions below; no
		/// setter in this class checks a value against them.
		/// </summary>
		public const int ISBN_DbLength = 13;
		public const bool ISBN_DbCanBeNull = false;
		public const int Type_DbLength = 1;
		public const bool Type_DbCanBeNull = false;

		/// <summary>
		/// PropertyChanging is raised with this one shared instance carrying an empty name, so no
		/// object is allocated per change; only PropertyChanged names the property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

		private int _Id;
		private int _IdEnregistrement;
		private int _Rang;
		private string _ISBN;
		private string _Type;
		private bool _InPrint;

		private EntityRef<Enregistrement_Fiche> _Enregistrement_Fiche;

		public Enregistrement_ISBN()
		{
			// A default EntityRef has no loaded or assigned value, so IdEnregistrement can be set
			// freely until Enregistrement_Fiche is assigned or loaded.
			_Enregistrement_Fiche = default(EntityRef<Enregistrement_Fiche>);
		}

		/// <summary>
		/// The database generates this identity value, and AutoSync.OnInsert reads it back into _Id
		/// after the row is inserted.
		/// </summary>
		[Column(Storage = "_Id", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				if (this._Id != value)
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}

		[Column(Storage = "_IdEnregistrement", DbType = "Int NOT NULL")]
		public int IdEnregistrement
		{
			get
			{
				return this._IdEnregistrement;
			}
			set
			{
				if (this._IdEnregistrement != value)
				{
					// Once the fiche reference holds a value, the key can only change through
					// Enregistrement_Fiche, which keeps key and reference in agreement.
					if (this._Enregistrement_Fiche.HasLoadedOrAssignedValue)
					{
						throw new ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdEnregistrement = value;
					this.SendPropertyChanged("IdEnregistrement");
				}
			}
		}

		[Column(Storage = "_Rang", DbType = "Int NOT NULL")]
		public int Rang
		{
			get
			{
				return this._Rang;
			}
			set
			{
				if (this._Rang != value)
				{
					this.SendPropertyChanging();
					this._Rang = value;
					this.SendPropertyChanged("Rang");
				}
			}
		}

		[Column(Storage = "_ISBN", DbType = "Char(13) NOT NULL", CanBeNull = false)]
		public string ISBN
		{
			get
			{
				return this._ISBN;
			}
			set
			{
				if (this._ISBN != value)
				{
					this.SendPropertyChanging();
					this._ISBN = value;
					this.SendPropertyChanged("ISBN");
				}
			}
		}

		[Column(Storage = "_Type", DbType = "Char(1) NOT NULL", CanBeNull = false)]
		public string Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				if (this._Type != value)
				{
					this.SendPropertyChanging();
					this._Type = value;
					this.SendPropertyChanged("Type");
				}
			}
		}

		[Column(Storage = "_InPrint", DbType = "Bit NOT NULL")]
		public bool InPrint
		{
			get
			{
				return this._InPrint;
			}
			set
			{
				if (this._InPrint != value)
				{
					this.SendPropertyChanging();
					this._InPrint = value;
					this.SendPropertyChanged("InPrint");
				}
			}
		}

		[Association(Name = "FK_ISBN_Fiche", Storage = "_Enregistrement_Fiche", ThisKey = "IdEnregistrement", OtherKey = "IdEnregistrement", IsForeignKey = true)]
		public Enregistrement_Fiche Enregistrement_Fiche
		{
			get
			{
				return this._Enregistrement_Fiche.Entity;
			}
			set
			{
				Enregistrement_Fiche previousValue = this._Enregistrement_Fiche.Entity;
				// A reference never loaded or assigned is processed even when the value is
				// unchanged, so a first assignment, even of null, still marks it as assigned.
				if (((previousValue != value)
							|| (this._Enregistrement_Fiche.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// The reference is cleared before this row is removed from the previous
					// fiche's collection, so it is already null while that collection changes.
					if ((previousValue != null))
					{
						this._Enregistrement_Fiche.Entity = null;
						previousValue.Enregistrement_ISBN.Remove(this);
					}
					this._Enregistrement_Fiche.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_ISBN.Add(this);
						// The key is written to the field, not through IdEnregistrement, whose
						// guard would throw now that the reference is assigned; a fiche with
						// IdEnregistrement 42 sets the key to 42.
						this._IdEnregistrement = value.IdEnregistrement;
					}
					else
					{
						// Assigning null resets the key to 0.
						this._IdEnregistrement = default(int);
					}
					this.SendPropertyChanged("Enregistrement_Fiche");
				}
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

		/// <summary>
		/// Allocates a new args object per call carrying the property name.
		/// </summary>
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
