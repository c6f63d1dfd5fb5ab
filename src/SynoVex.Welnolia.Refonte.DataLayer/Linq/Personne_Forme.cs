/*
 * Maps one row of the Personne.Forme table for LINQ to SQL: scalar columns, two XML columns (Forme
 * and the optional Subdivision) and four foreign-key associations, each kept in step with its key
 * column. Every mapped setter skips equal values, raises PropertyChanging before writing and
 * PropertyChanged after, so a DataContext can follow edits. The text properties read the current
 * Forme and Subdivision on each access and pass them to the static Get helpers, which forward to
 * the FormeXml service; no result is cached. Once an association is loaded or assigned, its key
 * column can no longer be changed directly, only through the association property.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Xml.Linq;
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.Constants;
using System.Data.SqlClient;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Personne.Forme")]
	public class Personne_Forme : EntityBase, IFormeAffichable, ISource, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared by every instance; the changing event carries an empty property name, so
		/// listeners learn only that the entity is about to change, not which member.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Id;
		
		private int _IdPersonne;
		
		private byte _IdTypeForme;
		
		private byte _RangForme;
		
		private byte _IdTypeNom;
		
		private byte _IdFormeNom;
		
		private short _IdLangueForme;
		
		/// <summary>
		/// Required XML that FormeNormee, FormeNominale and SortFormes all read at call time.
		/// </summary>
		private System.Xml.Linq.XElement _Forme;

		private System.Data.Linq.Binary _Version;
		
		private string _Migration_AutoriteOne;
		
		private System.Nullable<short> _Migration_AutoriteLevel;
		
		private string _Migration_ListAutoriteObvoLio;
		
		private string _Migration_ListRejeteeObvoLio;
		
		private string _Migration_RejeteeOne;
		
		private System.Nullable<short> _Migration_RejeteeLevel;
		
		/// <summary>
		/// Stored in its own bit column and not derived from Subdivision; setting either one leaves
		/// the other unchanged.
		/// </summary>
		private bool _ExisteSubdivision;
		
		/// <summary>
		/// Optional XML; FormeNormeeTete passes null in its place, so it never reaches that helper
		/// call.
		/// </summary>
		private global::System.Xml.Linq.XElement _Subdivision;
		
		private System.Nullable<bool> _Migration_DeMatiere;

		/// <summary>
		/// Association holders; each HasLoadedOrAssignedValue flag decides whether the matching key
		/// setter may still change its key.
		/// </summary>
		private EntityRef<Personne_FormeNom> _Personne_FormeNom;
		
		private EntityRef<Personne_Personne> _Personne_Personne;
		
		private EntityRef<Global_TypeForme> _Global_TypeForme;
		
		private EntityRef<Personne_TypeNom> _Personne_TypeNom;

		public string FormeNormee
		{
			// Recomputed on every read with no qualifier filter and forLivresHebdo left false.
			get { return GetFormeNormee(Forme, Subdivision); }
		}

		/// <summary>
		/// Passes a filter that returns false only for the date qualifier id, so the helper
		/// receives every qualifier id except that one as valid.
		/// </summary>
		public string FormeNormeeLight => GetFormeNormee(qualif => qualif != Constants.Personne.TypeQualificatif.IdDate);

		public string GetFormeNormee(Func<byte, bool> isValidQualificatif)
        {
            // Lets callers supply their own qualifier filter, while Forme and Subdivision come
            // from this row and forLivresHebdo stays false.
            return GetFormeNormee(Forme, Subdivision, isValidQualificatif);
        }

        public string FormeNormeeTete
		{
			// Passes null instead of Subdivision, so only the Forme XML reaches the helper
			// whatever Subdivision holds.
			get { return GetFormeNormee(Forme, null); }
		}

		public string FormeNominale
		{
			get { return GetFormeNominale(Forme, Subdivision); }
		}

		public IList<string> SortFormes
		{
			// Builds a new list through the helper on every read.
			get { return GetSortFormes(Forme, Subdivision); }
		}

		/// <summary>
		/// Static so callers can format XML without an entity; all four arguments go unchanged to
		/// FormeXml.FormeNormeePersonne, and the instance members above are thin wrappers over it.
		/// </summary>
		public static string GetFormeNormee(XElement forme, XElement subdivision, Func<byte, bool> isValidQualificatif = null, bool forLivresHebdo = false)
		{
			return Services.FormeHelpers.FormeXml.FormeNormeePersonne(forme, subdivision, isValidQualificatif, forLivresHebdo);
		}

		/// <summary>
		/// Static counterpart of FormeNominale, forwarding both elements as given.
		/// </summary>
		public static string GetFormeNominale(XElement forme, XElement subdivision)
		{
			return Services.FormeHelpers.FormeXml.FormeNominalePersonne(forme, subdivision);
		}

		public static IList<string> GetSortFormes(XElement forme, XElement subdivision)
		{
			return Services.FormeHelpers.FormeXml.SortFormesPersonne(forme, subdivision);
		}

		/// <summary>
		/// Cette information est primordiale dans le processus de migration. Elle permet d'identifier la table source.
		/// </summary>
		public Constants.Global.Source Source => Constants.Global.Source.Welnolia;

		/// <summary>
		/// Leaves all four associations unloaded and unassigned, so the key setters accept changes
		/// until a reference is loaded or assigned.
		/// </summary>
		public Personne_Forme()
		{
			this._Personne_FormeNom = default(EntityRef<Personne_FormeNom>);
			this._Personne_Personne = default(EntityRef<Personne_Personne>);
			this._Global_TypeForme = default(EntityRef<Global_TypeForme>);
			this._Personne_TypeNom = default(EntityRef<Personne_TypeNom>);
		}
		
		/// <summary>
		/// Identity key generated by SQL Server; it stays 0 on a new entity until an insert, after
		/// which AutoSync.OnInsert reads the generated value back into _Id.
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
				// Equal values return early, so no change events fire.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdPersonne", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdPersonne
		{
			get
			{
				return this._IdPersonne;
			}
			set
			{
				if ((this._IdPersonne != value))
				{
					// With the Personne_Personne reference loaded or assigned, changing the key
					// alone would leave the two out of step, so this throws; assigning
					// Personne_Personne updates _IdPersonne itself.
					if (this._Personne_Personne.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					// PropertyChanging comes before the write so a listener can still read the old
					// value.
					this.SendPropertyChanging();
					this._IdPersonne = value;
					this.SendPropertyChanged("IdPersonne");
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
					// Same guard as IdPersonne, tied to the Global_TypeForme reference.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeNom", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte IdTypeNom
		{
			get
			{
				return this._IdTypeNom;
			}
			set
			{
				if ((this._IdTypeNom != value))
				{
					// Same guard, tied to the Personne_TypeNom reference.
					if (this._Personne_TypeNom.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTypeNom = value;
					this.SendPropertyChanged("IdTypeNom");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdFormeNom", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte IdFormeNom
		{
			get
			{
				return this._IdFormeNom;
			}
			set
			{
				if ((this._IdFormeNom != value))
				{
					// Same guard, tied to the Personne_FormeNom reference.
					if (this._Personne_FormeNom.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdFormeNom = value;
					this.SendPropertyChanged("IdFormeNom");
				}
			}
		}
		
		/// <summary>
		/// No association uses this key, so the setter has no reference guard.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdLangueForme", DbType="SmallInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public short IdLangueForme
		{
			get
			{
				return this._IdLangueForme;
			}
			set
			{
				if ((this._IdLangueForme != value))
				{
					this.SendPropertyChanging();
					this._IdLangueForme = value;
					this.SendPropertyChanged("IdLangueForme");
				}
			}
		}
		
		/// <summary>
		/// The setter compares references, so assigning a new XElement with identical content still
		/// counts as a change and raises both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Forme", DbType="Xml NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement Forme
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
		
		/// <summary>
		/// Rowversion written by SQL Server on each insert and update; IsVersion makes LINQ to SQL
		/// use it for the optimistic concurrency check while every other column has
		/// UpdateCheck.Never, and AutoSync.Always reloads it after each submit.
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
		
		/// <summary>
		/// Char(8) is fixed length, so SQL Server pads shorter values with trailing spaces and a
		/// value read back may carry them; the same holds for Migration_RejeteeOne.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_AutoriteOne", DbType="Char(8)", UpdateCheck=UpdateCheck.Never)]
		public string Migration_AutoriteOne
		{
			get
			{
				return this._Migration_AutoriteOne;
			}
			set
			{
				if ((this._Migration_AutoriteOne != value))
				{
					this.SendPropertyChanging();
					this._Migration_AutoriteOne = value;
					this.SendPropertyChanged("Migration_AutoriteOne");
				}
			}
		}
		
		/// <summary>
		/// On short? the inequality is true when exactly one side is null, so going from null to 0
		/// counts as a change and raises the events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_AutoriteLevel", DbType="SmallInt", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<short> Migration_AutoriteLevel
		{
			get
			{
				return this._Migration_AutoriteLevel;
			}
			set
			{
				if ((this._Migration_AutoriteLevel != value))
				{
					this.SendPropertyChanging();
					this._Migration_AutoriteLevel = value;
					this.SendPropertyChanged("Migration_AutoriteLevel");
				}
			}
		}
		
		/// <summary>
		/// The column holds at most 500 characters; the setter checks no length, so a longer string
		/// is accepted here and only the database write fails.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_ListAutoriteObvoLio", DbType="NVarChar(500)", UpdateCheck=UpdateCheck.Never)]
		public string Migration_ListAutoriteObvoLio
		{
			get
			{
				return this._Migration_ListAutoriteObvoLio;
			}
			set
			{
				if ((this._Migration_ListAutoriteObvoLio != value))
				{
					this.SendPropertyChanging();
					this._Migration_ListAutoriteObvoLio = value;
					this.SendPropertyChanged("Migration_ListAutoriteObvoLio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_ListRejeteeObvoLio", DbType="NVarChar(500)", UpdateCheck=UpdateCheck.Never)]
		public string Migration_ListRejeteeObvoLio
		{
			get
			{
				return this._Migration_ListRejeteeObvoLio;
			}
			set
			{
				if ((this._Migration_ListRejeteeObvoLio != value))
				{
					this.SendPropertyChanging();
					this._Migration_ListRejeteeObvoLio = value;
					this.SendPropertyChanged("Migration_ListRejeteeObvoLio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_RejeteeOne", DbType="Char(8)", UpdateCheck=UpdateCheck.Never)]
		public string Migration_RejeteeOne
		{
			get
			{
				return this._Migration_RejeteeOne;
			}
			set
			{
				if ((this._Migration_RejeteeOne != value))
				{
					this.SendPropertyChanging();
					this._Migration_RejeteeOne = value;
					this.SendPropertyChanged("Migration_RejeteeOne");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_RejeteeLevel", DbType="SmallInt", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<short> Migration_RejeteeLevel
		{
			get
			{
				return this._Migration_RejeteeLevel;
			}
			set
			{
				if ((this._Migration_RejeteeLevel != value))
				{
					this.SendPropertyChanging();
					this._Migration_RejeteeLevel = value;
					this.SendPropertyChanged("Migration_RejeteeLevel");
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
		/// CanBeNull=true: a row without subdivision holds null here, and the formatting helpers
		/// receive that null as is.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Subdivision", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public global::System.Xml.Linq.XElement Subdivision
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_DeMatiere", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> Migration_DeMatiere
		{
			get
			{
				return this._Migration_DeMatiere;
			}
			set
			{
				if ((this._Migration_DeMatiere != value))
				{
					this.SendPropertyChanging();
					this._Migration_DeMatiere = value;
					this.SendPropertyChanged("Migration_DeMatiere");
				}
			}
		}
		
		/// <summary>
		/// Keeps the reference, the parent's Personne_Forme collection and _IdFormeNom consistent
		/// with one another.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Forme_FormeNom", Storage="_Personne_FormeNom", ThisKey="IdFormeNom", OtherKey="Id", IsForeignKey=true)]
		public Personne_FormeNom Personne_FormeNom
		{
			get
			{
				return this._Personne_FormeNom.Entity;
			}
			set
			{
				Personne_FormeNom previousValue = this._Personne_FormeNom.Entity;
				// The branch also runs when the same value is assigned to a reference never loaded
				// or assigned, for example null on a new entity; the reference then counts as
				// assigned and the IdFormeNom setter starts throwing.
				if (((previousValue != value) 
							|| (this._Personne_FormeNom.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// The old parent loses this entity before the new parent gains it.
					if ((previousValue != null))
					{
						this._Personne_FormeNom.Entity = null;
						previousValue.Personne_Forme.Remove(this);
					}
					this._Personne_FormeNom.Entity = value;
					if ((value != null))
					{
						value.Personne_Forme.Add(this);
						// Written to the field directly, bypassing the IdFormeNom setter and its
						// guard; a FormeNom with Id 3 gives IdFormeNom 3 with only the
						// Personne_FormeNom change event.
						this._IdFormeNom = value.Id;
					}
					else
					{
						// A byte has no null, so clearing the reference leaves the key at 0.
						this._IdFormeNom = default(byte);
					}
					this.SendPropertyChanged("Personne_FormeNom");
				}
			}
		}
		
		/// <summary>
		/// Same pattern keyed on IdPersonne; clearing the reference sets IdPersonne to 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Forme_Personne", Storage="_Personne_Personne", ThisKey="IdPersonne", OtherKey="Id", IsForeignKey=true)]
		public Personne_Personne Personne_Personne
		{
			get
			{
				return this._Personne_Personne.Entity;
			}
			set
			{
				Personne_Personne previousValue = this._Personne_Personne.Entity;
				if (((previousValue != value) 
							|| (this._Personne_Personne.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Personne_Personne.Entity = null;
						previousValue.Personne_Forme.Remove(this);
					}
					this._Personne_Personne.Entity = value;
					if ((value != null))
					{
						value.Personne_Forme.Add(this);
						this._IdPersonne = value.Id;
					}
					else
					{
						this._IdPersonne = default(int);
					}
					this.SendPropertyChanged("Personne_Personne");
				}
			}
		}
		
		/// <summary>
		/// Same pattern keyed on IdTypeForme; clearing the reference sets it to 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Forme_TypeForme", Storage="_Global_TypeForme", ThisKey="IdTypeForme", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Personne_Forme.Remove(this);
					}
					this._Global_TypeForme.Entity = value;
					if ((value != null))
					{
						value.Personne_Forme.Add(this);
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
		
		/// <summary>
		/// Same pattern keyed on IdTypeNom; clearing the reference sets it to 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Forme_TypeNom", Storage="_Personne_TypeNom", ThisKey="IdTypeNom", OtherKey="Id", IsForeignKey=true)]
		public Personne_TypeNom Personne_TypeNom
		{
			get
			{
				return this._Personne_TypeNom.Entity;
			}
			set
			{
				Personne_TypeNom previousValue = this._Personne_TypeNom.Entity;
				if (((previousValue != value) 
							|| (this._Personne_TypeNom.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Personne_TypeNom.Entity = null;
						previousValue.Personne_Forme.Remove(this);
					}
					this._Personne_TypeNom.Entity = value;
					if ((value != null))
					{
						value.Personne_Forme.Add(this);
						this._IdTypeNom = value.Id;
					}
					else
					{
						this._IdTypeNom = default(byte);
					}
					this.SendPropertyChanged("Personne_TypeNom");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Uses the shared empty-name arguments and does nothing when no handler is attached.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Creates new arguments on each call carrying the property name; being virtual, derived
		/// types can change how notifications go out.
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
