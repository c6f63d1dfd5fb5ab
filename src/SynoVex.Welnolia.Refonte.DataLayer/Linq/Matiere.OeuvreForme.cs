/*
 * Maps each row of the Matiere.OeuvreForme table to an object that LINQ to SQL can track. Each
 * column setter writes its backing field only when the value differs, and it raises
 * PropertyChanging before the write and PropertyChanged after it. Two foreign-key references tie
 * the row to a Matiere_Oeuvre and a Global_TypeForme. Their setters keep the parent's collection
 * and the raw key field in step, while the raw key setters refuse to change once a reference is
 * loaded or assigned. GetFormeNormee and GetFormeNormeeTete pass the Forme XML, with or without
 * Subdivision, to FormeXml to get a string.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Xml.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services.FormeHelpers;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Matiere.OeuvreForme")]
	public class Matiere_OeuvreForme : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		/// <summary>
		/// A single shared instance with an empty property name is passed on every
		/// PropertyChanging, so listeners learn that the row is about to change but not which
		/// property.
		/// </summary>
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);

		private int _Id;

		private int _IdOeuvre;

		private byte _IdTypeForme;

		private byte _RangForme;

		private System.Xml.Linq.XElement _Forme;

		private bool _ExisteSubdivision;

		private System.Xml.Linq.XElement _Subdivision;

		private System.Data.Linq.Binary _Version;

		private EntityRef<Matiere_Oeuvre> _Matiere_Oeuvre;

		private EntityRef<Global_TypeForme> _Global_TypeForme;

		public Matiere_OeuvreForme()
		{
			// A default EntityRef has no loaded or assigned value, so the first assignment of
			// Matiere_Oeuvre or Global_TypeForme always passes the setter guard, even an
			// assignment of null.
			this._Matiere_Oeuvre = default(EntityRef<Matiere_Oeuvre>);
			this._Global_TypeForme = default(EntityRef<Global_TypeForme>);
		}

		/// <summary>
		/// Sends both XML columns; GetFormeNormeeTete below differs only by passing null in place
		/// of Subdivision.
		/// </summary>
		public string GetFormeNormee()
		{
			return FormeXml.FormeNormeeOeuvre(this.Forme, this.Subdivision);
		}

		public string GetFormeNormeeTete()
		{
			return FormeXml.FormeNormeeOeuvre(this.Forme, null);
		}

		/// <summary>
		/// The database fills this identity key on insert, and AutoSync.OnInsert copies it back
		/// after SubmitChanges, so a new row holds 0 until then unless the key is set by hand.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdOeuvre", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					// Once Matiere_Oeuvre has been loaded or assigned, a different raw key throws;
					// change the parent by assigning Matiere_Oeuvre, which rewrites _IdOeuvre
					// itself.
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeForme", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte IdTypeForme
		{
			get
			{
				return this._IdTypeForme;
			}
			set
			{
				if ((this._IdTypeForme != value))
				{
					// The same rule applies to the type: with Global_TypeForme loaded or assigned,
					// set the reference instead of the key.
					if (this._Global_TypeForme.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTypeForme = value;
					this.SendPropertyChanged("IdTypeForme");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RangForme", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte RangForme
		{
			get
			{
				return this._RangForme;
			}
			set
			{
				if ((this._RangForme != value))
				{
					this.SendPropertyChanging();
					this._RangForme = value;
					this.SendPropertyChanged("RangForme");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Forme", DbType="Xml NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement Forme
		{
			get
			{
				return this._Forme;
			}
			set
			{
				// The comparison is by reference, so assigning a new XElement with identical
				// content still raises both events, while editing the current element in place
				// never reaches this setter.
				if ((this._Forme != value))
				{
					this.SendPropertyChanging();
					this._Forme = value;
					this.SendPropertyChanged("Forme");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExisteSubdivision", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool ExisteSubdivision
		{
			get
			{
				return this._ExisteSubdivision;
			}
			set
			{
				// This flag and Subdivision are set independently; nothing in this class derives
				// one from the other.
				if ((this._ExisteSubdivision != value))
				{
					this.SendPropertyChanging();
					this._ExisteSubdivision = value;
					this.SendPropertyChanged("ExisteSubdivision");
				}
			}
		}

		/// <summary>
		/// The only nullable column. GetFormeNormee forwards whatever it holds, including null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Subdivision", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement Subdivision
		{
			get
			{
				return this._Subdivision;
			}
			set
			{
				if ((this._Subdivision != value))
				{
					this.SendPropertyChanging();
					this._Subdivision = value;
					this.SendPropertyChanged("Subdivision");
				}
			}
		}

		/// <summary>
		/// The rowversion column is marked IsVersion, so LINQ to SQL compares it on update and
		/// delete to detect concurrent edits. AutoSync.Always reloads the new value after every
		/// insert and update. Because every other column has UpdateCheck.Never, this is the only
		/// value compared.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Version", AutoSync=AutoSync.Always, DbType="rowversion NOT NULL", CanBeNull=false, IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary Version
		{
			get
			{
				return this._Version;
			}
			set
			{
				if ((this._Version != value))
				{
					this.SendPropertyChanging();
					this._Version = value;
					this.SendPropertyChanged("Version");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_OeuvreForme_Oeuvre", Storage="_Matiere_Oeuvre", ThisKey="IdOeuvre", OtherKey="Id", IsForeignKey=true)]
		public Matiere_Oeuvre Matiere_Oeuvre
		{
			get
			{
				return this._Matiere_Oeuvre.Entity;
			}
			set
			{
				Matiere_Oeuvre previousValue = this._Matiere_Oeuvre.Entity;
				// Goes ahead when the parent differs or when nothing was loaded or assigned yet.
				if (((previousValue != value) 
							|| (this._Matiere_Oeuvre.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove so that, if the old parent's
						// collection calls back into this setter with null, previousValue and
						// value are both null and the guard stops the recursion.
						this._Matiere_Oeuvre.Entity = null;
						previousValue.Matiere_OeuvreForme.Remove(this);
					}
					this._Matiere_Oeuvre.Entity = value;
					if ((value != null))
					{
						value.Matiere_OeuvreForme.Add(this);
						// Writes the field directly, bypassing the IdOeuvre setter, which would
						// throw now that the reference is assigned.
						this._IdOeuvre = value.Id;
					}
					else
					{
						// Detaching leaves the key at 0, not at the old parent's id.
						this._IdOeuvre = default(int);
					}
					this.SendPropertyChanged("Matiere_Oeuvre");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_OeuvreForme_TypeForme", Storage="_Global_TypeForme", ThisKey="IdTypeForme", OtherKey="Id", IsForeignKey=true)]
		public Global_TypeForme Global_TypeForme
		{
			get
			{
				return this._Global_TypeForme.Entity;
			}
			set
			{
				Global_TypeForme previousValue = this._Global_TypeForme.Entity;
				if (((previousValue != value) 
							|| (this._Global_TypeForme.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Global_TypeForme.Entity = null;
						previousValue.Matiere_OeuvreForme.Remove(this);
					}
					this._Global_TypeForme.Entity = value;
					if ((value != null))
					{
						value.Matiere_OeuvreForme.Add(this);
						// The byte field takes value.Id directly, so Global_TypeForme's key has
						// the same byte range, 0 to 255.
						this._IdTypeForme = value.Id;
					}
					else
					{
						this._IdTypeForme = default(byte);
					}
					this.SendPropertyChanged("Global_TypeForme");
				}
			}
		}

		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raised before any field changes so that a change tracker can still read the original
		/// values.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Allocates fresh event arguments on each call, carrying the name of the property that
		/// changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
