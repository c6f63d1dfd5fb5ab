/*
 * Maps a row of a change log for entries identified by IdMatiere, giving the kind of change
 * through a reference to Export_TypeChangementMatiere and its time in Quand. The database numbers
 * the rows, and the kind key follows its reference once that reference is set. Every setter
 * notifies LINQ to SQL's change tracker before and after a real change.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	/// <summary>
	/// One change of kind IdTypeChangementMatiere recorded at Quand for export.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Export.IndexMatiere")]
	public partial class Export_IndexMatiere : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private byte _IdTypeChangementMatiere;
		
		private int _IdMatiere;
		
		private System.DateTime _Quand;
		
		private EntityRef<Export_TypeChangementMatiere> _Export_TypeChangementMatiere;
		
		public Export_IndexMatiere()
		{
			this._Export_TypeChangementMatiere = default(EntityRef<Export_TypeChangementMatiere>);
		}
		
		/// <summary>
		/// Identity column: the database assigns Id on insert and LINQ to SQL copies it back into
		/// this field, so a new row shows 0 until then.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeChangementMatiere", DbType="TinyInt NOT NULL")]
		public byte IdTypeChangementMatiere
		{
			get
			{
				return this._IdTypeChangementMatiere;
			}
			set
			{
				if ((this._IdTypeChangementMatiere != value))
				{
					// With the kind reference loaded or assigned, the key must change through
					// Export_TypeChangementMatiere. Setting it here would split the key from the
					// object, so the setter throws.
					if (this._Export_TypeChangementMatiere.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTypeChangementMatiere = value;
					this.SendPropertyChanged("IdTypeChangementMatiere");
				}
			}
		}
		
		/// <summary>
		/// A plain int with no association, so this class accepts any number and checks it against
		/// no other table.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdMatiere", DbType="Int NOT NULL")]
		public int IdMatiere
		{
			get
			{
				return this._IdMatiere;
			}
			set
			{
				if ((this._IdMatiere != value))
				{
					this.SendPropertyChanging();
					this._IdMatiere = value;
					this.SendPropertyChanged("IdMatiere");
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexMatiere_TypeChangementMatiere", Storage="_Export_TypeChangementMatiere", ThisKey="IdTypeChangementMatiere", OtherKey="Id", IsForeignKey=true)]
		public Export_TypeChangementMatiere Export_TypeChangementMatiere
		{
			get
			{
				return this._Export_TypeChangementMatiere.Entity;
			}
			set
			{
				Export_TypeChangementMatiere previousValue = this._Export_TypeChangementMatiere.Entity;
				// The second condition runs the body on the first assignment even when old and new
				// are both null, so the reference becomes assigned.
				if (((previousValue != value) 
					|| (this._Export_TypeChangementMatiere.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The old kind loses this row from its Export_IndexMatiere collection only
						// after the reference is cleared, so a re-entrant null assignment finds
						// nothing to do.
						this._Export_TypeChangementMatiere.Entity = null;
						previousValue.Export_IndexMatiere.Remove(this);
					}
					this._Export_TypeChangementMatiere.Entity = value;
					if ((value != null))
					{
						value.Export_IndexMatiere.Add(this);
						// Example: assigning a kind with Id 3 sets IdTypeChangementMatiere to 3;
						// assigning null sets it to 0.
						this._IdTypeChangementMatiere = value.Id;
					}
					else
					{
						this._IdTypeChangementMatiere = default(byte);
					}
					this.SendPropertyChanged("Export_TypeChangementMatiere");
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
