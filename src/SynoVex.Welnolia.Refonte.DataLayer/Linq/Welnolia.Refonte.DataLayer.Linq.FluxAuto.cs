/*
 * Maps three SQL tables of the FluxAuto schema to LINQ to SQL entity classes: a pending movement
 * row, its one-to-one XML payload row, and a movement state lookup that holds the collections of
 * movements in each state. Column values sit in private fields behind properties whose setters do
 * nothing on an equal value and otherwise raise PropertyChanging before the write and
 * PropertyChanged after it, which is what the DataContext change tracker listens to. Associations
 * are kept consistent from both ends: a reference setter detaches from the old parent's EntitySet,
 * attaches to the new one and copies the key, and the state's EntitySet callbacks route adds and
 * removes back through that same setter.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System.Xml.Linq;
	using System;

	/// <summary>
	/// Row of FluxAuto.FluxAutoAttenteMouvement; it belongs to a FluxAuto file, a state and
	/// optionally an Enregistrement, and owns at most one XML row keyed by its own Id.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="FluxAuto.FluxAutoAttenteMouvement")]
	public class FluxAuto_FluxAutoAttenteMouvement : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is sent for every PropertyChanging
		/// event, so listeners learn that something is about to change but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdFichier;
		
		/// <summary>
		/// Byte to match the TinyInt key of FluxAuto_FluxAutoEtatMouvement.Id, so values range 0 to
		/// 255.
		/// </summary>
		private byte _IdEtat;
		
		private string _EAN;
		
		/// <summary>
		/// Nullable because the Enregistrement link is optional; null is written as a database
		/// NULL.
		/// </summary>
		private System.Nullable<int> _IdEnregistrement;
		
		private System.DateTime _QuandTraitement;
		
		/// <summary>
		/// The four EntityRef fields hold the loaded or assigned related entities; their keys are
		/// mirrored in the scalar fields above.
		/// </summary>
		private EntityRef<Enregistrement_Enregistrement> _Enregistrement_Enregistrement;
		
		private EntityRef<FluxAuto_FluxAuto> _FluxAuto_FluxAuto;
		
		private EntityRef<FluxAuto_FluxAutoEtatMouvement> _FluxAuto_FluxAutoEtatMouvement;
		
		private EntityRef<FluxAuto_FluxAutoAttenteMouvementXML> _FluxAuto_FluxAutoAttenteMouvementXML;

		#region Constructor

		/// <summary>
		/// Resetting each EntityRef to default leaves it with no loaded or assigned value, so the
		/// first assignment through an association setter always passes its guard.
		/// </summary>
		public FluxAuto_FluxAutoAttenteMouvement()
		{
			this._Enregistrement_Enregistrement = default(EntityRef<Enregistrement_Enregistrement>);
			this._FluxAuto_FluxAuto = default(EntityRef<FluxAuto_FluxAuto>);
			this._FluxAuto_FluxAutoEtatMouvement = default(EntityRef<FluxAuto_FluxAutoEtatMouvement>);
            this._FluxAuto_FluxAutoAttenteMouvementXML = default(EntityRef<FluxAuto_FluxAutoAttenteMouvementXML>);
		}

		#endregion

		/// <summary>
		/// The database assigns the identity value, and AutoSync.OnInsert reads it back into _Id
		/// after the row is inserted.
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
				// Equal values return early, so no change events fire and the entity is not marked
				// as modified.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		/// <summary>
		/// Foreign key to FluxAuto_FluxAuto.IdFichier, matched by the association below.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdFichier", DbType="Int NOT NULL")]
		public int IdFichier
		{
			get
			{
				return this._IdFichier;
			}
			set
			{
				// The throw sits inside the inequality check, so writing the same value again
				// never raises the exception.
				if ((this._IdFichier != value))
				{
					// Once the FluxAuto reference is loaded or assigned, the key can only change
					// through FluxAuto_FluxAuto, keeping key and object from disagreeing.
					if (this._FluxAuto_FluxAuto.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdFichier = value;
					this.SendPropertyChanged("IdFichier");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEtat", DbType="TinyInt NOT NULL")]
		public byte IdEtat
		{
			get
			{
				return this._IdEtat;
			}
			set
			{
				if ((this._IdEtat != value))
				{
					// Same rule as IdFichier: after the state object is known, change the state
					// through FluxAuto_FluxAutoEtatMouvement.
					if (this._FluxAuto_FluxAutoEtatMouvement.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdEtat = value;
					this.SendPropertyChanged("IdEtat");
				}
			}
		}
		
		/// <summary>
		/// The setter accepts any string; the 13-character VarChar length and NOT NULL come from
		/// the column mapping only.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EAN", DbType="VarChar(13) NOT NULL", CanBeNull=false)]
		public string EAN
		{
			get
			{
				return this._EAN;
			}
			set
			{
				if ((this._EAN != value))
				{
					this.SendPropertyChanging();
					this._EAN = value;
					this.SendPropertyChanged("EAN");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEnregistrement", DbType="Int")]
		public System.Nullable<int> IdEnregistrement
		{
			get
			{
				return this._IdEnregistrement;
			}
			set
			{
				if ((this._IdEnregistrement != value))
				{
					// Assigning null or a new id is refused with an exception once the
					// Enregistrement reference has been loaded or assigned.
					if (this._Enregistrement_Enregistrement.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdEnregistrement = value;
					this.SendPropertyChanged("IdEnregistrement");
				}
			}
		}
		
		/// <summary>
		/// DateTime comparison in the setter is by value, so re-setting the same instant raises no
		/// events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandTraitement", DbType="DateTime NOT NULL")]
		public System.DateTime QuandTraitement
		{
			get
			{
				return this._QuandTraitement;
			}
			set
			{
				if ((this._QuandTraitement != value))
				{
					this.SendPropertyChanging();
					this._QuandTraitement = value;
					this.SendPropertyChanged("QuandTraitement");
				}
			}
		}
		
		/// <summary>
		/// Many-to-one link keyed by IdEnregistrement; the inverse collection is
		/// Enregistrement_Enregistrement.FluxAuto_FluxAutoAttenteMouvement.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FluxAutoAttenteMouvement_Enregistrement", Storage="_Enregistrement_Enregistrement", ThisKey="IdEnregistrement", OtherKey="Id", IsForeignKey=true)]
		public Enregistrement_Enregistrement Enregistrement_Enregistrement
		{
			get
			{
				return this._Enregistrement_Enregistrement.Entity;
			}
			set
			{
				Enregistrement_Enregistrement previousValue = this._Enregistrement_Enregistrement.Entity;
				// The second condition lets an unassigned reference accept null, which marks it as
				// assigned even though the entity stays null.
				if (((previousValue != value) 
							|| (this._Enregistrement_Enregistrement.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the reference before Remove matters: Remove can call back into
						// this setter with null, which then finds nothing to change and stops
						// instead of recursing.
						this._Enregistrement_Enregistrement.Entity = null;
						previousValue.FluxAuto_FluxAutoAttenteMouvement.Remove(this);
					}
					// Storing the new entity before Add lets the inverse collection's callback,
					// which may set this property to the same value, find it already set and
					// return.
					this._Enregistrement_Enregistrement.Entity = value;
					if ((value != null))
					{
						value.FluxAuto_FluxAutoAttenteMouvement.Add(this);
						// The key is copied from the parent, for example a parent with Id 42 sets
						// _IdEnregistrement to 42; writing the field directly avoids the
						// foreign-key guard in the IdEnregistrement setter.
						this._IdEnregistrement = value.Id;
					}
					else
					{
						// Detaching clears the key to null, so the row would be saved with no
						// Enregistrement.
						this._IdEnregistrement = default(Nullable<int>);
					}
					this.SendPropertyChanged("Enregistrement_Enregistrement");
				}
			}
		}
		
		/// <summary>
		/// Keyed on IdFichier on both sides rather than on an Id column of the parent.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FluxAutoAttenteMouvement_FluxAuto", Storage="_FluxAuto_FluxAuto", ThisKey="IdFichier", OtherKey="IdFichier", IsForeignKey=true)]
		public FluxAuto_FluxAuto FluxAuto_FluxAuto
		{
			get
			{
				return this._FluxAuto_FluxAuto.Entity;
			}
			set
			{
				FluxAuto_FluxAuto previousValue = this._FluxAuto_FluxAuto.Entity;
				if (((previousValue != value) 
							|| (this._FluxAuto_FluxAuto.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._FluxAuto_FluxAuto.Entity = null;
						previousValue.FluxAuto_FluxAutoAttenteMouvement.Remove(this);
					}
					this._FluxAuto_FluxAuto.Entity = value;
					if ((value != null))
					{
						value.FluxAuto_FluxAutoAttenteMouvement.Add(this);
						this._IdFichier = value.IdFichier;
					}
					else
					{
						// Detaching sets IdFichier to 0 because the column is NOT NULL and int has
						// no null.
						this._IdFichier = default(int);
					}
					this.SendPropertyChanged("FluxAuto_FluxAuto");
				}
			}
		}
		
		/// <summary>
		/// Link to the state lookup; FluxAuto_FluxAutoEtatMouvement.attach_ and detach_ callbacks
		/// call this setter when the state's collection changes.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FluxAutoAttenteMouvement_FluxAutoEtatMouvement", Storage="_FluxAuto_FluxAutoEtatMouvement", ThisKey="IdEtat", OtherKey="Id", IsForeignKey=true)]
		public FluxAuto_FluxAutoEtatMouvement FluxAuto_FluxAutoEtatMouvement
		{
			get
			{
				return this._FluxAuto_FluxAutoEtatMouvement.Entity;
			}
			set
			{
				FluxAuto_FluxAutoEtatMouvement previousValue = this._FluxAuto_FluxAutoEtatMouvement.Entity;
				if (((previousValue != value) 
							|| (this._FluxAuto_FluxAutoEtatMouvement.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._FluxAuto_FluxAutoEtatMouvement.Entity = null;
						previousValue.FluxAuto_FluxAutoAttenteMouvement.Remove(this);
					}
					this._FluxAuto_FluxAutoEtatMouvement.Entity = value;
					if ((value != null))
					{
						value.FluxAuto_FluxAutoAttenteMouvement.Add(this);
						// For a state whose Id is 3, _IdEtat becomes 3; assigning null instead
						// resets it to 0.
						this._IdEtat = value.Id;
					}
					else
					{
						this._IdEtat = default(byte);
					}
					this.SendPropertyChanged("FluxAuto_FluxAutoEtatMouvement");
				}
			}
		}
		
        /// <summary>
        /// One-to-one inverse side: IsForeignKey is false, so the key lives on the XML row and this
        /// setter copies no key.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "FK_FluxAutoAttenteMouvementXML_FichierONIXMouvement", Storage = "_FluxAuto_FluxAutoAttenteMouvementXML", ThisKey = "Id", OtherKey = "IdFluxAutoAttenteMouvement", IsUnique = true, IsForeignKey = false, DeleteRule = "NO ACTION")]
        public FluxAuto_FluxAutoAttenteMouvementXML FluxAuto_FluxAutoAttenteMouvementXML
        {
            get
            {
                return this._FluxAuto_FluxAutoAttenteMouvementXML.Entity;
            }
            set
            {
                FluxAuto_FluxAutoAttenteMouvementXML previousValue = this._FluxAuto_FluxAutoAttenteMouvementXML.Entity;
                if (((previousValue != value)
                            || (this._FluxAuto_FluxAutoAttenteMouvementXML.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._FluxAuto_FluxAutoAttenteMouvementXML.Entity = null;
                        // Clearing the old XML row's back-reference detaches it; its own setter
                        // then finds this side already cleared and does not recurse.
                        previousValue.FluxAuto_FluxAutoAttenteMouvement = null;
                    }
                    // Assigned before the back-reference is set at the next step, so the XML row's
                    // setter, which sets this property back to this, sees an unchanged value and
                    // returns.
                    this._FluxAuto_FluxAutoAttenteMouvementXML.Entity = value;
                    if ((value != null))
                    {
                        value.FluxAuto_FluxAutoAttenteMouvement = this;
                    }
                    this.SendPropertyChanged("FluxAuto_FluxAutoAttenteMouvementXML");
                }
            }
        }

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raised before each write so a tracker can snapshot the entity's original values.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// A new PropertyChangedEventArgs is built per call because, unlike the changing event, it
		/// carries the property name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

    /// <summary>
    /// Row of FluxAuto.FluxAutoAttenteMouvementXML; its primary key is also the foreign key to the
    /// movement's Id, which gives at most one XML row per movement.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name = "FluxAuto.FluxAutoAttenteMouvementXML")]
    public class FluxAuto_FluxAutoAttenteMouvementXML : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _IdFluxAutoAttenteMouvement;

        /// <summary>
        /// The three XElement columns use reference comparison in their setters, so only assigning
        /// a different XElement instance raises change events.
        /// </summary>
        private System.Xml.Linq.XElement _XML;

        private XElement _XMLHeader;

        private XElement _XMLProviderConfig;

        private EntityRef<FluxAuto_FluxAutoAttenteMouvement> _FluxAuto_FluxAutoAttenteMouvement;

        #region Constructor

        public FluxAuto_FluxAutoAttenteMouvementXML()
        {
            this._FluxAuto_FluxAutoAttenteMouvement = default(EntityRef<FluxAuto_FluxAutoAttenteMouvement>);
        }

        #endregion

        /// <summary>
        /// Primary key supplied by the parent rather than by the database, so it must match an
        /// existing movement Id.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdFluxAutoAttenteMouvement", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdFluxAutoAttenteMouvement
		{
			get
			{
				return this._IdFluxAutoAttenteMouvement;
			}
			set
			{
				if ((this._IdFluxAutoAttenteMouvement != value))
				{
					// Once the movement reference is loaded or assigned, the key follows it and
					// can't be written directly.
					if (this._FluxAuto_FluxAutoAttenteMouvement.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdFluxAutoAttenteMouvement = value;
					this.SendPropertyChanged("IdFluxAutoAttenteMouvement");
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never leaves the XML columns out of the optimistic concurrency check on
		/// update and delete.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_XML", DbType="Xml", UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement XML
		{
			get
			{
				return this._XML;
			}
			set
			{
				// Editing the existing XElement in place bypasses this setter, so no change events
				// are raised for it.
				if ((this._XML != value))
				{
					this.SendPropertyChanging();
					this._XML = value;
					this.SendPropertyChanged("XML");
				}
			}
		}

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_XMLHeader", DbType="Xml", UpdateCheck=UpdateCheck.Never)]
		public XElement XMLHeader
		{
			get
			{
				return this._XMLHeader;
			}
			set
			{
				if ((this._XMLHeader != value))
				{
					this.SendPropertyChanging();
					this._XMLHeader = value;
					this.SendPropertyChanged("XMLHeader");
				}
			}
		}

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_XMLProviderConfig", DbType="Xml", UpdateCheck=UpdateCheck.Never)]
		public XElement XMLProviderConfig
		{
			get
			{
				return this._XMLProviderConfig;
			}
			set
			{
				if ((this._XMLProviderConfig != value))
				{
					this.SendPropertyChanging();
					this._XMLProviderConfig = value;
					this.SendPropertyChanged("XMLProviderConfig");
				}
			}
		}

        /// <summary>
        /// Owning side of the one-to-one link; the key column is this row's own primary key.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "FK_FluxAutoAttenteMouvementXML_FichierONIXMouvement", Storage = "_FluxAuto_FluxAutoAttenteMouvement", ThisKey = "IdFluxAutoAttenteMouvement", OtherKey = "Id", IsForeignKey = true)]
        public FluxAuto_FluxAutoAttenteMouvement FluxAuto_FluxAutoAttenteMouvement
        {
            get
            {
                return this._FluxAuto_FluxAutoAttenteMouvement.Entity;
            }
            set
            {
                FluxAuto_FluxAutoAttenteMouvement previousValue = this._FluxAuto_FluxAutoAttenteMouvement.Entity;
                if (((previousValue != value)
                            || (this._FluxAuto_FluxAutoAttenteMouvement.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._FluxAuto_FluxAutoAttenteMouvement.Entity = null;
                        // Clearing the old movement's XML reference first lets that setter see
                        // this side as already detached.
                        previousValue.FluxAuto_FluxAutoAttenteMouvementXML = null;
                    }
                    this._FluxAuto_FluxAutoAttenteMouvement.Entity = value;
                    if ((value != null))
                    {
                        // The movement's setter calls back into this property with this; since the
                        // reference already holds value, that call changes nothing.
                        value.FluxAuto_FluxAutoAttenteMouvementXML = this;
                        // Copies the movement's current Id, for example 17 makes this row's key
                        // 17.
                        this._IdFluxAutoAttenteMouvement = value.Id;
                    }
                    else
                    {
                        // Detaching sets the key to 0, since the NOT NULL int column can't hold
                        // null.
                        this._IdFluxAutoAttenteMouvement = default(int);
                    }
                    this.SendPropertyChanged("FluxAuto_FluxAutoAttenteMouvement");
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

    /// <summary>
    /// Lookup of movement states; each state owns the four movement collections that reference it
    /// through their IdEtat column.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name = "FluxAuto.FluxAutoEtatMouvement")]
	public class FluxAuto_FluxAutoEtatMouvement : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// TinyInt key, the value copied into IdEtat of each linked movement.
		/// </summary>
		private byte _Id;
		
		private string _LibelleFr;
		
		/// <summary>
		/// The four EntitySet fields are created in the constructor with attach and detach
		/// callbacks that keep each child's reference in step.
		/// </summary>
		private EntitySet<FluxAuto_FluxAutoAttenteMouvement> _FluxAuto_FluxAutoAttenteMouvement;
		
		private EntitySet<FluxAuto_FluxAutoMouvement> _FluxAuto_FluxAutoMouvement;
		
		private EntitySet<FluxAuto_FluxAutoPapierMouvement> _FluxAuto_FluxAutoPapierMouvement;
		
		private EntitySet<FluxAuto_FluxAutoSocieteMouvement> _FluxAuto_FluxAutoSocieteMouvement;

		#region Constructor

		/// <summary>
		/// Each EntitySet receives callbacks that run when an entity is added or removed, so adding
		/// a movement to a collection also sets its state reference and key.
		/// </summary>
		public FluxAuto_FluxAutoEtatMouvement()
		{
			this._FluxAuto_FluxAutoAttenteMouvement = new EntitySet<FluxAuto_FluxAutoAttenteMouvement>(new Action<FluxAuto_FluxAutoAttenteMouvement>(this.attach_FluxAuto_FluxAutoAttenteMouvement), new Action<FluxAuto_FluxAutoAttenteMouvement>(this.detach_FluxAuto_FluxAutoAttenteMouvement));
			this._FluxAuto_FluxAutoMouvement = new EntitySet<FluxAuto_FluxAutoMouvement>(new Action<FluxAuto_FluxAutoMouvement>(this.attach_FluxAuto_FluxAutoMouvement), new Action<FluxAuto_FluxAutoMouvement>(this.detach_FluxAuto_FluxAutoMouvement));
			this._FluxAuto_FluxAutoPapierMouvement = new EntitySet<FluxAuto_FluxAutoPapierMouvement>(new Action<FluxAuto_FluxAutoPapierMouvement>(this.attach_FluxAuto_FluxAutoPapierMouvement), new Action<FluxAuto_FluxAutoPapierMouvement>(this.detach_FluxAuto_FluxAutoPapierMouvement));
			this._FluxAuto_FluxAutoSocieteMouvement = new EntitySet<FluxAuto_FluxAutoSocieteMouvement>(new Action<FluxAuto_FluxAutoSocieteMouvement>(this.attach_FluxAuto_FluxAutoSocieteMouvement), new Action<FluxAuto_FluxAutoSocieteMouvement>(this.detach_FluxAuto_FluxAutoSocieteMouvement));
		}

		#endregion

		/// <summary>
		/// Not database generated: Id must be set by the caller before insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="TinyInt NOT NULL", IsPrimaryKey=true)]
		public byte Id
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
		/// NOT NULL and up to 80 characters per the mapping; the setter itself accepts any string.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(80) NOT NULL", CanBeNull=false)]
		public string LibelleFr
		{
			get
			{
				return this._LibelleFr;
			}
			set
			{
				if ((this._LibelleFr != value))
				{
					this.SendPropertyChanging();
					this._LibelleFr = value;
					this.SendPropertyChanged("LibelleFr");
				}
			}
		}

		/// <summary>
		/// One-to-many inverse of FluxAuto_FluxAutoAttenteMouvement.FluxAuto_FluxAutoEtatMouvement,
		/// matching movement rows whose IdEtat equals this Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name = "FK_FluxAutoAttenteMouvement_FluxAutoEtatMouvement", Storage = "_FluxAuto_FluxAutoAttenteMouvement", ThisKey = "Id", OtherKey = "IdEtat", DeleteRule = "NO ACTION")]
		public EntitySet<FluxAuto_FluxAutoAttenteMouvement> FluxAuto_FluxAutoAttenteMouvement
		{
			get
			{
				return this._FluxAuto_FluxAutoAttenteMouvement;
			}
			set
			{
				// Assign replaces the contents of the existing set rather than swapping instances,
				// so the attach and detach callbacks run for the affected entries.
				this._FluxAuto_FluxAutoAttenteMouvement.Assign(value);
			}
		}
		
		/// <summary>
		/// Same shape as the pending-movement collection, over FluxAuto_FluxAutoMouvement rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FluxAutoMouvement_FluxAutoEtatMouvement", Storage="_FluxAuto_FluxAutoMouvement", ThisKey="Id", OtherKey="IdEtat", DeleteRule="NO ACTION")]
		public EntitySet<FluxAuto_FluxAutoMouvement> FluxAuto_FluxAutoMouvement
		{
			get
			{
				return this._FluxAuto_FluxAutoMouvement;
			}
			set
			{
				this._FluxAuto_FluxAutoMouvement.Assign(value);
			}
		}
		
		/// <summary>
		/// Same shape again, over FluxAuto_FluxAutoPapierMouvement rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FluxAutoPapierMouvement_FluxAutoEtatMouvement", Storage="_FluxAuto_FluxAutoPapierMouvement", ThisKey="Id", OtherKey="IdEtat", DeleteRule="NO ACTION")]
		public EntitySet<FluxAuto_FluxAutoPapierMouvement> FluxAuto_FluxAutoPapierMouvement
		{
			get
			{
				return this._FluxAuto_FluxAutoPapierMouvement;
			}
			set
			{
				this._FluxAuto_FluxAutoPapierMouvement.Assign(value);
			}
		}
		
		/// <summary>
		/// Same shape again, over FluxAuto_FluxAutoSocieteMouvement rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FluxAutoSocieteMouvement_FluxAutoEtatMouvement", Storage="_FluxAuto_FluxAutoSocieteMouvement", ThisKey="Id", OtherKey="IdEtat", DeleteRule="NO ACTION")]
		public EntitySet<FluxAuto_FluxAutoSocieteMouvement> FluxAuto_FluxAutoSocieteMouvement
		{
			get
			{
				return this._FluxAuto_FluxAutoSocieteMouvement;
			}
			set
			{
				this._FluxAuto_FluxAutoSocieteMouvement.Assign(value);
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Called by the attach and detach callbacks as well as by setters, so changes to a
		/// collection also notify listeners on this state.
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
		/// Sets the child's state reference to this state; the child's setter adds it to this set,
		/// where the add finds it already present.
		/// </summary>
		private void attach_FluxAuto_FluxAutoAttenteMouvement(FluxAuto_FluxAutoAttenteMouvement entity)
		{
			this.SendPropertyChanging();
			entity.FluxAuto_FluxAutoEtatMouvement = this;
		}
		
		/// <summary>
		/// Setting the child's state to null resets its IdEtat to 0 and removes it from this set.
		/// </summary>
		private void detach_FluxAuto_FluxAutoAttenteMouvement(FluxAuto_FluxAutoAttenteMouvement entity)
		{
			this.SendPropertyChanging();
			entity.FluxAuto_FluxAutoEtatMouvement = null;
		}
		
		/// <summary>
		/// Each remaining attach and detach pair follows the same pattern for its movement type:
		/// notify, then set the child's state reference to this or to null.
		/// </summary>
		private void attach_FluxAuto_FluxAutoMouvement(FluxAuto_FluxAutoMouvement entity)
		{
			this.SendPropertyChanging();
			entity.FluxAuto_FluxAutoEtatMouvement = this;
		}
		
		private void detach_FluxAuto_FluxAutoMouvement(FluxAuto_FluxAutoMouvement entity)
		{
			this.SendPropertyChanging();
			entity.FluxAuto_FluxAutoEtatMouvement = null;
		}
		
		private void attach_FluxAuto_FluxAutoPapierMouvement(FluxAuto_FluxAutoPapierMouvement entity)
		{
			this.SendPropertyChanging();
			entity.FluxAuto_FluxAutoEtatMouvement = this;
		}
		
		private void detach_FluxAuto_FluxAutoPapierMouvement(FluxAuto_FluxAutoPapierMouvement entity)
		{
			this.SendPropertyChanging();
			entity.FluxAuto_FluxAutoEtatMouvement = null;
		}
		
		private void attach_FluxAuto_FluxAutoSocieteMouvement(FluxAuto_FluxAutoSocieteMouvement entity)
		{
			this.SendPropertyChanging();
			entity.FluxAuto_FluxAutoEtatMouvement = this;
		}
		
		private void detach_FluxAuto_FluxAutoSocieteMouvement(FluxAuto_FluxAutoSocieteMouvement entity)
		{
			this.SendPropertyChanging();
			entity.FluxAuto_FluxAutoEtatMouvement = null;
		}
	}
}
#pragma warning restore 1591
