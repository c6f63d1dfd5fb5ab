/*
 * Maps one row of the Matiere.ChronologiqueForme table as a LINQ to SQL entity: an identity key,
 * the parent chronological row, a forme type, a rank, the forme as XML, an optional XML
 * subdivision and a rowversion. The two foreign-key ids are guarded so they can change only while
 * their association is neither loaded nor assigned. Otherwise the association properties move this
 * row between the parents' collections and copy the parent's Id into the key field. The
 * customization methods hand the Forme and Subdivision XML to FormeXml to build normalized strings
 * or a sorted list of formes.
 */
using System.Collections.Generic;
using Xml = System.Xml.Linq;

using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataLayer.Services.FormeHelpers;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data;
	using System.Data.Linq;
	using global::System.Data.Linq.Mapping;
	using global::System.Diagnostics;
	using global::System.ComponentModel;
	using global::System.Xml.Linq;
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Matiere.ChronologiqueForme")]
	public class Matiere_ChronologiqueForme : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

		private int _Id;

		private int _IdChronologique;

		private byte _IdTypeForme;

		private byte _RangForme;

		private Xml.XElement _Forme;

		private bool _ExisteSubdivision;

		private Xml.XElement _Subdivision;

		private global::System.Data.Linq.Binary _Version;

		private EntityRef<Matiere_Chronologique> _Matiere_Chronologique;

		private EntityRef<Global_TypeForme> _Global_TypeForme;

		#region Customizations

		/// <summary>
		/// Combines the head forme with its subdivision. When Subdivision is null, this makes the
		/// same call as GetFormeNormeeTete.
		/// </summary>
		public string GetFormeNormee()
		{
			return FormeXml.FormeNormeeChronologique(Forme, Subdivision);
		}

		/// <summary>
		/// Passes null instead of Subdivision so only the head forme is used, even when
		/// ExisteSubdivision is true.
		/// </summary>
		public string GetFormeNormeeTete()
		{
			return FormeXml.FormeNormeeChronologique(Forme, null);
		}

		public IList<string> SortFormes()
		{
			return FormeXml.SortFormesChronologique(Forme, Subdivision);
		}
		#endregion
		
		/// <summary>
		/// Default EntityRefs start neither loaded nor assigned, which is what lets the key setters
		/// accept an id before any parent object is attached.
		/// </summary>
		public Matiere_ChronologiqueForme()
		{
			this._Matiere_Chronologique = default(EntityRef<Matiere_Chronologique>);
			this._Global_TypeForme = default(EntityRef<Global_TypeForme>);
		}
		
		/// <summary>
		/// SQL Server IDENTITY fills this on insert, and AutoSync.OnInsert reads it back. Until the
		/// row is submitted it holds 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(AutoSync=AutoSync.OnInsert, Storage="_Id", DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdChronologique", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdChronologique
		{
			get
			{
				return this._IdChronologique;
			}
			// Throws ForeignKeyReferenceAlreadyHasValueException once Matiere_Chronologique has
			// been loaded or assigned. From then on, change the parent through that property,
			// which also rewrites this id.
			set
			{
				if ((this._IdChronologique != value))
				{
					if (this._Matiere_Chronologique.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdChronologique = value;
					this.SendPropertyChanged("IdChronologique");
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
			// Same guard as IdChronologique, tied to the Global_TypeForme association.
			set
			{
				if ((this._IdTypeForme != value))
				{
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
		
		/// <summary>
		/// XElement has no value equality operator, so the comparison below is by reference.
		/// Editing the element in place raises no change events; only assigning a different
		/// instance does.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Forme", DbType="Xml NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public	Xml.XElement Forme
		{
			get
			{
				return this._Forme;
			}
			set
			{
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
		/// Nullable in the table and set independently of ExisteSubdivision; neither setter touches
		/// the other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Subdivision", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public Xml.XElement Subdivision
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
		/// The database refreshes this rowversion after every insert and update (AutoSync.Always).
		/// It is the only IsVersion column and every other column is UpdateCheck.Never, so it alone
		/// decides whether an update meets a concurrency conflict.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Version", AutoSync=AutoSync.Always, DbType="rowversion NOT NULL", CanBeNull=false, IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public global::System.Data.Linq.Binary Version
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ChronologiqueForme_Chronologique", Storage="_Matiere_Chronologique", ThisKey="IdChronologique", OtherKey="Id", IsForeignKey=true)]
		public Matiere_Chronologique Matiere_Chronologique
		{
			get
			{
				return this._Matiere_Chronologique.Entity;
			}
			set
			{
				Matiere_Chronologique previousValue = this._Matiere_Chronologique.Entity;
				// The second test lets a first assignment run even when both old and new values
				// are null, so assigning null still marks the reference as assigned and zeroes
				// IdChronologique.
				if (((previousValue != value) 
							|| (this._Matiere_Chronologique.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// The reference is cleared before the Remove call, so during that call this
					// row no longer points at the old parent.
					if ((previousValue != null))
					{
						this._Matiere_Chronologique.Entity = null;
						previousValue.Matiere_ChronologiqueForme.Remove(this);
					}
					this._Matiere_Chronologique.Entity = value;
					if ((value != null))
					{
						value.Matiere_ChronologiqueForme.Add(this);
						// Copies the parent's key straight into the field, bypassing the guarded
						// IdChronologique setter, which would throw now that the reference is
						// assigned.
						this._IdChronologique = value.Id;
					}
					else
					{
						// With no parent, the key falls back to 0.
						this._IdChronologique = default(int);
					}
					this.SendPropertyChanged("Matiere_Chronologique");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ChronologiqueForme_TypeForme", Storage="_Global_TypeForme", ThisKey="IdTypeForme", OtherKey="Id", IsForeignKey=true)]
		public Global_TypeForme Global_TypeForme
		{
			get
			{
				return this._Global_TypeForme.Entity;
			}
			set
			{
				// Same sequence as Matiere_Chronologique: leave the old type's collection, join
				// the new one, then copy its Id into IdTypeForme or reset it to 0.
				Global_TypeForme previousValue = this._Global_TypeForme.Entity;
				if (((previousValue != value) 
							|| (this._Global_TypeForme.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Global_TypeForme.Entity = null;
						previousValue.Matiere_ChronologiqueForme.Remove(this);
					}
					this._Global_TypeForme.Entity = value;
					if ((value != null))
					{
						value.Matiere_ChronologiqueForme.Add(this);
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

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Fires before any field changes, so a change tracker can record the original values
		/// first.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
