/*
 * Maps each row of the Matiere.SerieForme table: one XML form of a Matiere_Serie, with a type, a
 * rank and an optional XML subdivision. Setters raise PropertyChanging and PropertyChanged around
 * each real change so LINQ to SQL can record original values. The Matiere_Serie and
 * Global_TypeForme references keep their parent collections and the IdSerie and IdTypeForme keys
 * in step, and the raw keys are locked once a reference is loaded or assigned. GetFormeNormee and
 * GetFormeNormeeTete pass Forme to FormeXml.FormeNormeeSerie, the first with Subdivision and the
 * second with null.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Xml.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services.FormeHelpers;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Matiere.SerieForme")]
	public class Matiere_SerieForme : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		/// <summary>
		/// Every PropertyChanging from this class reuses this empty-named argument, so the event
		/// never identifies the property.
		/// </summary>
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);

		private int _Id;

		private int _IdSerie;

		private byte _IdTypeForme;

		private byte _RangForme;

		private System.Xml.Linq.XElement _Forme;

		private bool _ExisteSubdivision;

		private System.Xml.Linq.XElement _Subdivision;

		private System.Data.Linq.Binary _Version;

		private EntityRef<Matiere_Serie> _Matiere_Serie;

		private EntityRef<Global_TypeForme> _Global_TypeForme;

		public Matiere_SerieForme()
		{
			// With no loaded or assigned value, the first assignment of either association always
			// passes its guard.
			this._Matiere_Serie = default(EntityRef<Matiere_Serie>);
			this._Global_TypeForme = default(EntityRef<Global_TypeForme>);
		}

		public string GetFormeNormee()
		{
			// The two methods differ only in whether Subdivision or null is passed as the second
			// argument.
			return FormeXml.FormeNormeeSerie(Forme, Subdivision);
		}

		public string GetFormeNormeeTete()
		{
			return FormeXml.FormeNormeeSerie(Forme, null);
		}

		/// <summary>
		/// An identity column: AutoSync.OnInsert copies the database value back after insert, so Id
		/// is not meaningful before SubmitChanges.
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdSerie", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					// After Matiere_Serie is loaded or assigned, a different IdSerie throws
					// ForeignKeyReferenceAlreadyHasValueException; assign Matiere_Serie instead.
					if (this._Matiere_Serie.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdSerie = value;
					this.SendPropertyChanged("IdSerie");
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
					// Likewise, once Global_TypeForme is loaded or assigned, move the row to
					// another type through that reference.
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

		/// <summary>
		/// The byte type already limits the rank to 0 to 255, matching the TinyInt column.
		/// </summary>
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
				// XElement is compared by reference: replacing it with an equal copy still fires
				// both events, while mutating it in place fires neither.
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
				if ((this._ExisteSubdivision != value))
				{
					this.SendPropertyChanging();
					this._ExisteSubdivision = value;
					this.SendPropertyChanged("ExisteSubdivision");
				}
			}
		}

		/// <summary>
		/// Nullable XML; nothing here makes it agree with ExisteSubdivision.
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
		/// The only column compared on update or delete, because it is marked IsVersion and every
		/// other column has UpdateCheck.Never. The database issues a new value on each write, and
		/// AutoSync.Always reloads it.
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SerieForme_Serie", Storage="_Matiere_Serie", ThisKey="IdSerie", OtherKey="Id", IsForeignKey=true)]
		public Matiere_Serie Matiere_Serie
		{
			get
			{
				return this._Matiere_Serie.Entity;
			}
			set
			{
				Matiere_Serie previousValue = this._Matiere_Serie.Entity;
				// Also runs on the first assignment, even of null, because nothing was loaded or
				// assigned before.
				if (((previousValue != value) 
							|| (this._Matiere_Serie.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing first means that a callback from the old parent's set that
						// assigns null back finds previousValue equal to value and stops.
						this._Matiere_Serie.Entity = null;
						previousValue.Matiere_SerieForme.Remove(this);
					}
					this._Matiere_Serie.Entity = value;
					if ((value != null))
					{
						value.Matiere_SerieForme.Add(this);
						// Copies the parent's key straight into the field, since the IdSerie
						// setter would now throw.
						this._IdSerie = value.Id;
					}
					else
					{
						// With no parent the key falls back to 0.
						this._IdSerie = default(int);
					}
					this.SendPropertyChanged("Matiere_Serie");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SerieForme_TypeForme", Storage="_Global_TypeForme", ThisKey="IdTypeForme", OtherKey="Id", IsForeignKey=true)]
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
						// Removes the row from the old type's Matiere_SerieForme collection before
						// the new type is attached.
						previousValue.Matiere_SerieForme.Remove(this);
					}
					this._Global_TypeForme.Entity = value;
					if ((value != null))
					{
						value.Matiere_SerieForme.Add(this);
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

		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// Fired before the write so a tracker can still see the old value.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// Each call carries the changed property's name in new event arguments.
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
