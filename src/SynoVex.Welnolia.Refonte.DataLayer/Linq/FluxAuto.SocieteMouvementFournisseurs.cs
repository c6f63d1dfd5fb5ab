// ReSharper disable InconsistentNaming

using System;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;
using System.Xml.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	/// <summary>
	/// Maps three database tables to LINQ to SQL entity classes whose property setters raise
	/// PropertyChanging before and PropertyChanged after each real change, which is how a change
	/// tracker can notice edits without keeping snapshots. Scalar columns sit in private fields
	/// named by each Storage attribute, and foreign-key columns are paired with EntityRef fields
	/// that hold the related object. Association setters keep both ends consistent: they detach
	/// this object from the old parent's collection or back-reference, attach it to the new one,
	/// and copy the parent's key into the local key field. A movement row and its XML row form a
	/// one-to-one pair whose setters call each other, and an equality guard stops that exchange
	/// after one round.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="FluxAuto.FluxAutoSocieteMouvement")]
	public class FluxAuto_FluxAutoSocieteMouvement : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared by every instance and every change, so listeners to PropertyChanging always
		/// receive an empty property name and cannot tell which member is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private int _Id;
		private int _IdFichier;
		private byte _IdEtat;
		private string _IdExterne;
		private int? _IdCalipse;
		private byte? _IdTypeEntite;
		private System.DateTime _QuandTraitement;
		/// <summary>
		/// EntityRef holders for the related rows; each one backs an association property below,
		/// and its HasLoadedOrAssignedValue flag decides whether the matching scalar key may still
		/// be edited directly.
		/// </summary>
		private EntityRef<FluxAuto_FluxAuto> _FluxAuto_FluxAuto;
		private EntityRef<FluxAuto_FluxAutoEtatMouvement> _FluxAuto_FluxAutoEtatMouvement;
		private EntityRef<Global_TypeEntite> _Global_TypeEntite;
		private EntityRef<FluxAuto_FluxAutoSocieteMouvementXML> _FluxAuto_FluxAutoSocieteMouvementXML;

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;
		public FluxAuto_FluxAutoSocieteMouvement()
		{
			// default(EntityRef) is an empty reference that is neither loaded nor assigned, so
			// scalar foreign keys stay writable until an association is set or loaded.
			this._FluxAuto_FluxAuto = default(EntityRef<FluxAuto_FluxAuto>);
			this._FluxAuto_FluxAutoEtatMouvement = default(EntityRef<FluxAuto_FluxAutoEtatMouvement>);
			this._Global_TypeEntite = default(EntityRef<Global_TypeEntite>);
			this._FluxAuto_FluxAutoSocieteMouvementXML = default(EntityRef<FluxAuto_FluxAutoSocieteMouvementXML>);
		}

		/// <summary>
		/// The database assigns this identity value, and AutoSync.OnInsert reads it back into _Id
		/// after an insert, so a new instance reports 0 until it has been submitted.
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
				// The equality guard means assigning the current value raises no events and marks
				// nothing as changed.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdFichier", DbType="Int NOT NULL")]
		public int IdFichier
		{
			get
			{
				return this._IdFichier;
			}
			set
			{
				if ((this._IdFichier != value))
				{
					// Once the related FluxAuto_FluxAuto object is loaded or assigned, the key
					// must be changed through that association instead; for example with the
					// parent's IdFichier at 7, writing 7 again passes the guard above silently,
					// while writing 8 throws.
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
		/// Nullable text column limited to 40 characters by its DbType; string != compares by
		/// value, so assigning an equal but distinct string raises no events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdExterne", DbType="VarChar(40)")]
		public string IdExterne
		{
			get
			{
				return this._IdExterne;
			}
			set
			{
				if ((this._IdExterne != value))
				{
					this.SendPropertyChanging();
					this._IdExterne = value;
					this.SendPropertyChanged("IdExterne");
				}
			}
		}
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCalipse", DbType="Int")]
		public int? IdCalipse
		{
			get
			{
				return this._IdCalipse;
			}
			set
			{
				// Lifted nullable comparison: null compared with null counts as equal and is
				// skipped, while null against any number counts as a change.
				if ((this._IdCalipse != value))
				{
					this.SendPropertyChanging();
					this._IdCalipse = value;
					this.SendPropertyChanged("IdCalipse");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeEntite", DbType="TinyInt")]
		public byte? IdTypeEntite
		{
			get
			{
				return this._IdTypeEntite;
			}
			set
			{
				if ((this._IdTypeEntite != value))
				{
					// Same lock as IdFichier: after Global_TypeEntite is set or loaded, only that
					// association may change this key.
					if (this._Global_TypeEntite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTypeEntite = value;
					this.SendPropertyChanged("IdTypeEntite");
				}
			}
		}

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
		/// Many-to-one link from this row's IdFichier to the parent's IdFichier; the parent exposes
		/// a collection of these rows, which this setter keeps in step.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FluxAutoSocieteMouvement_FluxAuto", Storage="_FluxAuto_FluxAuto", ThisKey="IdFichier", OtherKey="IdFichier", IsForeignKey=true)]
		public FluxAuto_FluxAuto FluxAuto_FluxAuto
		{
			get
			{
				return this._FluxAuto_FluxAuto.Entity;
			}
			set
			{
				FluxAuto_FluxAuto previousValue = this._FluxAuto_FluxAuto.Entity;
				// The second test lets the body run even when the value matches but the reference
				// was never loaded or assigned, so assigning null to an untouched reference still
				// records it as assigned and zeroes the key.
				if (((previousValue != value) 
							|| (this._FluxAuto_FluxAuto.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the reference before calling Remove means that, if the removal
						// reaches back into this setter, previousValue is already null and the
						// detach step is not repeated.
						this._FluxAuto_FluxAuto.Entity = null;
						previousValue.FluxAuto_FluxAutoSocieteMouvement.Remove(this);
					}
					this._FluxAuto_FluxAuto.Entity = value;
					if ((value != null))
					{
						value.FluxAuto_FluxAutoSocieteMouvement.Add(this);
						// The local key follows the new parent's key, so IdFichier and the
						// association cannot disagree after this setter runs.
						this._IdFichier = value.IdFichier;
					}
					else
					{
						// Detaching sets the non-nullable key to 0 rather than leaving the old
						// parent's key in place.
						this._IdFichier = default(int);
					}
					this.SendPropertyChanged("FluxAuto_FluxAuto");
				}
			}
		}
		
		/// <summary>
		/// Links IdEtat to the Id of a state row; the same detach, attach and key-copy sequence
		/// applies, with the key held in a byte.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FluxAutoSocieteMouvement_FluxAutoEtatMouvement", Storage="_FluxAuto_FluxAutoEtatMouvement", ThisKey="IdEtat", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.FluxAuto_FluxAutoSocieteMouvement.Remove(this);
					}
					this._FluxAuto_FluxAutoEtatMouvement.Entity = value;
					if ((value != null))
					{
						value.FluxAuto_FluxAutoSocieteMouvement.Add(this);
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
		/// Optional link: IdTypeEntite is nullable, so clearing this association below stores null
		/// instead of 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FluxAutoSocieteMouvement_TypeEntite", Storage="_Global_TypeEntite", ThisKey="IdTypeEntite", OtherKey="Id", IsForeignKey=true)]
		public Global_TypeEntite Global_TypeEntite
		{
			get
			{
				return this._Global_TypeEntite.Entity;
			}
			set
			{
				Global_TypeEntite previousValue = this._Global_TypeEntite.Entity;
				if (((previousValue != value) 
							|| (this._Global_TypeEntite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Global_TypeEntite.Entity = null;
						previousValue.FluxAuto_FluxAutoSocieteMouvement.Remove(this);
					}
					this._Global_TypeEntite.Entity = value;
					if ((value != null))
					{
						value.FluxAuto_FluxAutoSocieteMouvement.Add(this);
						this._IdTypeEntite = value.Id;
					}
					else
					{
						this._IdTypeEntite = default(Nullable<byte>);
					}
					this.SendPropertyChanged("Global_TypeEntite");
				}
			}
		}
		
		/// <summary>
		/// One-to-one link owned by the XML row: ThisKey is this row's own Id, so this side copies
		/// no key and the XML row carries IdFluxAutoSocieteMouvement.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FluxAutoSocieteMouvementXML_FluxAutoSocieteMouvement", Storage="_FluxAuto_FluxAutoSocieteMouvementXML", ThisKey="Id", OtherKey="IdFluxAutoSocieteMouvement", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public FluxAuto_FluxAutoSocieteMouvementXML FluxAuto_FluxAutoSocieteMouvementXML
		{
			get
			{
				return this._FluxAuto_FluxAutoSocieteMouvementXML.Entity;
			}
			set
			{
				FluxAuto_FluxAutoSocieteMouvementXML previousValue = this._FluxAuto_FluxAutoSocieteMouvementXML.Entity;
				if (((previousValue != value) 
							|| (this._FluxAuto_FluxAutoSocieteMouvementXML.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._FluxAuto_FluxAutoSocieteMouvementXML.Entity = null;
						// Clears the old XML row's back-reference; that setter sees its own
						// previous value is this object and detaches from it in turn.
						previousValue.FluxAuto_FluxAutoSocieteMouvement = null;
					}
					// The reference is stored before the back-reference is set, so when the XML
					// row's setter calls back into this property it finds previousValue equal to
					// value, the reference marked as assigned, and stops.
					this._FluxAuto_FluxAutoSocieteMouvementXML.Entity = value;
					if ((value != null))
					{
						// Hands this object to the XML row, whose setter also copies this row's
						// current Id into its key; on an unsaved row that Id is still 0 at this
						// moment.
						value.FluxAuto_FluxAutoSocieteMouvement = this;
					}
					this.SendPropertyChanged("FluxAuto_FluxAutoSocieteMouvementXML");
				}
			}
		}

		/// <summary>
		/// Called before every field write; virtual so a derived class can extend or replace the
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
		/// Unlike the changing event, each changed notification allocates fresh arguments carrying
		/// the property name passed by the setter.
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
	/// Holds two XML documents for one movement row, keyed by that row's Id rather than by an
	/// identity of its own.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="FluxAuto.FluxAutoSocieteMouvementXML")]
	public class FluxAuto_FluxAutoSocieteMouvementXML : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private int _IdFluxAutoSocieteMouvement;
		private System.Xml.Linq.XElement _XML;
		private System.Xml.Linq.XElement _XMLHeader;
		private EntityRef<FluxAuto_FluxAutoSocieteMouvement> _FluxAuto_FluxAutoSocieteMouvement;

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;
		public FluxAuto_FluxAutoSocieteMouvementXML()
		{
			this._FluxAuto_FluxAutoSocieteMouvement = default(EntityRef<FluxAuto_FluxAutoSocieteMouvement>);
		}
		
		/// <summary>
		/// Primary key and foreign key in one column: it is not database-generated, so its value
		/// comes either from direct assignment or from the association setter below.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdFluxAutoSocieteMouvement", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdFluxAutoSocieteMouvement
		{
			get
			{
				return this._IdFluxAutoSocieteMouvement;
			}
			set
			{
				if ((this._IdFluxAutoSocieteMouvement != value))
				{
					// The key is frozen once the parent movement is attached or loaded, as the key
					// has to match that parent's Id.
					if (this._FluxAuto_FluxAutoSocieteMouvement.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdFluxAutoSocieteMouvement = value;
					this.SendPropertyChanged("IdFluxAutoSocieteMouvement");
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never excludes this column from the optimistic concurrency check that LINQ
		/// to SQL adds to UPDATE statements.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_XML", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement XML
		{
			get
			{
				return this._XML;
			}
			set
			{
				// XElement does not overload ==, so this is a reference comparison: editing the
				// same element in place and assigning it back raises no events and records no
				// change.
				if ((this._XML != value))
				{
					this.SendPropertyChanging();
					this._XML = value;
					this.SendPropertyChanged("XML");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_XMLHeader", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement XMLHeader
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
		
		/// <summary>
		/// The foreign-key end of the one-to-one pair declared on
		/// FluxAuto_FluxAutoSocieteMouvement; the two setters call each other to keep both
		/// references aligned.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FluxAutoSocieteMouvementXML_FluxAutoSocieteMouvement", Storage="_FluxAuto_FluxAutoSocieteMouvement", ThisKey="IdFluxAutoSocieteMouvement", OtherKey="Id", IsForeignKey=true)]
		public FluxAuto_FluxAutoSocieteMouvement FluxAuto_FluxAutoSocieteMouvement
		{
			get
			{
				return this._FluxAuto_FluxAutoSocieteMouvement.Entity;
			}
			set
			{
				FluxAuto_FluxAutoSocieteMouvement previousValue = this._FluxAuto_FluxAutoSocieteMouvement.Entity;
				if (((previousValue != value) 
							|| (this._FluxAuto_FluxAutoSocieteMouvement.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._FluxAuto_FluxAutoSocieteMouvement.Entity = null;
						// Removes the old movement's link to this XML row before the new movement
						// is attached.
						previousValue.FluxAuto_FluxAutoSocieteMouvementXML = null;
					}
					this._FluxAuto_FluxAutoSocieteMouvement.Entity = value;
					if ((value != null))
					{
						// Sets the movement's back-reference; because this reference was stored
						// just above, the movement's setter calls back here once, finds nothing
						// changed and returns.
						value.FluxAuto_FluxAutoSocieteMouvementXML = this;
						// Copies the Id the movement holds at this moment, so a movement that has
						// not yet been inserted gives 0 here.
						this._IdFluxAutoSocieteMouvement = value.Id;
					}
					else
					{
						// With no movement attached, the key falls back to 0.
						this._IdFluxAutoSocieteMouvement = default(int);
					}
					this.SendPropertyChanged("FluxAuto_FluxAutoSocieteMouvement");
				}
			}
		}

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
	/// Per-supplier settings row made of flags, an export name and audit fields, linked to one
	/// Systeme_Fournisseur by a byte key.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="FluxAuto.FournisseursGestion")]
	public class FluxAuto_FournisseursGestion : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private int _Id;
		private byte _IdFournisseur;
		private bool _Actif;
		private bool _MajDilicom;
		private bool _EligibleAPLH;
		private bool _EligibleLDSLH;
		private bool _Export;
		private string _ExportName;
		private System.DateTime _DateCreation;
		private System.Nullable<System.DateTime> _DateModification;
		private System.Nullable<int> _IdUtilisateurModification;
		private EntityRef<Systeme_Fournisseur> _Systeme_Fournisseur;

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;
		public FluxAuto_FournisseursGestion()
		{
			this._Systeme_Fournisseur = default(EntityRef<Systeme_Fournisseur>);
		}
		
		/// <summary>
		/// Identity key generated by the database and read back after insert, as on the movement
		/// table.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdFournisseur", DbType="TinyInt NOT NULL")]
		public byte IdFournisseur
		{
			get
			{
				return this._IdFournisseur;
			}
			set
			{
				if ((this._IdFournisseur != value))
				{
					// After Systeme_Fournisseur is set or loaded, a different supplier key can
					// only be given through that association.
					if (this._Systeme_Fournisseur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdFournisseur = value;
					this.SendPropertyChanged("IdFournisseur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Actif", DbType="Bit NOT NULL")]
		public bool Actif
		{
			get
			{
				return this._Actif;
			}
			set
			{
				if ((this._Actif != value))
				{
					this.SendPropertyChanging();
					this._Actif = value;
					this.SendPropertyChanged("Actif");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MajDilicom", DbType="Bit NOT NULL")]
		public bool MajDilicom
		{
			get
			{
				return this._MajDilicom;
			}
			set
			{
				if ((this._MajDilicom != value))
				{
					this.SendPropertyChanging();
					this._MajDilicom = value;
					this.SendPropertyChanged("MajDilicom");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EligibleAPLH", DbType="Bit NOT NULL")]
		public bool EligibleAPLH
		{
			get
			{
				return this._EligibleAPLH;
			}
			set
			{
				if ((this._EligibleAPLH != value))
				{
					this.SendPropertyChanging();
					this._EligibleAPLH = value;
					this.SendPropertyChanged("EligibleAPLH");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EligibleLDSLH", DbType="Bit NOT NULL")]
		public bool EligibleLDSLH
		{
			get
			{
				return this._EligibleLDSLH;
			}
			set
			{
				if ((this._EligibleLDSLH != value))
				{
					this.SendPropertyChanging();
					this._EligibleLDSLH = value;
					this.SendPropertyChanged("EligibleLDSLH");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Export", DbType="Bit NOT NULL")]
		public bool Export
		{
			get
			{
				return this._Export;
			}
			set
			{
				if ((this._Export != value))
				{
					this.SendPropertyChanging();
					this._Export = value;
					this.SendPropertyChanged("Export");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false together with NOT NULL marks the column as required in the mapping, but
		/// the setter itself accepts null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExportName", DbType="NVarChar(120) NOT NULL", CanBeNull=false)]
		public string ExportName
		{
			get
			{
				return this._ExportName;
			}
			set
			{
				if ((this._ExportName != value))
				{
					this.SendPropertyChanging();
					this._ExportName = value;
					this.SendPropertyChanged("ExportName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateCreation", DbType="DateTime NOT NULL")]
		public System.DateTime DateCreation
		{
			get
			{
				return this._DateCreation;
			}
			set
			{
				if ((this._DateCreation != value))
				{
					this.SendPropertyChanging();
					this._DateCreation = value;
					this.SendPropertyChanged("DateCreation");
				}
			}
		}
		
		/// <summary>
		/// Nullable date; a change between null and a date counts as a change, while two nulls
		/// compare as equal.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateModification", DbType="DateTime")]
		public System.Nullable<System.DateTime> DateModification
		{
			get
			{
				return this._DateModification;
			}
			set
			{
				if ((this._DateModification != value))
				{
					this.SendPropertyChanging();
					this._DateModification = value;
					this.SendPropertyChanged("DateModification");
				}
			}
		}
		
		/// <summary>
		/// The column name differs from the property in case only; Name holds the exact database
		/// spelling used in generated SQL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="idUtilisateurModification", Storage="_IdUtilisateurModification", DbType="Int")]
		public int? IdUtilisateurModification
		{
			get
			{
				return this._IdUtilisateurModification;
			}
			set
			{
				if ((this._IdUtilisateurModification != value))
				{
					this.SendPropertyChanging();
					this._IdUtilisateurModification = value;
					this.SendPropertyChanged("IdUtilisateurModification");
				}
			}
		}
		
		/// <summary>
		/// Many-to-one link from IdFournisseur to the supplier's Id; the supplier keeps a
		/// collection of these settings rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FournisseursGestion_Fournisseur", Storage="_Systeme_Fournisseur", ThisKey="IdFournisseur", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Fournisseur Systeme_Fournisseur
		{
			get
			{
				return this._Systeme_Fournisseur.Entity;
			}
			set
			{
				Systeme_Fournisseur previousValue = this._Systeme_Fournisseur.Entity;
				if (((previousValue != value) 
							|| (this._Systeme_Fournisseur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Systeme_Fournisseur.Entity = null;
						// The reference is cleared before removal, so a callback from the
						// supplier's collection finds no previous value to detach again.
						previousValue.FluxAuto_FournisseursGestion.Remove(this);
					}
					this._Systeme_Fournisseur.Entity = value;
					if ((value != null))
					{
						value.FluxAuto_FournisseursGestion.Add(this);
						// The supplier's Id is copied into the local key, so the two stay in
						// agreement.
						this._IdFournisseur = value.Id;
					}
					else
					{
						// Clearing the supplier stores key 0 in the non-nullable byte column.
						this._IdFournisseur = default(byte);
					}
					this.SendPropertyChanged("Systeme_Fournisseur");
				}
			}
		}

		/// <summary>
		/// Same notification pair as the other two classes, including the shared empty-name
		/// changing arguments.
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
	}
}
#pragma warning restore 1591
