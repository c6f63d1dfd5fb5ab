// Code behind object MigrationData.Societe_TriageSocietes
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System;

	/// <summary>
	/// Maps one row of the MigrationData.Societe_TriageSocietes table for LINQ to SQL. Each public
	/// property is a column, and each private field behind it is named in the mapping's Storage
	/// setting. The class implements INotifyPropertyChanging and INotifyPropertyChanged so that a
	/// DataContext tracking an instance can learn of edits. Most columns are nullable counters or
	/// flags, and the only required values are the key and four text columns. A maintainer adding a
	/// column needs a field, a property with a ColumnAttribute whose Storage names that field, and
	/// the same setter pattern as its neighbours.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.Societe_TriageSocietes")]
	public class MigrationData_Societe_TriageSocietes : EntityBase, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
	{
		/// <summary>
		/// Backing field of the primary key. Because Storage points here, LINQ to SQL writes loaded
		/// values straight into this field, so no change events fire while rows are read. A new,
		/// unset instance holds 0 until the key is assigned.
		/// </summary>
		private int _So_irefsocie;

		/// <summary>
		/// The column is declared NOT NULL. The field still starts out null in a fresh instance and
		/// is only checked when the row reaches the database.
		/// </summary>
		private string _RaisonSociale;

		/// <summary>
		/// Stored in the column so_ctypactiv, which holds at most 3 characters and may not be null.
		/// </summary>
		private string _So_ctypactiv;

		/// <summary>
		/// The one optional text column among the leading so_ fields. Null here is written as a
		/// database NULL.
		/// </summary>
		private string _So_ccnuf;

		private string _TypeActivite;

		/// <summary>
		/// The database column holds a single character. The setter takes any string, so a longer
		/// value is only caught on submit.
		/// </summary>
		private string _So_cstatsoci;

		private string _So_cnational;

		/// <summary>
		/// TinyInt flag read as a nullable byte. It stays null when the database value is NULL,
		/// which is distinct from 0.
		/// </summary>
		private System.Nullable<byte> _IsInEditeur;

		private string _Ed_cnational;

		private string _Ed_cformebib;

		private string _Ed_cformcour;

		/// <summary>
		/// TinyInt column, so a stored value stays within 0 to 255 or is null.
		/// </summary>
		private System.Nullable<byte> _Ed_nagintern;

		/// <summary>
		/// This and the nullable int fields after it are counters whose database columns allow
		/// NULL. Code that adds or compares them must handle a missing value, because lifted
		/// arithmetic on a null operand gives null rather than 0.
		/// </summary>
		private System.Nullable<int> _NFormesRejetes;

		private System.Nullable<int> _NNotices;

		private System.Nullable<int> _NCollections;

		private System.Nullable<int> _NISBN;

		/// <summary>
		/// Backing field for the column nLa001. The matching nLar fields further down pair with
		/// this series by suffix number.
		/// </summary>
		private System.Nullable<int> _NLa001;

		private System.Nullable<int> _NLa002;

		private System.Nullable<int> _NLa003;

		private System.Nullable<int> _NLa004;

		private System.Nullable<int> _NLa005;

		private System.Nullable<int> _NLa006;

		private System.Nullable<int> _NLa007;

		private System.Nullable<int> _NLa008;

		private System.Nullable<int> _NLa009;

		private System.Nullable<int> _NLa010;

		private System.Nullable<int> _NLa011;

		private System.Nullable<int> _NLa012;

		private System.Nullable<int> _NLa013;

		private System.Nullable<int> _NLa014;

		private System.Nullable<int> _NLar001;

		private System.Nullable<int> _NLar002;

		private System.Nullable<int> _NLar003;

		private System.Nullable<int> _NLar004;

		private System.Nullable<int> _NLar005;

		private System.Nullable<int> _NLar006;

		private System.Nullable<int> _NLar007;

		private System.Nullable<int> _NLar008;

		private System.Nullable<int> _NLar009;

		private System.Nullable<int> _NLar010;

		private System.Nullable<int> _NLar011;

		private System.Nullable<int> _NLar012;

		private System.Nullable<int> _NLar013;

		private System.Nullable<int> _NLar014;

		/// <summary>
		/// Field behind the column nLcDF. It is one of a group of nLc columns followed by a
		/// parallel group of nLcr columns with the same suffixes.
		/// </summary>
		private System.Nullable<int> _NLcDF;

		private System.Nullable<int> _NLcDS;

		private System.Nullable<int> _NLcDFDS;

		private System.Nullable<int> _NLcDP;

		private System.Nullable<int> _NLcDR;

		private System.Nullable<int> _NLc;

		private System.Nullable<int> _NLcrDF;

		private System.Nullable<int> _NLcrDS;

		private System.Nullable<int> _NLcrDFDS;

		private System.Nullable<int> _NLcrDP;

		private System.Nullable<int> _NLcrDR;

		private System.Nullable<int> _NLcr;

		/// <summary>
		/// Unlike the other Is fields, this flag maps to an Int column, so its range is a full int
		/// rather than a byte.
		/// </summary>
		private System.Nullable<int> _IsWelnolia;

		/// <summary>
		/// Flags from here to the four Proprietaire/Rattachement fields map to TinyInt columns, so
		/// their values are 0 to 255 or null.
		/// </summary>
		private System.Nullable<byte> _IsMarque;

		private System.Nullable<byte> _IsActeurJuridique;

		private System.Nullable<byte> _IsDepartementCommercial;

		private System.Nullable<byte> _IsDepartementEditorial;

		/// <summary>
		/// This and the next three fields hold nullable int values. The shown code attaches no
		/// association, so any link to another row is only by value.
		/// </summary>
		private System.Nullable<int> _ProprietaireMarque;

		private System.Nullable<int> _RattachementMarque;

		private System.Nullable<int> _ProprietaireDepartementEditorial;

		private System.Nullable<int> _ProprietaireDepartementCommercial;

		/// <summary>
		/// LINQ to SQL builds entities from query results through this parameterless constructor
		/// and then fills the fields. It needs no body, because each field's default value is
		/// replaced on load.
		/// </summary>
		public MigrationData_Societe_TriageSocietes()
		{
		}

		/// <summary>
		/// Marking this column as the primary key lets the DataContext match instances to rows by
		/// identity and generate UPDATE and DELETE statements keyed on it. Changing the value of a
		/// tracked instance changes which row it claims to be.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="so_irefsocie", Storage="_So_irefsocie", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int So_irefsocie
		{
			get
			{
				return this._So_irefsocie;
			}
			set
			{
				// The guard keeps assignments of an equal value silent. For example, setting 42
				// when the field already holds 42 raises neither event, so the change tracker does
				// not record it.
				if ((this._So_irefsocie != value))
				{
					// Changing must fire before the field is overwritten, because a tracker
					// listening to it may still need the old value. Reversing these steps would
					// let listeners see only the new state.
					this.SendPropertyChanging();
					this._So_irefsocie = value;
					// The name passed to PropertyChanged is a plain string and must match the
					// property name exactly. Renaming the property without updating this literal
					// would leave listeners watching for a name that is never raised.
					this.SendPropertyChanged("So_irefsocie");
				}
			}
		}

		/// <summary>
		/// With no Name setting, the column name is taken from the property, here RaisonSociale.
		/// CanBeNull=false tells LINQ to SQL that the column may not hold NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RaisonSociale", DbType="NVarChar(180) NOT NULL", CanBeNull=false)]
		public string RaisonSociale
		{
			get
			{
				return this._RaisonSociale;
			}
			set
			{
				// For strings, != compares contents, not references. Assigning a different string
				// instance with the same text therefore raises no events, while a change from null
				// to any text, even empty, does.
				if ((this._RaisonSociale != value))
				{
					this.SendPropertyChanging();
					this._RaisonSociale = value;
					this.SendPropertyChanged("RaisonSociale");
				}
			}
		}

		/// <summary>
		/// Declared NOT NULL with a 3-character limit. The setter enforces neither, so a null or
		/// longer value set here only fails when the database rejects it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="so_ctypactiv", Storage="_So_ctypactiv", DbType="NVarChar(3) NOT NULL", CanBeNull=false)]
		public string So_ctypactiv
		{
			get
			{
				return this._So_ctypactiv;
			}
			set
			{
				if ((this._So_ctypactiv != value))
				{
					this.SendPropertyChanging();
					this._So_ctypactiv = value;
					this.SendPropertyChanged("So_ctypactiv");
				}
			}
		}

		/// <summary>
		/// This column has no CanBeNull setting, so LINQ to SQL keeps its default for a string
		/// column and accepts NULL. The value may hold up to 13 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="so_ccnuf", Storage="_So_ccnuf", DbType="NVarChar(13)")]
		public string So_ccnuf
		{
			get
			{
				return this._So_ccnuf;
			}
			set
			{
				if ((this._So_ccnuf != value))
				{
					this.SendPropertyChanging();
					this._So_ccnuf = value;
					this.SendPropertyChanged("So_ccnuf");
				}
			}
		}

		/// <summary>
		/// Mapped without an explicit Name, like RaisonSociale, so the column name in the table
		/// must equal the property name.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TypeActivite", DbType="NVarChar(25) NOT NULL", CanBeNull=false)]
		public string TypeActivite
		{
			get
			{
				return this._TypeActivite;
			}
			set
			{
				if ((this._TypeActivite != value))
				{
					this.SendPropertyChanging();
					this._TypeActivite = value;
					this.SendPropertyChanged("TypeActivite");
				}
			}
		}

		/// <summary>
		/// The column holds one character and cannot be null, so valid values here are strings of
		/// length one.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="so_cstatsoci", Storage="_So_cstatsoci", DbType="NVarChar(1) NOT NULL", CanBeNull=false)]
		public string So_cstatsoci
		{
			get
			{
				return this._So_cstatsoci;
			}
			set
			{
				if ((this._So_cstatsoci != value))
				{
					this.SendPropertyChanging();
					this._So_cstatsoci = value;
					this.SendPropertyChanged("So_cstatsoci");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="so_cnational", Storage="_So_cnational", DbType="NVarChar(3)")]
		public string So_cnational
		{
			get
			{
				return this._So_cnational;
			}
			set
			{
				if ((this._So_cnational != value))
				{
					this.SendPropertyChanging();
					this._So_cnational = value;
					this.SendPropertyChanged("So_cnational");
				}
			}
		}

		/// <summary>
		/// TinyInt maps to a nullable byte. Assigning an int therefore needs an explicit cast, and
		/// a value above 255 will not fit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsInEditeur", DbType="TinyInt")]
		public System.Nullable<byte> IsInEditeur
		{
			get
			{
				return this._IsInEditeur;
			}
			set
			{
				// With Nullable operands, != is lifted. Null against null counts as equal and
				// raises nothing, while null against 0 counts as different, so clearing a 0 flag
				// to null does fire both events.
				if ((this._IsInEditeur != value))
				{
					this.SendPropertyChanging();
					this._IsInEditeur = value;
					this.SendPropertyChanged("IsInEditeur");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ed_cnational", Storage="_Ed_cnational", DbType="NVarChar(3)")]
		public string Ed_cnational
		{
			get
			{
				return this._Ed_cnational;
			}
			set
			{
				if ((this._Ed_cnational != value))
				{
					this.SendPropertyChanging();
					this._Ed_cnational = value;
					this.SendPropertyChanged("Ed_cnational");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ed_cformebib", Storage="_Ed_cformebib", DbType="NVarChar(120)")]
		public string Ed_cformebib
		{
			get
			{
				return this._Ed_cformebib;
			}
			set
			{
				if ((this._Ed_cformebib != value))
				{
					this.SendPropertyChanging();
					this._Ed_cformebib = value;
					this.SendPropertyChanged("Ed_cformebib");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ed_cformcour", Storage="_Ed_cformcour", DbType="NVarChar(30)")]
		public string Ed_cformcour
		{
			get
			{
				return this._Ed_cformcour;
			}
			set
			{
				if ((this._Ed_cformcour != value))
				{
					this.SendPropertyChanging();
					this._Ed_cformcour = value;
					this.SendPropertyChanged("Ed_cformcour");
				}
			}
		}

		/// <summary>
		/// Another TinyInt column exposed as a nullable byte. Null means the database had no value,
		/// which is different from 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ed_nagintern", Storage="_Ed_nagintern", DbType="TinyInt")]
		public System.Nullable<byte> Ed_nagintern
		{
			get
			{
				return this._Ed_nagintern;
			}
			set
			{
				if ((this._Ed_nagintern != value))
				{
					this.SendPropertyChanging();
					this._Ed_nagintern = value;
					this.SendPropertyChanged("Ed_nagintern");
				}
			}
		}

		/// <summary>
		/// The lowercase column name nFormesRejetes is mapped explicitly to a property whose name
		/// begins with a capital. Without Name the mapping would look for a column spelled like the
		/// property.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="nFormesRejetes", Storage="_NFormesRejetes", DbType="Int")]
		public System.Nullable<int> NFormesRejetes
		{
			get
			{
				return this._NFormesRejetes;
			}
			set
			{
				// Worked case: if the field holds null and 7 is assigned, null != 7 is true, so
				// Changing fires, the field becomes 7, and Changed reports "NFormesRejetes".
				// Assigning 7 again then does nothing.
				if ((this._NFormesRejetes != value))
				{
					this.SendPropertyChanging();
					this._NFormesRejetes = value;
					this.SendPropertyChanged("NFormesRejetes");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="nNotices", Storage="_NNotices", DbType="Int")]
		public System.Nullable<int> NNotices
		{
			get
			{
				return this._NNotices;
			}
			set
			{
				if ((this._NNotices != value))
				{
					this.SendPropertyChanging();
					this._NNotices = value;
					this.SendPropertyChanged("NNotices");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="nCollections", Storage="_NCollections", DbType="Int")]
		public System.Nullable<int> NCollections
		{
			get
			{
				return this._NCollections;
			}
			set
			{
				if ((this._NCollections != value))
				{
					this.SendPropertyChanging();
					this._NCollections = value;
					this.SendPropertyChanged("NCollections");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="nISBN", Storage="_NISBN", DbType="Int")]
		public System.Nullable<int> NISBN
		{
			get
			{
				return this._NISBN;
			}
			set
			{
				if ((this._NISBN != value))
				{
					this.SendPropertyChanging();
					this._NISBN = value;
					this.SendPropertyChanged("NISBN");
				}
			}
		}

		/// <summary>
		/// Start of the nLa001 to nLa014 columns. Each is mapped by explicit Name to a property
		/// spelled with a capital N, and each follows the same compare-then-notify setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="nLa001", Storage="_NLa001", DbType="Int")]
		public System.Nullable<int> NLa001
		{
			get
			{
				return this._NLa001;
			}
			set
			{
				if ((this._NLa001 != value))
				{
					this.SendPropertyChanging();
					this._NLa001 = value;
					this.SendPropertyChanged("NLa001");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="nLa002", Storage="_NLa002", DbType="Int")]
		public System.Nullable<int> NLa002
		{
			get
			{
				return this._NLa002;
			}
			set
			{
				if ((this._NLa002 != value))
				{
					this.SendPropertyChanging();
					this._NLa002 = value;
					this.SendPropertyChanged("NLa002");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="nLa003", Storage="_NLa003", DbType="Int")]
		public System.Nullable<int> NLa003
		{
			get
			{
				return this._NLa003;
			}
			set
			{
				if ((this._NLa003 != value))
				{
					this.SendPropertyChanging();
					this._NLa003 = value;
					this.SendPropertyChanged("NLa003");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="nLa004", Storage="_NLa004", DbType="Int")]
		public System.Nullable<int> NLa004
		{
			get
			{
				return this._NLa004;
			}
			set
			{
				if ((this._NLa004 != value))
				{
					this.SendPropertyChanging();
					this._NLa004 = value;
					this.SendPropertyChanged("NLa004");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="nLa005", Storage="_NLa005", DbType="Int")]
		public System.Nullable<int> NLa005
		{
			get
			{
				return this._NLa005;
			}
			set
			{
				if ((this._NLa005 != value))
				{
					this.SendPropertyChanging();
					this._NLa005 = value;
					this.SendPropertyChanged("NLa005");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="nLa006", Storage="_NLa006", DbType="Int")]
		public System.Nullable<int> NLa006
		{
			get
			{
				return this._NLa006;
			}
			set
			{
				if ((this._NLa006 != value))
				{
					this.SendPropertyChanging();
					this._NLa006 = value;
					this.SendPropertyChanged("NLa006");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="nLa007", Storage="_NLa007", DbType="Int")]
		public System.Nullable<int> NLa007
		{
			get
			{
				return this._NLa007;
			}
			set
			{
				if ((this._NLa007 != value))
				{
					this.SendPropertyChanging();
					this._NLa007 = value;
					this.SendPropertyChanged("NLa007");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="nLa008", Storage="_NLa008", DbType="Int")]
		public System.Nullable<int> NLa008
		{
			get
			{
				return this._NLa008;
			}
			set
			{
				if ((this._NLa008 != value))
				{
					this.SendPropertyChanging();
					this._NLa008 = value;
					this.SendPropertyChanged("NLa008");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="nLa009", Storage="_NLa009", DbType="Int")]
		public System.Nullable<int> NLa009
		{
			get
			{
				return this._NLa009;
			}
			set
			{
				if ((this._NLa009 != value))
				{
					this.SendPropertyChanging();
					this._NLa009 = value;
					this.SendPropertyChanged("NLa009");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="nLa010", Storage="_NLa010", DbType="Int")]
		public System.Nullable<int> NLa010
		{
			get
			{
				return this._NLa010;
			}
			set
			{
				if ((this._NLa010 != value))
				{
					this.SendPropertyChanging();
					this._NLa010 = value;
					this.SendPropertyChanged("NLa010");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="nLa011", Storage="_NLa011", DbType="Int")]
		public System.Nullable<int> NLa011
		{
			get
			{
				return this._NLa011;
			}
			set
			{
				if ((this._NLa011 != value))
				{
					this.SendPropertyChanging();
					this._NLa011 = value;
					this.SendPropertyChanged("NLa011");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="nLa012", Storage="_NLa012", DbType="Int")]
		public System.Nullable<int> NLa012
		{
			get
			{
				return this._NLa012;
			}
			set
			{
				if ((this._NLa012 != value))
				{
					this.SendPropertyChanging();
					this._NLa012 = value;
					this.SendPropertyChanged("NLa012");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="nLa013", Storage="_NLa013", DbType="Int")]
		public System.Nullable<int> NLa013
		{
			get
			{
				return this._NLa013;
			}
			set
			{
				if ((this._NLa013 != value))
				{
					this.SendPropertyChanging();
					this._NLa013 = value;
					this.SendPropertyChanged("NLa013");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="nLa014", Storage="_NLa014", DbType="Int")]
		public System.Nullable<int> NLa014
		{
			get
			{
				return this._NLa014;
			}
			set
			{
				if ((this._NLa014 != value))
				{
					this.SendPropertyChanging();
					this._NLa014 = value;
					this.SendPropertyChanged("NLa014");
				}
			}
		}

		/// <summary>
		/// Start of the nLar001 to nLar014 columns. Same layout as the nLa series above, with
		/// matching suffix numbers.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="nLar001", Storage="_NLar001", DbType="Int")]
		public System.Nullable<int> NLar001
		{
			get
			{
				return this._NLar001;
			}
			set
			{
				if ((this._NLar001 != value))
				{
					this.SendPropertyChanging();
					this._NLar001 = value;
					this.SendPropertyChanged("NLar001");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="nLar002", Storage="_NLar002", DbType="Int")]
		public System.Nullable<int> NLar002
		{
			get
			{
				return this._NLar002;
			}
			set
			{
				if ((this._NLar002 != value))
				{
					this.SendPropertyChanging();
					this._NLar002 = value;
					this.SendPropertyChanged("NLar002");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="nLar003", Storage="_NLar003", DbType="Int")]
		public System.Nullable<int> NLar003
		{
			get
			{
				return this._NLar003;
			}
			set
			{
				if ((this._NLar003 != value))
				{
					this.SendPropertyChanging();
					this._NLar003 = value;
					this.SendPropertyChanged("NLar003");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="nLar004", Storage="_NLar004", DbType="Int")]
		public System.Nullable<int> NLar004
		{
			get
			{
				return this._NLar004;
			}
			set
			{
				if ((this._NLar004 != value))
				{
					this.SendPropertyChanging();
					this._NLar004 = value;
					this.SendPropertyChanged("NLar004");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="nLar005", Storage="_NLar005", DbType="Int")]
		public System.Nullable<int> NLar005
		{
			get
			{
				return this._NLar005;
			}
			set
			{
				if ((this._NLar005 != value))
				{
					this.SendPropertyChanging();
					this._NLar005 = value;
					this.SendPropertyChanged("NLar005");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="nLar006", Storage="_NLar006", DbType="Int")]
		public System.Nullable<int> NLar006
		{
			get
			{
				return this._NLar006;
			}
			set
			{
				if ((this._NLar006 != value))
				{
					this.SendPropertyChanging();
					this._NLar006 = value;
					this.SendPropertyChanged("NLar006");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="nLar007", Storage="_NLar007", DbType="Int")]
		public System.Nullable<int> NLar007
		{
			get
			{
				return this._NLar007;
			}
			set
			{
				if ((this._NLar007 != value))
				{
					this.SendPropertyChanging();
					this._NLar007 = value;
					this.SendPropertyChanged("NLar007");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="nLar008", Storage="_NLar008", DbType="Int")]
		public System.Nullable<int> NLar008
		{
			get
			{
				return this._NLar008;
			}
			set
			{
				if ((this._NLar008 != value))
				{
					this.SendPropertyChanging();
					this._NLar008 = value;
					this.SendPropertyChanged("NLar008");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="nLar009", Storage="_NLar009", DbType="Int")]
		public System.Nullable<int> NLar009
		{
			get
			{
				return this._NLar009;
			}
			set
			{
				if ((this._NLar009 != value))
				{
					this.SendPropertyChanging();
					this._NLar009 = value;
					this.SendPropertyChanged("NLar009");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="nLar010", Storage="_NLar010", DbType="Int")]
		public System.Nullable<int> NLar010
		{
			get
			{
				return this._NLar010;
			}
			set
			{
				if ((this._NLar010 != value))
				{
					this.SendPropertyChanging();
					this._NLar010 = value;
					this.SendPropertyChanged("NLar010");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="nLar011", Storage="_NLar011", DbType="Int")]
		public System.Nullable<int> NLar011
		{
			get
			{
				return this._NLar011;
			}
			set
			{
				if ((this._NLar011 != value))
				{
					this.SendPropertyChanging();
					this._NLar011 = value;
					this.SendPropertyChanged("NLar011");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="nLar012", Storage="_NLar012", DbType="Int")]
		public System.Nullable<int> NLar012
		{
			get
			{
				return this._NLar012;
			}
			set
			{
				if ((this._NLar012 != value))
				{
					this.SendPropertyChanging();
					this._NLar012 = value;
					this.SendPropertyChanged("NLar012");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="nLar013", Storage="_NLar013", DbType="Int")]
		public System.Nullable<int> NLar013
		{
			get
			{
				return this._NLar013;
			}
			set
			{
				if ((this._NLar013 != value))
				{
					this.SendPropertyChanging();
					this._NLar013 = value;
					this.SendPropertyChanged("NLar013");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="nLar014", Storage="_NLar014", DbType="Int")]
		public System.Nullable<int> NLar014
		{
			get
			{
				return this._NLar014;
			}
			set
			{
				if ((this._NLar014 != value))
				{
					this.SendPropertyChanging();
					this._NLar014 = value;
					this.SendPropertyChanged("NLar014");
				}
			}
		}

		/// <summary>
		/// First of the nLc columns with a suffix. nLc itself, further down, carries no suffix.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="nLcDF", Storage="_NLcDF", DbType="Int")]
		public System.Nullable<int> NLcDF
		{
			get
			{
				return this._NLcDF;
			}
			set
			{
				if ((this._NLcDF != value))
				{
					this.SendPropertyChanging();
					this._NLcDF = value;
					this.SendPropertyChanged("NLcDF");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="nLcDS", Storage="_NLcDS", DbType="Int")]
		public System.Nullable<int> NLcDS
		{
			get
			{
				return this._NLcDS;
			}
			set
			{
				if ((this._NLcDS != value))
				{
					this.SendPropertyChanging();
					this._NLcDS = value;
					this.SendPropertyChanged("NLcDS");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="nLcDFDS", Storage="_NLcDFDS", DbType="Int")]
		public System.Nullable<int> NLcDFDS
		{
			get
			{
				return this._NLcDFDS;
			}
			set
			{
				if ((this._NLcDFDS != value))
				{
					this.SendPropertyChanging();
					this._NLcDFDS = value;
					this.SendPropertyChanged("NLcDFDS");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="nLcDP", Storage="_NLcDP", DbType="Int")]
		public System.Nullable<int> NLcDP
		{
			get
			{
				return this._NLcDP;
			}
			set
			{
				if ((this._NLcDP != value))
				{
					this.SendPropertyChanging();
					this._NLcDP = value;
					this.SendPropertyChanged("NLcDP");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="nLcDR", Storage="_NLcDR", DbType="Int")]
		public System.Nullable<int> NLcDR
		{
			get
			{
				return this._NLcDR;
			}
			set
			{
				if ((this._NLcDR != value))
				{
					this.SendPropertyChanging();
					this._NLcDR = value;
					this.SendPropertyChanged("NLcDR");
				}
			}
		}

		/// <summary>
		/// nLc is mapped like its suffixed neighbours. The class does not compute it from them;
		/// whatever the database holds is what this property returns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="nLc", Storage="_NLc", DbType="Int")]
		public System.Nullable<int> NLc
		{
			get
			{
				return this._NLc;
			}
			set
			{
				if ((this._NLc != value))
				{
					this.SendPropertyChanging();
					this._NLc = value;
					this.SendPropertyChanged("NLc");
				}
			}
		}

		/// <summary>
		/// First of the nLcr columns. They repeat the suffix pattern of the nLc group and end with
		/// the unsuffixed nLcr.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="nLcrDF", Storage="_NLcrDF", DbType="Int")]
		public System.Nullable<int> NLcrDF
		{
			get
			{
				return this._NLcrDF;
			}
			set
			{
				if ((this._NLcrDF != value))
				{
					this.SendPropertyChanging();
					this._NLcrDF = value;
					this.SendPropertyChanged("NLcrDF");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="nLcrDS", Storage="_NLcrDS", DbType="Int")]
		public System.Nullable<int> NLcrDS
		{
			get
			{
				return this._NLcrDS;
			}
			set
			{
				if ((this._NLcrDS != value))
				{
					this.SendPropertyChanging();
					this._NLcrDS = value;
					this.SendPropertyChanged("NLcrDS");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="nLcrDFDS", Storage="_NLcrDFDS", DbType="Int")]
		public System.Nullable<int> NLcrDFDS
		{
			get
			{
				return this._NLcrDFDS;
			}
			set
			{
				if ((this._NLcrDFDS != value))
				{
					this.SendPropertyChanging();
					this._NLcrDFDS = value;
					this.SendPropertyChanged("NLcrDFDS");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="nLcrDP", Storage="_NLcrDP", DbType="Int")]
		public System.Nullable<int> NLcrDP
		{
			get
			{
				return this._NLcrDP;
			}
			set
			{
				if ((this._NLcrDP != value))
				{
					this.SendPropertyChanging();
					this._NLcrDP = value;
					this.SendPropertyChanged("NLcrDP");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="nLcrDR", Storage="_NLcrDR", DbType="Int")]
		public System.Nullable<int> NLcrDR
		{
			get
			{
				return this._NLcrDR;
			}
			set
			{
				if ((this._NLcrDR != value))
				{
					this.SendPropertyChanging();
					this._NLcrDR = value;
					this.SendPropertyChanged("NLcrDR");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="nLcr", Storage="_NLcr", DbType="Int")]
		public System.Nullable<int> NLcr
		{
			get
			{
				return this._NLcr;
			}
			set
			{
				if ((this._NLcr != value))
				{
					this.SendPropertyChanging();
					this._NLcr = value;
					this.SendPropertyChanged("NLcr");
				}
			}
		}

		/// <summary>
		/// Named like a flag but typed as a nullable int to match its Int column. Changing it to
		/// byte would break the mapping against that column type.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsWelnolia", DbType="Int")]
		public System.Nullable<int> IsWelnolia
		{
			get
			{
				return this._IsWelnolia;
			}
			set
			{
				if ((this._IsWelnolia != value))
				{
					this.SendPropertyChanging();
					this._IsWelnolia = value;
					this.SendPropertyChanged("IsWelnolia");
				}
			}
		}

		/// <summary>
		/// TinyInt flag with no explicit Name, so the column must be spelled IsMarque in the table.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsMarque", DbType="TinyInt")]
		public System.Nullable<byte> IsMarque
		{
			get
			{
				return this._IsMarque;
			}
			set
			{
				if ((this._IsMarque != value))
				{
					this.SendPropertyChanging();
					this._IsMarque = value;
					this.SendPropertyChanged("IsMarque");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsActeurJuridique", DbType="TinyInt")]
		public System.Nullable<byte> IsActeurJuridique
		{
			get
			{
				return this._IsActeurJuridique;
			}
			set
			{
				if ((this._IsActeurJuridique != value))
				{
					this.SendPropertyChanging();
					this._IsActeurJuridique = value;
					this.SendPropertyChanged("IsActeurJuridique");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsDepartementCommercial", DbType="TinyInt")]
		public System.Nullable<byte> IsDepartementCommercial
		{
			get
			{
				return this._IsDepartementCommercial;
			}
			set
			{
				if ((this._IsDepartementCommercial != value))
				{
					this.SendPropertyChanging();
					this._IsDepartementCommercial = value;
					this.SendPropertyChanged("IsDepartementCommercial");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsDepartementEditorial", DbType="TinyInt")]
		public System.Nullable<byte> IsDepartementEditorial
		{
			get
			{
				return this._IsDepartementEditorial;
			}
			set
			{
				if ((this._IsDepartementEditorial != value))
				{
					this.SendPropertyChanging();
					this._IsDepartementEditorial = value;
					this.SendPropertyChanged("IsDepartementEditorial");
				}
			}
		}

		/// <summary>
		/// Nullable int with no explicit Name. Null and 0 are distinct values here, and the setter
		/// raises events when moving between them.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProprietaireMarque", DbType="Int")]
		public System.Nullable<int> ProprietaireMarque
		{
			get
			{
				return this._ProprietaireMarque;
			}
			set
			{
				if ((this._ProprietaireMarque != value))
				{
					this.SendPropertyChanging();
					this._ProprietaireMarque = value;
					this.SendPropertyChanged("ProprietaireMarque");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RattachementMarque", DbType="Int")]
		public System.Nullable<int> RattachementMarque
		{
			get
			{
				return this._RattachementMarque;
			}
			set
			{
				if ((this._RattachementMarque != value))
				{
					this.SendPropertyChanging();
					this._RattachementMarque = value;
					this.SendPropertyChanged("RattachementMarque");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProprietaireDepartementEditorial", DbType="Int")]
		public System.Nullable<int> ProprietaireDepartementEditorial
		{
			get
			{
				return this._ProprietaireDepartementEditorial;
			}
			set
			{
				if ((this._ProprietaireDepartementEditorial != value))
				{
					this.SendPropertyChanging();
					this._ProprietaireDepartementEditorial = value;
					this.SendPropertyChanged("ProprietaireDepartementEditorial");
				}
			}
		}

		/// <summary>
		/// Last mapped column. Its setter, like every other setter in this class, relies on the two
		/// Send methods below for notification.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProprietaireDepartementCommercial", DbType="Int")]
		public System.Nullable<int> ProprietaireDepartementCommercial
		{
			get
			{
				return this._ProprietaireDepartementCommercial;
			}
			set
			{
				if ((this._ProprietaireDepartementCommercial != value))
				{
					this.SendPropertyChanging();
					this._ProprietaireDepartementCommercial = value;
					this.SendPropertyChanged("ProprietaireDepartementCommercial");
				}
			}
		}

		/// <summary>
		/// Raised just before a property value changes. A DataContext tracking this instance
		/// subscribes here to capture original values.
		/// </summary>
		public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;

		/// <summary>
		/// Raised after a property value has changed, with the property's name in the arguments.
		/// </summary>
		public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Virtual, so a subclass can add work around the notification. An override that skips the
		/// base call would stop the tracker from seeing edits.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			// With no subscriber, for example on an instance not attached to a DataContext, the
			// setter just assigns the value and this method does nothing.
			if ((this.PropertyChanging != null))
			{
				// Passes the same shared arguments object on every call. Listeners therefore
				// cannot learn from it which property is about to change.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Called by each setter after assignment with that property's name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// Unlike the changing event, a new arguments object is created per call, because
				// each carries a different property name.
				this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// A single static instance reused by every entity and every property change, which avoids
		/// an allocation per edit. Its property name is String.Empty, so it names no particular
		/// property.
		/// </summary>
		private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs(String.Empty);
	}
}
#pragma warning restore 1591
