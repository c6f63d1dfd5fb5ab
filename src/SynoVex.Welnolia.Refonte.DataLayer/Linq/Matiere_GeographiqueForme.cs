/*
 * Maps one row of the Matiere.GeographiqueForme table for LINQ to SQL: an XML form, an optional
 * XML subdivision, a rank and two foreign keys. Normalized and sorted strings are built by handing
 * Forme and Subdivision to FH.FormeXml. Each property setter acts only on a real change, raising
 * PropertyChanging before the write and PropertyChanged after it so the change tracker sees it.
 * The two association setters keep the key columns, the references and the parents' child
 * collections in step.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Xml.Linq;

using FH = SynoVex.Welnolia.Refonte.DataLayer.Services.FormeHelpers;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[Table(Name="Matiere.GeographiqueForme")]
	public class Matiere_GeographiqueForme: EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private int _Id;

		private int _IdGeographique;

		private byte _IdTypeForme;

		private byte _RangForme;

		private XElement _Forme;

		private bool _ExisteSubdivision;

		private XElement _Subdivision;

		private Binary _Version;

		private EntityRef<Matiere_Geographique> _Matiere_Geographique;

		private EntityRef<Global_TypeForme> _Global_TypeForme;

		/// <summary>
		/// Passes both Forme and Subdivision, so the subdivision part is included whenever
		/// Subdivision is set.
		/// </summary>
		public string GetFormeNormee()
		{
			return FH.FormeXml.FormeNormeeGeographique(Forme, Subdivision);
		}
		/// <summary>
		/// Passes null for the subdivision, so the result is built from the head form alone even
		/// when Subdivision holds data.
		/// </summary>
		public string GetFormeNormeeTete()
		{
			return FH.FormeXml.FormeNormeeGeographique(Forme, null);
		}
        /// <summary>
        /// Delivers a list of normed Formes
        /// </summary>
        /// <returns></returns>
        public IList<string> SortFormes()
        {
            return FH.FormeXml.SortFormesGeographique(Forme, Subdivision);
        }

		/// <summary>
		/// A default EntityRef is neither loaded nor assigned, which lets the key setters below
		/// accept values until a reference is attached or loaded.
		/// </summary>
		public Matiere_GeographiqueForme()
		{
			this._Matiere_Geographique = default(EntityRef<Matiere_Geographique>);
			this._Global_TypeForme = default(EntityRef<Global_TypeForme>);
		}

		/// <summary>
		/// Filled in by the database on insert and read back then; UpdateCheck.Never keeps it out
		/// of the WHERE clause of updates.
		/// </summary>
		[Column(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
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

		[Column(Storage="_IdGeographique", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdGeographique
		{
			get
			{
				return this._IdGeographique;
			}
			set
			{
				if ((this._IdGeographique != value))
				{
					// Once the parent reference is loaded or assigned, the raw key can no longer
					// be changed here; set Matiere_Geographique instead, which writes the key
					// itself.
					if (this._Matiere_Geographique.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdGeographique = value;
					this.SendPropertyChanged("IdGeographique");
				}
			}
		}

		[Column(Storage="_IdTypeForme", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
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

		[Column(Storage="_RangForme", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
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

		[Column(Storage="_Forme", DbType="Xml NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public XElement Forme
		{
			get
			{
				return this._Forme;
			}
			set
			{
				// XElement has no equality operator, so this compares references: a new element
				// with the same content still raises both events, while editing the current
				// element in place raises none.
				if ((this._Forme != value))
				{
					this.SendPropertyChanging();
					this._Forme = value;
					this.SendPropertyChanged("Forme");
				}
			}
		}

		[Column(Storage="_ExisteSubdivision", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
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

		[Column(Storage="_Subdivision", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public XElement Subdivision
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
		/// Row version generated by the server and refreshed after every insert and update; as the
		/// version member it is what LINQ to SQL checks for conflicting updates, alongside the
		/// other columns being marked UpdateCheck.Never.
		/// </summary>
		[Column(Storage="_Version", AutoSync=AutoSync.Always, DbType="rowversion NOT NULL", CanBeNull=false, IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public Binary Version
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

		[Association(Name="FK_GeographiqueForme_Geographique", Storage="_Matiere_Geographique", ThisKey="IdGeographique", OtherKey="Id", IsForeignKey=true)]
		public Matiere_Geographique Matiere_Geographique
		{
			get
			{
				return this._Matiere_Geographique.Entity;
			}
			set
			{
				Matiere_Geographique previousValue = this._Matiere_Geographique.Entity;
				// The second test makes the first assignment run even when value equals the
				// current entity, for example null, so the reference becomes marked as assigned.
				if (((previousValue != value) 
							|| (this._Matiere_Geographique.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old parent's collection drops this
						// row, so the row no longer points at that parent during the removal.
						this._Matiere_Geographique.Entity = null;
						previousValue.Matiere_GeographiqueForme.Remove(this);
					}
					this._Matiere_Geographique.Entity = value;
					if ((value != null))
					{
						value.Matiere_GeographiqueForme.Add(this);
						// Writes the field directly, skipping the IdGeographique setter and its
						// exception; e.g. a parent with Id 42 makes IdGeographique 42, and null
						// resets it to 0.
						this._IdGeographique = value.Id;
					}
					else
					{
						this._IdGeographique = default(int);
					}
					this.SendPropertyChanged("Matiere_Geographique");
				}
			}
		}

		[Association(Name="FK_GeographiqueForme_TypeForme", Storage="_Global_TypeForme", ThisKey="IdTypeForme", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Matiere_GeographiqueForme.Remove(this);
					}
					this._Global_TypeForme.Entity = value;
					if ((value != null))
					{
						value.Matiere_GeographiqueForme.Add(this);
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
		/// One shared instance with an empty property name is reused for every PropertyChanging
		/// call, so listeners are not told which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
