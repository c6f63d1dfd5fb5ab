/*
 * Maps one row of the Collectivite.Forme table: an XML name form attached to a collectivite and
 * typed by a Global_TypeForme. A hand-written region adds read-only views that pass the Forme and
 * Subdivision XML to FormeXml helpers to build display and sort strings. The mapped columns and
 * associations follow the same pattern as Collectivite_Fiche. Key setters refuse changes once
 * their association has been loaded or assigned. Association setters keep the inverse collections
 * and key fields aligned, and every set raises changing and changed notifications.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services.FormeHelpers;
using SynoVex.Welnolia.Refonte.Constants.Global;
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Collectivite.Forme")]
	public class Collectivite_Forme : EntityBase, IFormeAffichable, ISource, INotifyPropertyChanging, INotifyPropertyChanged
	{
        #region non generes

        /// <summary>
        /// These views are recomputed from the current XML on every read, with nothing cached, so
        /// they always reflect the latest Forme and Subdivision.
        /// </summary>
        public string FormeNormee { get { return GetFormeNormee(Forme, Subdivision); } }

        /// <summary>
        /// Passing null as the subdivision produces the normalized form for the head part only.
        /// </summary>
        public string FormeNormeeTete { get { return GetFormeNormee(Forme, null); } }

        public string FormeNominale { get { return GetFormeNominale(Forme, Subdivision); } }

        public IList<string> SortFormes { get { return GetSortFormes(Forme, Subdivision); } }

        /// <summary>
        /// Passes forTitreDeForme false and ignoreVisibility true. Note that GetFormeNormee takes
        /// them in the order forTitreDeForme, ignoreVisibility.
        /// </summary>
        public string FormeNormeeIgnoreVisibility { get { return GetFormeNormee(Forme, Subdivision, false, true); } }

        /// <summary>
        /// A constant value satisfying ISource, not a mapped column.
        /// </summary>
        public Source Source { get { return Source.Welnolia; } }

        /// <summary>
        /// The helper's parameter order differs from this method's: ignoreVisibility goes before
        /// forTitreDeForme. Keep this swap if either signature changes.
        /// </summary>
        public static string GetFormeNormee(XElement forme, XElement subdivision, bool forTitreDeForme = false, bool ignoreVisibility = false) { return FormeXml.FormeNormeeCollectivite(forme, subdivision, ignoreVisibility, forTitreDeForme); }

        /// <summary>
        /// The third helper argument is fixed to false here and in GetSortFormes, so callers cannot
        /// change it.
        /// </summary>
        public static string GetFormeNominale(XElement forme, XElement subdivision) { return FormeXml.FormeNominaleCollectivite(forme, subdivision, false); }

        public static IList<string> GetSortFormes(XElement forme, XElement subdivision, bool forTitreDeForme = false) { return FormeXml.SortFormesCollectivite(forme, subdivision, false, forTitreDeForme); }

        #endregion

		/// <summary>
		/// One shared instance is used for every PropertyChanging notification, so setters do not
		/// allocate.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdCollectivite;
		
		private byte _IdTypeForme;
		
		/// <summary>
		/// A plain byte with no check in this class. Whatever ordering rule it carries among a
		/// collectivite's forms must be enforced elsewhere.
		/// </summary>
		private byte _RangForme;
		
		private System.Xml.Linq.XElement _Forme;
		
		private System.Data.Linq.Binary _Version;
		
		private string _Migration_IdNoticeObvoLio;
		
		private System.Nullable<byte> _Migration_TypeFormeObvoLio;
		
		private string _Migration_ListIdNoticeObvoLio;
		
		private bool _ExisteSubdivision;
		
		private System.Xml.Linq.XElement _Subdivision;
		
		private System.Nullable<bool> _Migration_DeMatiere;
		
		private EntityRef<Collectivite_Collectivite> _Collectivite_Collectivite;
		
		private EntityRef<Global_TypeForme> _Global_TypeForme;
		
		public Collectivite_Forme()
		{
			this._Collectivite_Collectivite = default(EntityRef<Collectivite_Collectivite>);
			this._Global_TypeForme = default(EntityRef<Global_TypeForme>);
		}
		
		/// <summary>
		/// An IDENTITY column: the database assigns it on insert, and AutoSync OnInsert copies it
		/// back. New entities therefore show 0 until SubmitChanges.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCollectivite", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdCollectivite
		{
			get
			{
				return this._IdCollectivite;
			}
			set
			{
				if ((this._IdCollectivite != value))
				{
					// Changing the raw key after the collectivite reference is loaded or assigned
					// throws; move a form by setting Collectivite_Collectivite instead.
					if (this._Collectivite_Collectivite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdCollectivite = value;
					this.SendPropertyChanged("IdCollectivite");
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
		/// Mapped NOT NULL with CanBeNull false, so a null Forme fails on save. The display helpers
		/// above also receive it unchecked.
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
		/// A rowversion used alone for optimistic concurrency (every other column has UpdateCheck
		/// Never) and refreshed after each insert and update.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_IdNoticeObvoLio", DbType="Char(8)", UpdateCheck=UpdateCheck.Never)]
		public string Migration_IdNoticeObvoLio
		{
			get
			{
				return this._Migration_IdNoticeObvoLio;
			}
			set
			{
				if ((this._Migration_IdNoticeObvoLio != value))
				{
					this.SendPropertyChanging();
					this._Migration_IdNoticeObvoLio = value;
					this.SendPropertyChanged("Migration_IdNoticeObvoLio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_TypeFormeObvoLio", DbType="TinyInt", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<byte> Migration_TypeFormeObvoLio
		{
			get
			{
				return this._Migration_TypeFormeObvoLio;
			}
			set
			{
				if ((this._Migration_TypeFormeObvoLio != value))
				{
					this.SendPropertyChanging();
					this._Migration_TypeFormeObvoLio = value;
					this.SendPropertyChanged("Migration_TypeFormeObvoLio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_ListIdNoticeObvoLio", DbType="NVarChar(500)", UpdateCheck=UpdateCheck.Never)]
		public string Migration_ListIdNoticeObvoLio
		{
			get
			{
				return this._Migration_ListIdNoticeObvoLio;
			}
			set
			{
				if ((this._Migration_ListIdNoticeObvoLio != value))
				{
					this.SendPropertyChanging();
					this._Migration_ListIdNoticeObvoLio = value;
					this.SendPropertyChanged("Migration_ListIdNoticeObvoLio");
				}
			}
		}
		
		/// <summary>
		/// No code here keeps this flag consistent with Subdivision; setting one does not change
		/// the other.
		/// </summary>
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Forme_Collectivite", Storage="_Collectivite_Collectivite", ThisKey="IdCollectivite", OtherKey="Id", IsForeignKey=true)]
		public Collectivite_Collectivite Collectivite_Collectivite
		{
			get
			{
				return this._Collectivite_Collectivite.Entity;
			}
			set
			{
				Collectivite_Collectivite previousValue = this._Collectivite_Collectivite.Entity;
				// The first assignment, even of the current value or null, still goes through,
				// marking the reference as assigned.
				if (((previousValue != value) 
							|| (this._Collectivite_Collectivite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Collectivite_Collectivite.Entity = null;
						// Many-to-one: the form leaves the old collectivite's Collectivite_Forme
						// collection before joining the new one, so it is never listed under both.
						previousValue.Collectivite_Forme.Remove(this);
					}
					this._Collectivite_Collectivite.Entity = value;
					if ((value != null))
					{
						value.Collectivite_Forme.Add(this);
						// Writes the field directly rather than through IdCollectivite, whose
						// guard would throw now that the reference is assigned.
						this._IdCollectivite = value.Id;
					}
					else
					{
						// Clearing leaves IdCollectivite at 0, and the NOT NULL column cannot
						// point to a real collectivite with that value unless one has Id 0.
						this._IdCollectivite = default(int);
					}
					this.SendPropertyChanged("Collectivite_Collectivite");
				}
			}
		}
		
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
						previousValue.Collectivite_Forme.Remove(this);
					}
					this._Global_TypeForme.Entity = value;
					if ((value != null))
					{
						value.Collectivite_Forme.Add(this);
						// Example: assigning a type form with Id 2 adds this form to that type's
						// Collectivite_Forme collection and sets _IdTypeForme to 2.
						this._IdTypeForme = value.Id;
					}
					else
					{
						// IdTypeForme is a non-nullable byte, so clearing the reference stores 0.
						this._IdTypeForme = default(byte);
					}
					this.SendPropertyChanged("Global_TypeForme");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual so subclasses can change how notifications are raised. It carries no property
		/// name, unlike SendPropertyChanged.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// The name is passed by the setters as a string literal and has to match the property name
		/// exactly.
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
