/*
 * Maps rows of the Lucene.IndexActeurJuridique table. Each row has a database-generated Id, an
 * IdActeurJuridique, a Quand timestamp and an IdTypeChangement that points at a
 * Lucene_TypeChangement. The association setter keeps the key and the reference together and adds
 * or removes this row in the referenced object's Lucene_IndexActeurJuridique collection. The key
 * setter refuses changes once the reference is loaded or assigned. Column setters write and raise
 * change events only when the value differs.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Lucene.IndexActeurJuridique")]
	public class Lucene_IndexActeurJuridique : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private byte _IdTypeChangement;
		
		private int _IdActeurJuridique;
		
		private System.DateTime _Quand;
		
		private EntityRef<Lucene_TypeChangement> _Lucene_TypeChangement;

		public Lucene_IndexActeurJuridique()
		{
			this._Lucene_TypeChangement = default(EntityRef<Lucene_TypeChangement>);
		}
		
		/// <summary>
		/// The database generates Id on insert, and AutoSync.OnInsert reads it back.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeChangement", DbType="TinyInt NOT NULL")]
		public byte IdTypeChangement
		{
			get
			{
				return this._IdTypeChangement;
			}
			set
			{
				if ((this._IdTypeChangement != value))
				{
					// Throws once the reference is loaded or assigned, since a different raw key
					// would no longer match it; set Lucene_TypeChangement instead.
					if (this._Lucene_TypeChangement.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTypeChangement = value;
					this.SendPropertyChanged("IdTypeChangement");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdActeurJuridique", DbType="Int NOT NULL")]
		public int IdActeurJuridique
		{
			get
			{
				return this._IdActeurJuridique;
			}
			set
			{
				if ((this._IdActeurJuridique != value))
				{
					this.SendPropertyChanging();
					this._IdActeurJuridique = value;
					this.SendPropertyChanged("IdActeurJuridique");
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexActeurJuridique_TypeChangement", Storage="_Lucene_TypeChangement", ThisKey="IdTypeChangement", OtherKey="Id", IsForeignKey=true)]
		public Lucene_TypeChangement Lucene_TypeChangement
		{
			get
			{
				return this._Lucene_TypeChangement.Entity;
			}
			set
			{
				Lucene_TypeChangement previousValue = this._Lucene_TypeChangement.Entity;
				// The block acts when the value differs or when the reference has never been
				// loaded or assigned, so a first assignment still counts even when it is null.
				if (((previousValue != value) 
							|| (this._Lucene_TypeChangement.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Lucene_TypeChangement.Entity = null;
						previousValue.Lucene_IndexActeurJuridique.Remove(this);
					}
					// The new value is stored before the collection Add, so a call back into this
					// setter with the same object meets the guard and stops.
					this._Lucene_TypeChangement.Entity = value;
					if ((value != null))
					{
						value.Lucene_IndexActeurJuridique.Add(this);
						this._IdTypeChangement = value.Id;
					}
					else
					{
						// With null the key falls back to 0; with a type whose Id is 4 the key
						// above becomes 4, written to the field directly without the key setter's
						// check.
						this._IdTypeChangement = default(byte);
					}
					this.SendPropertyChanged("Lucene_TypeChangement");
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
	}
}
#pragma warning restore 1591
