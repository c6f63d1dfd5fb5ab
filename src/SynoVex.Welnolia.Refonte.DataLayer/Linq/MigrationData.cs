/*
 * Maps rows of eleven tables in the MigrationData schema to LINQ to SQL entity classes. Each class
 * keeps one private field per column and exposes it through a property whose Column attribute
 * gives the SQL type, nullability and key. Every setter acts only when the new value differs from
 * the stored one. It then raises PropertyChanging before the write and PropertyChanged after it,
 * so a change tracker can record the old value first. Nine tables key on a ten-character
 * dm_cnonotice and pair it with an eight-character ObvoLio identifier or an integer Welnolia id,
 * plus flags. Only MigrationData_Tcodetat has an association: its IdEtatCible key and its
 * MigrationData_Etat reference are kept in step, and the setter also updates the Etat's back
 * collection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;


namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    /// <summary>
    /// Row of MigrationData.tcodetat, keyed by a one-character code, with a label, a number and an
    /// optional link to one Etat row through IdEtatCible.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.tcodetat")]
	public class MigrationData_Tcodetat : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private string _Et_ccodetat;
		
		private string _Et_clibetat;
		
		private int _Et_nnum;
		
		private System.Nullable<int> _IdEtatCible;
		
		/// <summary>
		/// Holds the associated Etat; IdEtatCible is the foreign-key copy of that Etat's Id, and
		/// the two setters below keep them consistent.
		/// </summary>
		private EntityRef<MigrationData_Etat> _MigrationData_Etat;
		
		public MigrationData_Tcodetat()
		{
			// A default EntityRef has no loaded or assigned value, so HasLoadedOrAssignedValue
			// starts false. That is what allows IdEtatCible to be set directly on a new instance
			// until the MigrationData_Etat reference has been touched.
			this._MigrationData_Etat = default(EntityRef<MigrationData_Etat>);
		}
		
    /// <summary>
    /// Primary key of the table: one Unicode character, never null in the database.
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Name="et_ccodetat", Storage="_Et_ccodetat", DbType="NVarChar(1) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string Et_ccodetat
		{
			get
			{
				return this._Et_ccodetat;
			}
			set
			{
				// C# string != compares contents, not references, so assigning an equal string
				// raises no events and leaves the entity unmodified; for example, setting "A" over
				// "A" is a no-op.
				if ((this._Et_ccodetat != value))
				{
					// PropertyChanging must fire before the field is overwritten, so a listener
					// that snapshots original values still sees the old one; moving this call
					// after the assignment would lose it.
					this.SendPropertyChanging();
					this._Et_ccodetat = value;
					this.SendPropertyChanged("Et_ccodetat");
				}
			}
		}
		
		/// <summary>
		/// Label column, up to twenty Unicode characters, NOT NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="et_clibetat", Storage="_Et_clibetat", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
		public string Et_clibetat
		{
			get
			{
				return this._Et_clibetat;
			}
			set
			{
				if ((this._Et_clibetat != value))
				{
					this.SendPropertyChanging();
					this._Et_clibetat = value;
					this.SendPropertyChanged("Et_clibetat");
				}
			}
		}
		
		/// <summary>
		/// Integer column, NOT NULL; a new instance holds 0 until it is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="et_nnum", Storage="_Et_nnum", DbType="Int NOT NULL")]
		public int Et_nnum
		{
			get
			{
				return this._Et_nnum;
			}
			set
			{
				if ((this._Et_nnum != value))
				{
					this.SendPropertyChanging();
					this._Et_nnum = value;
					this.SendPropertyChanged("Et_nnum");
				}
			}
		}
		
		/// <summary>
		/// No Name is given, so the column name defaults to the member name, IdEtatCible; DbType
		/// Int without NOT NULL makes it nullable, matching Nullable&lt;int&gt;.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEtatCible", DbType="Int")]
		public System.Nullable<int> IdEtatCible
		{
			get
			{
				return this._IdEtatCible;
			}
			set
			{
				// Lifted comparison on Nullable<int>: null against 5 counts as a change, while
				// null against null does not and raises nothing.
				if ((this._IdEtatCible != value))
				{
					// Once the Etat reference has been loaded or assigned, the raw key may no
					// longer change on its own, because it would then disagree with the referenced
					// object. To change the link in that state, assign MigrationData_Etat, which
					// rewrites the key itself.
					if (this._MigrationData_Etat.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdEtatCible = value;
					this.SendPropertyChanged("IdEtatCible");
				}
			}
		}
		
		/// <summary>
		/// ThisKey IdEtatCible is matched to Id on the Etat side; IsForeignKey marks this class as
		/// the one holding the key column.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_tcodetat_Etat", Storage="_MigrationData_Etat", ThisKey="IdEtatCible", OtherKey="Id", IsForeignKey=true)]
		public MigrationData_Etat MigrationData_Etat
		{
			get
			{
				// Reading Entity on a deferred EntityRef loads the referenced row, so this getter
				// can reach the database the first time it is read.
				return this._MigrationData_Etat.Entity;
			}
			set
			{
				MigrationData_Etat previousValue = this._MigrationData_Etat.Entity;
				// The second test lets the body run even when the value is unchanged but nothing
				// was ever loaded or assigned. Example: a new entity with IdEtatCible 5 has an
				// unloaded reference that reads as null. Assigning null still enters, marks the
				// reference assigned and sets IdEtatCible to null.
				if (((previousValue != value) 
							|| (this._MigrationData_Etat.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// Detach from the previous Etat before attaching to the new one, so this row
					// never sits in two Etat collections at once.
					if ((previousValue != null))
					{
						// The reference is cleared before calling Remove. If that collection's
						// removal logic sets this property back to null, the setter then finds
						// null already stored with an assigned reference and returns without
						// recursing.
						this._MigrationData_Etat.Entity = null;
						previousValue.MigrationData_Tcodetat.Remove(this);
					}
					// The new Etat is stored before calling Add, so any callback from that
					// collection sees the reference already pointing at its owner.
					this._MigrationData_Etat.Entity = value;
					if ((value != null))
					{
						value.MigrationData_Tcodetat.Add(this);
						// The key is copied from the new Etat. For example, assigning an Etat
						// whose Id is 7 leaves IdEtatCible at 7 and adds this row to that Etat's
						// MigrationData_Tcodetat collection.
						this._IdEtatCible = value.Id;
					}
					else
					{
						// Assigning null detaches the row entirely, so the foreign key becomes
						// null as well.
						this._IdEtatCible = default(Nullable<int>);
					}
					// Only the association name is reported as changed; IdEtatCible also changed
					// above, but no separate event is raised for it.
					this.SendPropertyChanged("MigrationData_Etat");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Sends one shared argument object with an empty property name, so listeners learn that
		/// the entity is about to change but not which member.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing event, this builds a new argument object on every call, carrying the
		/// member's name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Static, so a single instance is shared by every MigrationData_Tcodetat; its empty name
		/// is the only payload SendPropertyChanging ever sends.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
	
	/// <summary>
	/// Row of MigrationData.tcostasoc: a one-character code key, a twenty-character label, a number
	/// and a required Cible flag, with no associations.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.tcostasoc")]
	public class MigrationData_Tcostasoc : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private string _Ss_cstasocie;
		
		private string _Ss_clibstaso;
		
		private int _Ss_nnum;
		
		/// <summary>
		/// Bit NOT NULL column; a new instance starts at false.
		/// </summary>
		private bool _Cible;
		
		public MigrationData_Tcostasoc()
		{
		}
		
    [global::System.Data.Linq.Mapping.ColumnAttribute(Name="ss_cstasocie", Storage="_Ss_cstasocie", DbType="NVarChar(1) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string Ss_cstasocie
		{
			get
			{
				return this._Ss_cstasocie;
			}
			set
			{
				// Same value-equality guard as the other string setters: an equal string changes
				// nothing and raises no events.
				if ((this._Ss_cstasocie != value))
				{
					this.SendPropertyChanging();
					this._Ss_cstasocie = value;
					this.SendPropertyChanged("Ss_cstasocie");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ss_clibstaso", Storage="_Ss_clibstaso", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
		public string Ss_clibstaso
		{
			get
			{
				return this._Ss_clibstaso;
			}
			set
			{
				if ((this._Ss_clibstaso != value))
				{
					this.SendPropertyChanging();
					this._Ss_clibstaso = value;
					this.SendPropertyChanged("Ss_clibstaso");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ss_nnum", Storage="_Ss_nnum", DbType="Int NOT NULL")]
		public int Ss_nnum
		{
			get
			{
				return this._Ss_nnum;
			}
			set
			{
				if ((this._Ss_nnum != value))
				{
					this.SendPropertyChanging();
					this._Ss_nnum = value;
					this.SendPropertyChanged("Ss_nnum");
				}
			}
		}
		
		/// <summary>
		/// Maps to the bit column cible; a bool cannot hold null, which matches NOT NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="cible", Storage="_Cible", DbType="Bit NOT NULL")]
		public bool Cible
		{
			get
			{
				return this._Cible;
			}
			set
			{
				// Toggling raises both events once; assigning the current value raises none.
				if ((this._Cible != value))
				{
					this.SendPropertyChanging();
					this._Cible = value;
					this.SendPropertyChanged("Cible");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Same pattern as the other entities: fires only when a listener is subscribed and passes
		/// the shared empty-name arguments.
		/// </summary>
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
		/// One shared instance per class; each entity class declares its own copy.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
	
	/// <summary>
	/// Entity for the MigrationData.tdmcollecObvoLio table. Each record number is matched to an
	/// eight-character identifier, with a flag in SurRejetee.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.tdmcollecObvoLio")]
	public class MigrationData_TdmcollecObvoLio : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Char(10) is fixed length. SQL Server pads shorter values with trailing spaces, so a
		/// value read back may differ under != from the unpadded string first assigned.
		/// </summary>
		private string _Dm_cnonotice;
		
		private string _IdRapprochementObvoLio;
		
		private bool _SurRejetee;
		
		public MigrationData_TdmcollecObvoLio()
		{
		}
		
    /// <summary>
    /// Primary key shared in shape with the other Tdm tables: exactly ten characters, NOT NULL.
    /// </summary>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Name="dm_cnonotice", Storage="_Dm_cnonotice", DbType="Char(10) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string Dm_cnonotice
		{
			get
			{
				return this._Dm_cnonotice;
			}
			set
			{
				if ((this._Dm_cnonotice != value))
				{
					this.SendPropertyChanging();
					this._Dm_cnonotice = value;
					this.SendPropertyChanged("Dm_cnonotice");
				}
			}
		}
		
		/// <summary>
		/// Column name defaults to the member name IdRapprochementObvoLio; fixed length eight, NOT
		/// NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdRapprochementObvoLio", DbType="Char(8) NOT NULL", CanBeNull=false)]
		public string IdRapprochementObvoLio
		{
			get
			{
				return this._IdRapprochementObvoLio;
			}
			set
			{
				if ((this._IdRapprochementObvoLio != value))
				{
					this.SendPropertyChanging();
					this._IdRapprochementObvoLio = value;
					this.SendPropertyChanged("IdRapprochementObvoLio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SurRejetee", DbType="Bit NOT NULL")]
		public bool SurRejetee
		{
			get
			{
				return this._SurRejetee;
			}
			set
			{
				// A bool setter: assigning false to a new instance changes nothing, because the
				// field already defaults to false.
				if ((this._SurRejetee != value))
				{
					this.SendPropertyChanging();
					this._SurRejetee = value;
					this.SendPropertyChanged("SurRejetee");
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
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
	
	/// <summary>
	/// Entity for the MigrationData.tdmcollecWelnolia table. Each record number is matched to an
	/// integer IdCollectivite rather than a string identifier.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.tdmcollecWelnolia")]
	public class MigrationData_TdmcollecWelnolia : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private string _Dm_cnonotice;
		
		/// <summary>
		/// Required integer with no Name, so it maps to the column IdCollectivite; a new row holds
		/// 0 until set.
		/// </summary>
		private int _IdCollectivite;
		
		private bool _SurRejetee;
		
		public MigrationData_TdmcollecWelnolia()
		{
		}
		
    [global::System.Data.Linq.Mapping.ColumnAttribute(Name="dm_cnonotice", Storage="_Dm_cnonotice", DbType="Char(10) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string Dm_cnonotice
		{
			get
			{
				return this._Dm_cnonotice;
			}
			set
			{
				if ((this._Dm_cnonotice != value))
				{
					this.SendPropertyChanging();
					this._Dm_cnonotice = value;
					this.SendPropertyChanged("Dm_cnonotice");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCollectivite", DbType="Int NOT NULL")]
		public int IdCollectivite
		{
			get
			{
				return this._IdCollectivite;
			}
			set
			{
				// Plain integer comparison; only an actual change of value raises events.
				if ((this._IdCollectivite != value))
				{
					this.SendPropertyChanging();
					this._IdCollectivite = value;
					this.SendPropertyChanged("IdCollectivite");
				}
			}
		}
		
		/// <summary>
		/// Same required flag column as in the ObvoLio tables.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SurRejetee", DbType="Bit NOT NULL")]
		public bool SurRejetee
		{
			get
			{
				return this._SurRejetee;
			}
			set
			{
				if ((this._SurRejetee != value))
				{
					this.SendPropertyChanging();
					this._SurRejetee = value;
					this.SendPropertyChanged("SurRejetee");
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
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
	
	/// <summary>
	/// Entity for the MigrationData.tdmgeograObvoLio table. It has the same shape as the other ObvoLio
	/// matching tables: a ten-character record key, an eight-character identifier and a required
	/// flag.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.tdmgeograObvoLio")]
	public class MigrationData_TdmgeograObvoLio : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Record key, Char(10); the padding rule noted for tdmcollecObvoLio applies here too.
		/// </summary>
		private string _Dm_cnonotice;
		
		private string _IdRapprochementObvoLio;
		
		private bool _SurRejetee;
		
		public MigrationData_TdmgeograObvoLio()
		{
		}
		
    [global::System.Data.Linq.Mapping.ColumnAttribute(Name="dm_cnonotice", Storage="_Dm_cnonotice", DbType="Char(10) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string Dm_cnonotice
		{
			get
			{
				return this._Dm_cnonotice;
			}
			set
			{
				if ((this._Dm_cnonotice != value))
				{
					this.SendPropertyChanging();
					this._Dm_cnonotice = value;
					this.SendPropertyChanged("Dm_cnonotice");
				}
			}
		}
		
		/// <summary>
		/// Eight-character fixed-length identifier, NOT NULL, mapped by member name.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdRapprochementObvoLio", DbType="Char(8) NOT NULL", CanBeNull=false)]
		public string IdRapprochementObvoLio
		{
			get
			{
				return this._IdRapprochementObvoLio;
			}
			set
			{
				if ((this._IdRapprochementObvoLio != value))
				{
					this.SendPropertyChanging();
					this._IdRapprochementObvoLio = value;
					this.SendPropertyChanged("IdRapprochementObvoLio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SurRejetee", DbType="Bit NOT NULL")]
		public bool SurRejetee
		{
			get
			{
				return this._SurRejetee;
			}
			set
			{
				// An unchanged flag raises no notification, so it is not reported as changed.
				if ((this._SurRejetee != value))
				{
					this.SendPropertyChanging();
					this._SurRejetee = value;
					this.SendPropertyChanged("SurRejetee");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// Subscribers receive the shared arguments, whose property name is empty.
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
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
	
	/// <summary>
	/// Entity for the MigrationData.tdmnomcomObvoLio table. It has the same three columns and rules as
	/// the other ObvoLio matching tables.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.tdmnomcomObvoLio")]
	public class MigrationData_TdmnomcomObvoLio : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Record key of tdmnomcomObvoLio, ten fixed characters, primary key.
		/// </summary>
		private string _Dm_cnonotice;
		
		private string _IdRapprochementObvoLio;
		
		private bool _SurRejetee;
		
		public MigrationData_TdmnomcomObvoLio()
		{
		}
		
    [global::System.Data.Linq.Mapping.ColumnAttribute(Name="dm_cnonotice", Storage="_Dm_cnonotice", DbType="Char(10) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string Dm_cnonotice
		{
			get
			{
				return this._Dm_cnonotice;
			}
			set
			{
				if ((this._Dm_cnonotice != value))
				{
					this.SendPropertyChanging();
					this._Dm_cnonotice = value;
					this.SendPropertyChanged("Dm_cnonotice");
				}
			}
		}
		
		/// <summary>
		/// Identifier column mapped by member name, Char(8) NOT NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdRapprochementObvoLio", DbType="Char(8) NOT NULL", CanBeNull=false)]
		public string IdRapprochementObvoLio
		{
			get
			{
				return this._IdRapprochementObvoLio;
			}
			set
			{
				if ((this._IdRapprochementObvoLio != value))
				{
					this.SendPropertyChanging();
					this._IdRapprochementObvoLio = value;
					this.SendPropertyChanged("IdRapprochementObvoLio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SurRejetee", DbType="Bit NOT NULL")]
		public bool SurRejetee
		{
			get
			{
				return this._SurRejetee;
			}
			set
			{
				if ((this._SurRejetee != value))
				{
					this.SendPropertyChanging();
					this._SurRejetee = value;
					this.SendPropertyChanged("SurRejetee");
				}
			}
		}
		
		/// <summary>
		/// Raised before any column value changes, with the shared empty-name arguments.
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
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
	
	/// <summary>
	/// Entity for the MigrationData.tdmnompro2ObvoLio table. It has the same three columns and rules as
	/// the other ObvoLio matching tables.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.tdmnompro2ObvoLio")]
	public class MigrationData_Tdmnompro2ObvoLio : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Record key of tdmnompro2ObvoLio, Char(10), primary key.
		/// </summary>
		private string _Dm_cnonotice;
		
		private string _IdRapprochementObvoLio;
		
		private bool _SurRejetee;
		
		public MigrationData_Tdmnompro2ObvoLio()
		{
		}
		
    [global::System.Data.Linq.Mapping.ColumnAttribute(Name="dm_cnonotice", Storage="_Dm_cnonotice", DbType="Char(10) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string Dm_cnonotice
		{
			get
			{
				return this._Dm_cnonotice;
			}
			set
			{
				if ((this._Dm_cnonotice != value))
				{
					this.SendPropertyChanging();
					this._Dm_cnonotice = value;
					this.SendPropertyChanged("Dm_cnonotice");
				}
			}
		}
		
		/// <summary>
		/// Char(8) NOT NULL identifier; the fixed length means shorter values come back
		/// space-padded.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdRapprochementObvoLio", DbType="Char(8) NOT NULL", CanBeNull=false)]
		public string IdRapprochementObvoLio
		{
			get
			{
				return this._IdRapprochementObvoLio;
			}
			set
			{
				if ((this._IdRapprochementObvoLio != value))
				{
					this.SendPropertyChanging();
					this._IdRapprochementObvoLio = value;
					this.SendPropertyChanged("IdRapprochementObvoLio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SurRejetee", DbType="Bit NOT NULL")]
		public bool SurRejetee
		{
			get
			{
				return this._SurRejetee;
			}
			set
			{
				if ((this._SurRejetee != value))
				{
					this.SendPropertyChanging();
					this._SurRejetee = value;
					this.SendPropertyChanged("SurRejetee");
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
			// A new PropertyChangedEventArgs is built for each change, naming the property that
			// was set.
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
	
	/// <summary>
	/// Entity for the MigrationData.tdmnompro2Welnolia table. Each record number is matched to a
	/// required IdOeuvre, with an optional text column.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.tdmnompro2Welnolia")]
	public class MigrationData_Tdmnompro2Welnolia : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private string _Dm_cnonotice;
		
		/// <summary>
		/// Required integer with no Name, mapped to the column IdOeuvre; 0 until assigned.
		/// </summary>
		private int _IdOeuvre;
		
		/// <summary>
		/// The only nullable text column in this class; it holds up to 500 Unicode characters.
		/// </summary>
		private string _ListWelnolia;
		
		public MigrationData_Tdmnompro2Welnolia()
		{
		}
		
    [global::System.Data.Linq.Mapping.ColumnAttribute(Name="dm_cnonotice", Storage="_Dm_cnonotice", DbType="Char(10) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string Dm_cnonotice
		{
			get
			{
				return this._Dm_cnonotice;
			}
			set
			{
				if ((this._Dm_cnonotice != value))
				{
					this.SendPropertyChanging();
					this._Dm_cnonotice = value;
					this.SendPropertyChanged("Dm_cnonotice");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdOeuvre", DbType="Int NOT NULL")]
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
					this.SendPropertyChanging();
					this._IdOeuvre = value;
					this.SendPropertyChanged("IdOeuvre");
				}
			}
		}
		
		/// <summary>
		/// NVarChar(500) without NOT NULL, so null is a valid stored value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ListWelnolia", DbType="NVarChar(500)")]
		public string ListWelnolia
		{
			get
			{
				return this._ListWelnolia;
			}
			set
			{
				// null and the empty string are different under !=, so switching between them
				// raises both events.
				if ((this._ListWelnolia != value))
				{
					this.SendPropertyChanging();
					this._ListWelnolia = value;
					this.SendPropertyChanged("ListWelnolia");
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
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
	
	/// <summary>
	/// Entity for the MigrationData.tdmnomproObvoLio table. Besides the usual matching columns, it
	/// carries IsAuteurTitre and an optional IdAuteur.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.tdmnomproObvoLio")]
	public class MigrationData_TdmnomproObvoLio : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private string _Dm_cnonotice;
		
		private string _IdRapprochementObvoLio;
		
		private bool _SurRejetee;
		
		/// <summary>
		/// Required flag; a new instance starts at false.
		/// </summary>
		private bool _IsAuteurTitre;
		
		/// <summary>
		/// Nullable integer; null stands for no value in the IdAuteur column.
		/// </summary>
		private System.Nullable<int> _IdAuteur;
		
		public MigrationData_TdmnomproObvoLio()
		{
		}
		
    [global::System.Data.Linq.Mapping.ColumnAttribute(Name="dm_cnonotice", Storage="_Dm_cnonotice", DbType="Char(10) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string Dm_cnonotice
		{
			get
			{
				return this._Dm_cnonotice;
			}
			set
			{
				if ((this._Dm_cnonotice != value))
				{
					this.SendPropertyChanging();
					this._Dm_cnonotice = value;
					this.SendPropertyChanged("Dm_cnonotice");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdRapprochementObvoLio", DbType="Char(8) NOT NULL", CanBeNull=false)]
		public string IdRapprochementObvoLio
		{
			get
			{
				return this._IdRapprochementObvoLio;
			}
			set
			{
				if ((this._IdRapprochementObvoLio != value))
				{
					this.SendPropertyChanging();
					this._IdRapprochementObvoLio = value;
					this.SendPropertyChanged("IdRapprochementObvoLio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SurRejetee", DbType="Bit NOT NULL")]
		public bool SurRejetee
		{
			get
			{
				return this._SurRejetee;
			}
			set
			{
				if ((this._SurRejetee != value))
				{
					this.SendPropertyChanging();
					this._SurRejetee = value;
					this.SendPropertyChanged("SurRejetee");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsAuteurTitre", DbType="Bit NOT NULL")]
		public bool IsAuteurTitre
		{
			get
			{
				return this._IsAuteurTitre;
			}
			set
			{
				if ((this._IsAuteurTitre != value))
				{
					this.SendPropertyChanging();
					this._IsAuteurTitre = value;
					this.SendPropertyChanged("IsAuteurTitre");
				}
			}
		}
		
		/// <summary>
		/// DbType Int without NOT NULL makes the column nullable, matching Nullable&lt;int&gt;; the
		/// name comes from the member.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdAuteur", DbType="Int")]
		public System.Nullable<int> IdAuteur
		{
			get
			{
				return this._IdAuteur;
			}
			set
			{
				// Lifted comparison: null to 3 and 3 to null both count as changes, while null to
				// null does not.
				if ((this._IdAuteur != value))
				{
					this.SendPropertyChanging();
					this._IdAuteur = value;
					this.SendPropertyChanged("IdAuteur");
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
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
	
	/// <summary>
	/// Entity for the MigrationData.tdmnomproWelnolia table. Each record number is matched to a
	/// required IdPersonne, with the same IsAuteurTitre and optional IdAuteur columns as the ObvoLio
	/// variant.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.tdmnomproWelnolia")]
	public class MigrationData_TdmnomproWelnolia : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private string _Dm_cnonotice;
		
		/// <summary>
		/// Required integer mapped to the column IdPersonne, 0 on a new instance.
		/// </summary>
		private int _IdPersonne;
		
		private bool _SurRejetee;
		
		private bool _IsAuteurTitre;
		
		/// <summary>
		/// Optional integer; left null unless assigned.
		/// </summary>
		private System.Nullable<int> _IdAuteur;
		
		public MigrationData_TdmnomproWelnolia()
		{
		}
		
    [global::System.Data.Linq.Mapping.ColumnAttribute(Name="dm_cnonotice", Storage="_Dm_cnonotice", DbType="Char(10) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string Dm_cnonotice
		{
			get
			{
				return this._Dm_cnonotice;
			}
			set
			{
				if ((this._Dm_cnonotice != value))
				{
					this.SendPropertyChanging();
					this._Dm_cnonotice = value;
					this.SendPropertyChanged("Dm_cnonotice");
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL, so a plain int is used rather than Nullable&lt;int&gt;.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdPersonne", DbType="Int NOT NULL")]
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
					this.SendPropertyChanging();
					this._IdPersonne = value;
					this.SendPropertyChanged("IdPersonne");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SurRejetee", DbType="Bit NOT NULL")]
		public bool SurRejetee
		{
			get
			{
				return this._SurRejetee;
			}
			set
			{
				if ((this._SurRejetee != value))
				{
					this.SendPropertyChanging();
					this._SurRejetee = value;
					this.SendPropertyChanged("SurRejetee");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsAuteurTitre", DbType="Bit NOT NULL")]
		public bool IsAuteurTitre
		{
			get
			{
				return this._IsAuteurTitre;
			}
			set
			{
				if ((this._IsAuteurTitre != value))
				{
					this.SendPropertyChanging();
					this._IsAuteurTitre = value;
					this.SendPropertyChanged("IsAuteurTitre");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdAuteur", DbType="Int")]
		public System.Nullable<int> IdAuteur
		{
			get
			{
				return this._IdAuteur;
			}
			set
			{
				// Same nullable comparison as the ObvoLio variant: only a real change of value,
				// including to or from null, raises events.
				if ((this._IdAuteur != value))
				{
					this.SendPropertyChanging();
					this._IdAuteur = value;
					this.SendPropertyChanged("IdAuteur");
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
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
	
	/// <summary>
	/// Entity for the MigrationData.tdmsubdivObvoLio table. It has the same three columns and rules as
	/// the other ObvoLio matching tables.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.tdmsubdivObvoLio")]
	public class MigrationData_TdmsubdivObvoLio : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Record key of tdmsubdivObvoLio, a ten-character primary key.
		/// </summary>
		private string _Dm_cnonotice;
		
		private string _IdRapprochementObvoLio;
		
		private bool _SurRejetee;
		
		public MigrationData_TdmsubdivObvoLio()
		{
		}
		
    [global::System.Data.Linq.Mapping.ColumnAttribute(Name="dm_cnonotice", Storage="_Dm_cnonotice", DbType="Char(10) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string Dm_cnonotice
		{
			get
			{
				return this._Dm_cnonotice;
			}
			set
			{
				if ((this._Dm_cnonotice != value))
				{
					this.SendPropertyChanging();
					this._Dm_cnonotice = value;
					this.SendPropertyChanged("Dm_cnonotice");
				}
			}
		}
		
		/// <summary>
		/// Eight-character identifier mapped by member name; NOT NULL in the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdRapprochementObvoLio", DbType="Char(8) NOT NULL", CanBeNull=false)]
		public string IdRapprochementObvoLio
		{
			get
			{
				return this._IdRapprochementObvoLio;
			}
			set
			{
				if ((this._IdRapprochementObvoLio != value))
				{
					this.SendPropertyChanging();
					this._IdRapprochementObvoLio = value;
					this.SendPropertyChanged("IdRapprochementObvoLio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SurRejetee", DbType="Bit NOT NULL")]
		public bool SurRejetee
		{
			get
			{
				return this._SurRejetee;
			}
			set
			{
				// Assigning the same flag value again is a no-op and raises no events.
				if ((this._SurRejetee != value))
				{
					this.SendPropertyChanging();
					this._SurRejetee = value;
					this.SendPropertyChanged("SurRejetee");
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
		/// Shared per class and never replaced, so every changing notification from this type
		/// carries the same object.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
#pragma warning restore 1591
