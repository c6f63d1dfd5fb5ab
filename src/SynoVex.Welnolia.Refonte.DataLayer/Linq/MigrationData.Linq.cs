#pragma warning disable 1591

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Entity for MigrationData.Societe_LienAdministratif: a database-generated key, two non-null
	/// integer columns, a three-character code and a non-null date, each exposed through a
	/// change-notifying property.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.Societe_LienAdministratif")]
	public class MigrationData_Societe_LienAdministratif : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One args instance with an empty property name is shared by every PropertyChanging
		/// notification of every instance, so a set allocates no args object for that event;
		/// listeners therefore cannot learn from it which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Id;
		private int _So_irefsocie;
		private int _Soc_so_irefsocie;
		private string _Me_ctypliadm;
		/// <summary>
		/// Until assigned, this holds default(DateTime), which is year 1, below the year-1753 lower
		/// bound of the SQL datetime column, so inserting an entity whose date was never set fails
		/// on submit.
		/// </summary>
		private System.DateTime _Me_ddatappar;

    /// <summary>
    /// LINQ to SQL needs a public parameterless constructor to materialize rows; fields start at
    /// their type defaults (0, null, year-1 date) until the context or the caller fills them.
    /// </summary>
    public MigrationData_Societe_LienAdministratif()
		{
		}

		/// <summary>
		/// The key is an identity column: IsDbGenerated keeps it out of INSERT statements and
		/// AutoSync.OnInsert copies the server-assigned value back through Storage="_Id" after the
		/// insert, so a new entity reads 0 here until SubmitChanges runs.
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
				// Assigning the value already held raises no events, so the entity is not marked
				// modified; for example setting Id to 5 when it is 5 does nothing, while setting
				// it to 6 raises both events once.
				if ((this._Id != value))
				{
					// PropertyChanging must fire before the field changes so that a tracking
					// DataContext can capture the original value first; moving it after the
					// assignment would let the old value be lost.
					this.SendPropertyChanging();
					this._Id = value;
					// The name string must match the property name exactly, because
					// PropertyChanged listeners such as bindings look the property up by this
					// text.
					this.SendPropertyChanged("Id");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="so_irefsocie", Storage="_So_irefsocie", DbType="Int NOT NULL")]
		public int So_irefsocie
		{
			get
			{
				return this._So_irefsocie;
			}
			set
			{
				if ((this._So_irefsocie != value))
				{
					this.SendPropertyChanging();
					this._So_irefsocie = value;
					this.SendPropertyChanged("So_irefsocie");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="soc_so_irefsocie", Storage="_Soc_so_irefsocie", DbType="Int NOT NULL")]
		public int Soc_so_irefsocie
		{
			get
			{
				return this._Soc_so_irefsocie;
			}
			set
			{
				if ((this._Soc_so_irefsocie != value))
				{
					this.SendPropertyChanging();
					this._Soc_so_irefsocie = value;
					this.SendPropertyChanged("Soc_so_irefsocie");
				}
			}
		}

		/// <summary>
		/// NChar(3) is fixed length, so SQL Server pads shorter values with spaces: "AB" is stored
		/// and read back as "AB ", and assigning "AB" afterwards counts as a change because string
		/// inequality is ordinal and length-sensitive.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="me_ctypliadm", Storage="_Me_ctypliadm", DbType="NChar(3) NOT NULL", CanBeNull=false)]
		public string Me_ctypliadm
		{
			get
			{
				return this._Me_ctypliadm;
			}
			set
			{
				if ((this._Me_ctypliadm != value))
				{
					this.SendPropertyChanging();
					this._Me_ctypliadm = value;
					this.SendPropertyChanged("Me_ctypliadm");
				}
			}
		}
		
		/// <summary>
		/// The setter does not check the range; a DateTime earlier than 1753 is accepted here and
		/// only rejected by the datetime column on submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="me_ddatappar", Storage="_Me_ddatappar", DbType="DateTime NOT NULL")]
		public System.DateTime Me_ddatappar
		{
			get
			{
				return this._Me_ddatappar;
			}
			set
			{
				if ((this._Me_ddatappar != value))
				{
					this.SendPropertyChanging();
					this._Me_ddatappar = value;
					this.SendPropertyChanged("Me_ddatappar");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raises PropertyChanging with the shared empty-name args; with no subscriber nothing
		/// happens. It is protected virtual, so a derived class can replace or extend the
		/// notification.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Raises PropertyChanged with a new args object carrying the name given by the setter,
		/// after the field already holds its new value.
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

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Entity for MigrationData.Societe_LienAdministratifCorrection: the same five link columns as
	/// MigrationData_Societe_LienAdministratif plus seqNr, TypeCorrection and a required comment,
	/// all following the same compare, notify, assign, notify pattern.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.Societe_LienAdministratifCorrection")]
	public class MigrationData_Societe_LienAdministratifCorrection : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared empty-name args, one per class, separate from the field of the same name in the
		/// other three classes.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Id;
		private short _SeqNr;
		private int _So_irefsocie;
		private int _Soc_so_irefsocie;
		private string _Me_ctypliadm;
		private System.DateTime _Me_ddatappar;
		private short _TypeCorrection;
		private string _Commentaire;

    /// <summary>
    /// Parameterless constructor for materialization; SeqNr and TypeCorrection start at 0 and
    /// Commentaire at null until set.
    /// </summary>
    public MigrationData_Societe_LienAdministratifCorrection()
		{
		}
		
		/// <summary>
		/// Same identity mapping as in the source table: the correction row receives its own server
		/// key on insert, unrelated to the Id of the row it corrects unless the caller copies it
		/// into another column.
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
		
		/// <summary>
		/// The column is named seqNr with a lower-case first letter while the property is SeqNr;
		/// the Name argument keeps the two linked, and values are limited to the short range -32768
		/// to 32767.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="seqNr", Storage="_SeqNr", DbType="SmallInt NOT NULL")]
		public short SeqNr
		{
			get
			{
				return this._SeqNr;
			}
			set
			{
				if ((this._SeqNr != value))
				{
					this.SendPropertyChanging();
					this._SeqNr = value;
					this.SendPropertyChanged("SeqNr");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="so_irefsocie", Storage="_So_irefsocie", DbType="Int NOT NULL")]
		public int So_irefsocie
		{
			get
			{
				return this._So_irefsocie;
			}
			set
			{
				if ((this._So_irefsocie != value))
				{
					this.SendPropertyChanging();
					this._So_irefsocie = value;
					this.SendPropertyChanged("So_irefsocie");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="soc_so_irefsocie", Storage="_Soc_so_irefsocie", DbType="Int NOT NULL")]
		public int Soc_so_irefsocie
		{
			get
			{
				return this._Soc_so_irefsocie;
			}
			set
			{
				if ((this._Soc_so_irefsocie != value))
				{
					this.SendPropertyChanging();
					this._Soc_so_irefsocie = value;
					this.SendPropertyChanged("Soc_so_irefsocie");
				}
			}
		}
		
		/// <summary>
		/// Same NChar(3) padding applies: a value read from the database may carry trailing spaces,
		/// which matters when comparing it with a code from elsewhere.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="me_ctypliadm", Storage="_Me_ctypliadm", DbType="NChar(3) NOT NULL", CanBeNull=false)]
		public string Me_ctypliadm
		{
			get
			{
				return this._Me_ctypliadm;
			}
			set
			{
				if ((this._Me_ctypliadm != value))
				{
					this.SendPropertyChanging();
					this._Me_ctypliadm = value;
					this.SendPropertyChanged("Me_ctypliadm");
				}
			}
		}
		
		/// <summary>
		/// Non-null datetime column, so the year-1 default must be replaced before the row is
		/// inserted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="me_ddatappar", Storage="_Me_ddatappar", DbType="DateTime NOT NULL")]
		public System.DateTime Me_ddatappar
		{
			get
			{
				return this._Me_ddatappar;
			}
			set
			{
				if ((this._Me_ddatappar != value))
				{
					this.SendPropertyChanging();
					this._Me_ddatappar = value;
					this.SendPropertyChanged("Me_ddatappar");
				}
			}
		}
		
		/// <summary>
		/// With no Name given, LINQ to SQL uses the property name, so this maps to a column called
		/// TypeCorrection; it is a non-null smallint and defaults to 0 if never set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TypeCorrection", DbType="SmallInt NOT NULL")]
		public short TypeCorrection
		{
			get
			{
				return this._TypeCorrection;
			}
			set
			{
				if ((this._TypeCorrection != value))
				{
					this.SendPropertyChanging();
					this._TypeCorrection = value;
					this.SendPropertyChanged("TypeCorrection");
				}
			}
		}
		
		/// <summary>
		/// Required here: CanBeNull=false and NOT NULL mean a correction inserted with Commentaire
		/// still null fails on submit, and text over 256 characters is rejected by the server
		/// rather than by this setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Commentaire", DbType="NVarChar(256) NOT NULL", CanBeNull=false)]
		public string Commentaire
		{
			get
			{
				return this._Commentaire;
			}
			set
			{
				if ((this._Commentaire != value))
				{
					this.SendPropertyChanging();
					this._Commentaire = value;
					this.SendPropertyChanged("Commentaire");
				}
			}
		}

		/// <summary>
		/// PropertyChanging and PropertyChanged are the two INotify interface events that the
		/// setters raise through the two Send methods below.
		/// </summary>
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

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Entity for MigrationData.Societe_LienCommercialisation: a generated key, a required integer
	/// reference, an optional second reference, optional short codes and number, and several
	/// required typed columns, all with change-notifying setters.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.Societe_LienCommercialisation")]
	public class MigrationData_Societe_LienCommercialisation : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Id;
		private int _So_irefsocie;
		/// <summary>
		/// Nullable&lt;int&gt; lets this field hold null to match the nullable Int column; the
		/// matching property compares with lifted operators.
		/// </summary>
		private System.Nullable<int> _So_irefsoci2;
		/// <summary>
		/// Plain string fields can be null, which maps to NULL in the nullable NVarChar(10)
		/// columns.
		/// </summary>
		private string _Co_cnonotice;
		private string _Nb_cnonotice;
		private System.Nullable<short> _Ai_nnumartic;
		private string _Cg_ctypcomme;
		private System.DateTime _Cg_ddatmlien;
		private short _Cg_nexclusiv;
		private string _Cg_ccible;
		private string _Cg_cpays;
		private string _Cg_csubdivad;
		private short _Cg_nrang;

    public MigrationData_Societe_LienCommercialisation()
		{
		}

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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="so_irefsocie", Storage="_So_irefsocie", DbType="Int NOT NULL")]
		public int So_irefsocie
		{
			get
			{
				return this._So_irefsocie;
			}
			set
			{
				if ((this._So_irefsocie != value))
				{
					this.SendPropertyChanging();
					this._So_irefsocie = value;
					this.SendPropertyChanged("So_irefsocie");
				}
			}
		}
		
		/// <summary>
		/// Comparison of nullables: null != 7 is true, so setting 7 over null notifies, while null
		/// != null is false, so setting null over null does nothing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="so_irefsoci2", Storage="_So_irefsoci2", DbType="Int")]
		public System.Nullable<int> So_irefsoci2
		{
			get
			{
				return this._So_irefsoci2;
			}
			set
			{
				if ((this._So_irefsoci2 != value))
				{
					this.SendPropertyChanging();
					this._So_irefsoci2 = value;
					this.SendPropertyChanged("So_irefsoci2");
				}
			}
		}
		
		/// <summary>
		/// Nullable NVarChar(10): null and the empty string are different values here, so replacing
		/// null with "" raises the change events and writes an empty string, not NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="co_cnonotice", Storage="_Co_cnonotice", DbType="NVarChar(10)")]
		public string Co_cnonotice
		{
			get
			{
				return this._Co_cnonotice;
			}
			set
			{
				if ((this._Co_cnonotice != value))
				{
					this.SendPropertyChanging();
					this._Co_cnonotice = value;
					this.SendPropertyChanged("Co_cnonotice");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="nb_cnonotice", Storage="_Nb_cnonotice", DbType="NVarChar(10)")]
		public string Nb_cnonotice
		{
			get
			{
				return this._Nb_cnonotice;
			}
			set
			{
				if ((this._Nb_cnonotice != value))
				{
					this.SendPropertyChanging();
					this._Nb_cnonotice = value;
					this.SendPropertyChanged("Nb_cnonotice");
				}
			}
		}
		
		/// <summary>
		/// Nullable smallint: an absent value is null, not 0, and setting 0 over null counts as a
		/// change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ai_nnumartic", Storage="_Ai_nnumartic", DbType="SmallInt")]
		public System.Nullable<short> Ai_nnumartic
		{
			get
			{
				return this._Ai_nnumartic;
			}
			set
			{
				if ((this._Ai_nnumartic != value))
				{
					this.SendPropertyChanging();
					this._Ai_nnumartic = value;
					this.SendPropertyChanged("Ai_nnumartic");
				}
			}
		}
		
		/// <summary>
		/// Fixed-length NChar(3) and required, so values read back are space-padded to three
		/// characters, as in the administrative link table.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="cg_ctypcomme", Storage="_Cg_ctypcomme", DbType="NChar(3) NOT NULL", CanBeNull=false)]
		public string Cg_ctypcomme
		{
			get
			{
				return this._Cg_ctypcomme;
			}
			set
			{
				if ((this._Cg_ctypcomme != value))
				{
					this.SendPropertyChanging();
					this._Cg_ctypcomme = value;
					this.SendPropertyChanged("Cg_ctypcomme");
				}
			}
		}
		
		/// <summary>
		/// Required datetime; like the other date columns it must be given a value from 1753 onward
		/// before insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="cg_ddatmlien", Storage="_Cg_ddatmlien", DbType="DateTime NOT NULL")]
		public System.DateTime Cg_ddatmlien
		{
			get
			{
				return this._Cg_ddatmlien;
			}
			set
			{
				if ((this._Cg_ddatmlien != value))
				{
					this.SendPropertyChanging();
					this._Cg_ddatmlien = value;
					this.SendPropertyChanged("Cg_ddatmlien");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="cg_nexclusiv", Storage="_Cg_nexclusiv", DbType="SmallInt NOT NULL")]
		public short Cg_nexclusiv
		{
			get
			{
				return this._Cg_nexclusiv;
			}
			set
			{
				if ((this._Cg_nexclusiv != value))
				{
					this.SendPropertyChanging();
					this._Cg_nexclusiv = value;
					this.SendPropertyChanged("Cg_nexclusiv");
				}
			}
		}
		
		/// <summary>
		/// Required NVarChar(66): null fails on submit and longer text is rejected by the server,
		/// since the setter stores any string unchecked.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="cg_ccible", Storage="_Cg_ccible", DbType="NVarChar(66) NOT NULL", CanBeNull=false)]
		public string Cg_ccible
		{
			get
			{
				return this._Cg_ccible;
			}
			set
			{
				if ((this._Cg_ccible != value))
				{
					this.SendPropertyChanging();
					this._Cg_ccible = value;
					this.SendPropertyChanged("Cg_ccible");
				}
			}
		}
		
		/// <summary>
		/// Unlike the NChar(3) code, this NVarChar(3) column is variable length, so "FR" is stored
		/// and read back as "FR" without padding.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="cg_cpays", Storage="_Cg_cpays", DbType="NVarChar(3) NOT NULL", CanBeNull=false)]
		public string Cg_cpays
		{
			get
			{
				return this._Cg_cpays;
			}
			set
			{
				if ((this._Cg_cpays != value))
				{
					this.SendPropertyChanging();
					this._Cg_cpays = value;
					this.SendPropertyChanged("Cg_cpays");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="cg_csubdivad", Storage="_Cg_csubdivad", DbType="NVarChar(3) NOT NULL", CanBeNull=false)]
		public string Cg_csubdivad
		{
			get
			{
				return this._Cg_csubdivad;
			}
			set
			{
				if ((this._Cg_csubdivad != value))
				{
					this.SendPropertyChanging();
					this._Cg_csubdivad = value;
					this.SendPropertyChanged("Cg_csubdivad");
				}
			}
		}
		
		/// <summary>
		/// Required smallint with a default of 0 when never assigned, so an unset value is inserted
		/// as 0 rather than failing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="cg_nrang", Storage="_Cg_nrang", DbType="SmallInt NOT NULL")]
		public short Cg_nrang
		{
			get
			{
				return this._Cg_nrang;
			}
			set
			{
				if ((this._Cg_nrang != value))
				{
					this.SendPropertyChanging();
					this._Cg_nrang = value;
					this.SendPropertyChanged("Cg_nrang");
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

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Entity for MigrationData.Societe_LienCommercialisationCorrection: every column of the
	/// commercial link table plus seqNr, TypeCorrection and an optional comment.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.Societe_LienCommercialisationCorrection")]
	public class MigrationData_Societe_LienCommercialisationCorrection : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Id;
		private short _SeqNr;
		private int _So_irefsocie;
		private System.Nullable<int> _So_irefsoci2;
		private string _Co_cnonotice;
		private string _Nb_cnonotice;
		private System.Nullable<short> _Ai_nnumartic;
		private string _Cg_ctypcomme;
		private System.DateTime _Cg_ddatmlien;
		private short _Cg_nexclusiv;
		private string _Cg_ccible;
		private string _Cg_cpays;
		private string _Cg_csubdivad;
		private short _Cg_nrang;
		private short _TypeCorrection;
		private string _Commentaire;

    /// <summary>
    /// Parameterless constructor for materialization; nullable fields start as null and the
    /// required strings also start as null until assigned.
    /// </summary>
    public MigrationData_Societe_LienCommercialisationCorrection()
		{
		}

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
		
		/// <summary>
		/// Lower-case seqNr column mapped by Name; short range applies, and the mapping does not
		/// make it unique.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="seqNr", Storage="_SeqNr", DbType="SmallInt NOT NULL")]
		public short SeqNr
		{
			get
			{
				return this._SeqNr;
			}
			set
			{
				if ((this._SeqNr != value))
				{
					this.SendPropertyChanging();
					this._SeqNr = value;
					this.SendPropertyChanged("SeqNr");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="so_irefsocie", Storage="_So_irefsocie", DbType="Int NOT NULL")]
		public int So_irefsocie
		{
			get
			{
				return this._So_irefsocie;
			}
			set
			{
				if ((this._So_irefsocie != value))
				{
					this.SendPropertyChanging();
					this._So_irefsocie = value;
					this.SendPropertyChanged("So_irefsocie");
				}
			}
		}
		
		/// <summary>
		/// Optional second reference; its comparison follows the same lifted rules, so null to null
		/// raises nothing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="so_irefsoci2", Storage="_So_irefsoci2", DbType="Int")]
		public System.Nullable<int> So_irefsoci2
		{
			get
			{
				return this._So_irefsoci2;
			}
			set
			{
				if ((this._So_irefsoci2 != value))
				{
					this.SendPropertyChanging();
					this._So_irefsoci2 = value;
					this.SendPropertyChanged("So_irefsoci2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="co_cnonotice", Storage="_Co_cnonotice", DbType="NVarChar(10)")]
		public string Co_cnonotice
		{
			get
			{
				return this._Co_cnonotice;
			}
			set
			{
				if ((this._Co_cnonotice != value))
				{
					this.SendPropertyChanging();
					this._Co_cnonotice = value;
					this.SendPropertyChanged("Co_cnonotice");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="nb_cnonotice", Storage="_Nb_cnonotice", DbType="NVarChar(10)")]
		public string Nb_cnonotice
		{
			get
			{
				return this._Nb_cnonotice;
			}
			set
			{
				if ((this._Nb_cnonotice != value))
				{
					this.SendPropertyChanging();
					this._Nb_cnonotice = value;
					this.SendPropertyChanged("Nb_cnonotice");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ai_nnumartic", Storage="_Ai_nnumartic", DbType="SmallInt")]
		public System.Nullable<short> Ai_nnumartic
		{
			get
			{
				return this._Ai_nnumartic;
			}
			set
			{
				if ((this._Ai_nnumartic != value))
				{
					this.SendPropertyChanging();
					this._Ai_nnumartic = value;
					this.SendPropertyChanged("Ai_nnumartic");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="cg_ctypcomme", Storage="_Cg_ctypcomme", DbType="NChar(3) NOT NULL", CanBeNull=false)]
		public string Cg_ctypcomme
		{
			get
			{
				return this._Cg_ctypcomme;
			}
			set
			{
				if ((this._Cg_ctypcomme != value))
				{
					this.SendPropertyChanging();
					this._Cg_ctypcomme = value;
					this.SendPropertyChanged("Cg_ctypcomme");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="cg_ddatmlien", Storage="_Cg_ddatmlien", DbType="DateTime NOT NULL")]
		public System.DateTime Cg_ddatmlien
		{
			get
			{
				return this._Cg_ddatmlien;
			}
			set
			{
				if ((this._Cg_ddatmlien != value))
				{
					this.SendPropertyChanging();
					this._Cg_ddatmlien = value;
					this.SendPropertyChanged("Cg_ddatmlien");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="cg_nexclusiv", Storage="_Cg_nexclusiv", DbType="SmallInt NOT NULL")]
		public short Cg_nexclusiv
		{
			get
			{
				return this._Cg_nexclusiv;
			}
			set
			{
				if ((this._Cg_nexclusiv != value))
				{
					this.SendPropertyChanging();
					this._Cg_nexclusiv = value;
					this.SendPropertyChanged("Cg_nexclusiv");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="cg_ccible", Storage="_Cg_ccible", DbType="NVarChar(66) NOT NULL", CanBeNull=false)]
		public string Cg_ccible
		{
			get
			{
				return this._Cg_ccible;
			}
			set
			{
				if ((this._Cg_ccible != value))
				{
					this.SendPropertyChanging();
					this._Cg_ccible = value;
					this.SendPropertyChanged("Cg_ccible");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="cg_cpays", Storage="_Cg_cpays", DbType="NVarChar(3) NOT NULL", CanBeNull=false)]
		public string Cg_cpays
		{
			get
			{
				return this._Cg_cpays;
			}
			set
			{
				if ((this._Cg_cpays != value))
				{
					this.SendPropertyChanging();
					this._Cg_cpays = value;
					this.SendPropertyChanged("Cg_cpays");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="cg_csubdivad", Storage="_Cg_csubdivad", DbType="NVarChar(3) NOT NULL", CanBeNull=false)]
		public string Cg_csubdivad
		{
			get
			{
				return this._Cg_csubdivad;
			}
			set
			{
				if ((this._Cg_csubdivad != value))
				{
					this.SendPropertyChanging();
					this._Cg_csubdivad = value;
					this.SendPropertyChanged("Cg_csubdivad");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="cg_nrang", Storage="_Cg_nrang", DbType="SmallInt NOT NULL")]
		public short Cg_nrang
		{
			get
			{
				return this._Cg_nrang;
			}
			set
			{
				if ((this._Cg_nrang != value))
				{
					this.SendPropertyChanging();
					this._Cg_nrang = value;
					this.SendPropertyChanged("Cg_nrang");
				}
			}
		}
		
		/// <summary>
		/// Mapped to a column named after the property because no Name is given; 0 is stored if it
		/// is never set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TypeCorrection", DbType="SmallInt NOT NULL")]
		public short TypeCorrection
		{
			get
			{
				return this._TypeCorrection;
			}
			set
			{
				if ((this._TypeCorrection != value))
				{
					this.SendPropertyChanging();
					this._TypeCorrection = value;
					this.SendPropertyChanged("TypeCorrection");
				}
			}
		}
		
		/// <summary>
		/// Unlike the administrative correction, this comment column allows NULL, so a correction
		/// can be inserted without one; length is still limited to 256 characters by the server.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Commentaire", DbType="NVarChar(256)")]
		public string Commentaire
		{
			get
			{
				return this._Commentaire;
			}
			set
			{
				if ((this._Commentaire != value))
				{
					this.SendPropertyChanging();
					this._Commentaire = value;
					this.SendPropertyChanged("Commentaire");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Same notification helper as in the other classes, using this class's own shared
		/// empty-name args.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Sends the property name after assignment, so a handler reading the property sees the new
		/// value.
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
#pragma warning restore 1591
