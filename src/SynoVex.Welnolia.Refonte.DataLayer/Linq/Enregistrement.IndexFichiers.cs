/*
 * Maps one row of the Enregistrement.IndexFichiers table to an object that LINQ to SQL can query,
 * track and write back. Each column setter first checks for an actual change, then raises
 * PropertyChanging, stores the value, raises PropertyChanged and calls its partial hooks, in that
 * order. The file type is held in an EntityRef that is kept in step with the IdTypeFichier key.
 * Setting the reference writes the key, and once the reference is loaded or assigned, the key can
 * no longer be set directly. IdEnregistrement and IdEAN are plain nullable columns with no object
 * link here.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.IndexFichiers")]
	public partial class Enregistrement_IndexFichiers : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared argument is used for every PropertyChanging raise, so no allocation happens
		/// per change. Its empty name only tells listeners that some property of this row is about
		/// to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private System.Nullable<int> _IdEnregistrement;
		
		private System.Nullable<int> _IdEAN;
		
		private byte _IdTypeFichier;
		
		private System.DateTime _Quand;

		/// <summary>
		/// Starts empty, so HasLoadedOrAssignedValue stays false until a type is loaded or
		/// assigned. That flag decides whether the IdTypeFichier setter may run.
		/// </summary>
		private EntityRef<Enregistrement_TypeFichier> _Enregistrement_TypeFichier;

		public Enregistrement_IndexFichiers()
		{
			this._Enregistrement_TypeFichier = default(EntityRef<Enregistrement_TypeFichier>);
			// OnCreated runs after the reference is initialised. If no declaration implements it,
			// the language removes the call.
			OnCreated();
		}
		
		/// <summary>
		/// The database fills this identity key. AutoSync.OnInsert copies the new value back into
		/// the object after an insert, so before that it holds whatever was set, 0 by default.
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
				// Assigning the value already held raises no events and calls no hooks. Every
				// column setter in this class has the same guard.
				if ((this._Id != value))
				{
					this.OnIdChanging(value);
					// Raised before the field is written, so listeners can still read the old
					// value.
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEnregistrement", DbType="Int")]
		public System.Nullable<int> IdEnregistrement
		{
			get
			{
				return this._IdEnregistrement;
			}
			set
			{
				// Comparing nullable values, null to 5 counts as a change and null to null does
				// not.
				if ((this._IdEnregistrement != value))
				{
					this.OnIdEnregistrementChanging(value);
					this.SendPropertyChanging();
					this._IdEnregistrement = value;
					this.SendPropertyChanged("IdEnregistrement");
					this.OnIdEnregistrementChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEAN", DbType="Int")]
		public System.Nullable<int> IdEAN
		{
			get
			{
				return this._IdEAN;
			}
			set
			{
				if ((this._IdEAN != value))
				{
					this.OnIdEANChanging(value);
					this.SendPropertyChanging();
					this._IdEAN = value;
					this.SendPropertyChanged("IdEAN");
					this.OnIdEANChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeFichier", DbType="TinyInt NOT NULL")]
		public byte IdTypeFichier
		{
			get
			{
				return this._IdTypeFichier;
			}
			set
			{
				if ((this._IdTypeFichier != value))
				{
					// Once the reference has been loaded or assigned, the key must change through
					// Enregistrement_TypeFichier. Writing it here would let key and object
					// disagree, so this throws ForeignKeyReferenceAlreadyHasValueException.
					if (this._Enregistrement_TypeFichier.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdTypeFichierChanging(value);
					this.SendPropertyChanging();
					this._IdTypeFichier = value;
					this.SendPropertyChanged("IdTypeFichier");
					this.OnIdTypeFichierChanged();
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
					this.OnQuandChanging(value);
					this.SendPropertyChanging();
					this._Quand = value;
					this.SendPropertyChanged("Quand");
					this.OnQuandChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexFichiers_TypeFichier", Storage="_Enregistrement_TypeFichier", ThisKey="IdTypeFichier", OtherKey="Id", IsForeignKey=true)]
		public Enregistrement_TypeFichier Enregistrement_TypeFichier
		{
			get
			{
				return this._Enregistrement_TypeFichier.Entity;
			}
			set
			{
				Enregistrement_TypeFichier previousValue = this._Enregistrement_TypeFichier.Entity;
				// Goes ahead when the object differs, or when the reference was never loaded or
				// assigned. So a first assignment, even of null, is recorded and sets the key.
				if (((previousValue != value) 
							|| (this._Enregistrement_TypeFichier.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove. If that removal calls back into
						// this setter with null, the call then sees no change and returns.
						this._Enregistrement_TypeFichier.Entity = null;
						previousValue.Enregistrement_IndexFichiers.Remove(this);
					}
					this._Enregistrement_TypeFichier.Entity = value;
					if ((value != null))
					{
						// If Add calls back with this same object, the reference already equals it
						// and nothing happens. The key field is then written directly, bypassing
						// the throwing key setter; a type with Id 3 makes IdTypeFichier 3.
						value.Enregistrement_IndexFichiers.Add(this);
						this._IdTypeFichier = value.Id;
					}
					else
					{
						// With no type, the key falls to 0, the byte default.
						this._IdTypeFichier = default(byte);
					}
					this.SendPropertyChanged("Enregistrement_TypeFichier");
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
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnIdChanging(int value);
		partial void OnIdChanged();
		partial void OnIdEnregistrementChanging(System.Nullable<int> value);
		partial void OnIdEnregistrementChanged();
		partial void OnIdEANChanging(System.Nullable<int> value);
		partial void OnIdEANChanged();
		partial void OnIdTypeFichierChanging(byte value);
		partial void OnIdTypeFichierChanged();
		partial void OnQuandChanging(System.DateTime value);
		partial void OnQuandChanged();
		#endregion
	}
}
