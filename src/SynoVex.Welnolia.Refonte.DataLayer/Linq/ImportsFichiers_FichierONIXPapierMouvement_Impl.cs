/*
 * Maps one row of ImportsFichiers.FichierONIXPapierMouvement for LINQ to SQL, with a
 * database-generated Id. Three foreign keys link the row to its file (IdFichier), its state
 * (IdEtat) and an optional record (IdEnregistrement). Each of these has a navigation property that
 * copies the related entity's key into the field and updates that entity's collection of rows. The
 * XML content lives either in the row's own XML column or in a separate one-to-one XML row keyed
 * by this Id, and XML2 picks between them. Every setter skips unchanged values and raises
 * PropertyChanging before the write and PropertyChanged after it.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Xml.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq {
	[global::System.Data.Linq.Mapping.TableAttribute(Name="ImportsFichiers.FichierONIXPapierMouvement")]
	public partial class ImportsFichiers_FichierONIXPapierMouvement : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance; the empty property name tells listeners that something is about to
		/// change without naming it.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdFichier;
		
		/// <summary>
		/// byte matches the TinyInt column and the byte Id copied from the state entity.
		/// </summary>
		private byte _IdEtat;
		
		private string _Reference;
		
		/// <summary>
		/// Nullable column, excluded from concurrency checks by its mapping below; XML2 falls back
		/// to it.
		/// </summary>
		private System.Xml.Linq.XElement _XML;
		
		private string _EAN;
		
		/// <summary>
		/// Null when no record is linked; the mapped column is a nullable Int.
		/// </summary>
		private System.Nullable<int> _IdEnregistrement;
		
		private System.DateTime _QuandTraitement;

		private string _UrlCouverture;
		
		private bool _CouvertureOK;

		/// <summary>
		/// The first three references back the IdEnregistrement, IdFichier and IdEtat keys; the
		/// fourth is matched by this row's Id instead.
		/// </summary>
		private EntityRef<Enregistrement_Enregistrement> _Enregistrement_Enregistrement;
		
		private EntityRef<ImportsFichiers_FichierONIXPapier> _ImportsFichiers_FichierONIXPapier;
		
		private EntityRef<ImportsFichiers_FichierONIXPapierEtatMouvement> _ImportsFichiers_FichierONIXPapierEtatMouvement;
		
		private EntityRef<ImportsFichiers_FichierONIXPapierMouvementXML> _ImportsFichiers_FichierONIXPapierMouvementXML;
		
		/// <summary>
		/// Hooks that another part of this partial class may implement; calling one with no body
		/// does nothing. Each Changing hook gets the new value before it is stored, and each
		/// Changed hook runs after PropertyChanged.
		/// </summary>
		partial void OnCreated();
		partial void OnIdChanging(int value);
		partial void OnIdChanged();
		partial void OnIdFichierChanging(int value);
		partial void OnIdFichierChanged();
		partial void OnIdEtatChanging(byte value);
		partial void OnIdEtatChanged();
		partial void OnReferenceChanging(string value);
		partial void OnReferenceChanged();
		partial void OnXMLChanging(System.Xml.Linq.XElement value);
		partial void OnXMLChanged();
		partial void OnEANChanging(string value);
		partial void OnEANChanged();
		partial void OnIdEnregistrementChanging(System.Nullable<int> value);
		partial void OnIdEnregistrementChanged();
		partial void OnQuandTraitementChanging(System.DateTime value);
		partial void OnQuandTraitementChanged();
		partial void OnUrlCouvertureChanging(string value);
		partial void OnUrlCouvertureChanged();
		partial void OnCouvertureOKChanging(bool value);
		partial void OnCouvertureOKChanged();
		
		/// <summary>
		/// Prefers the separate XML row when one is loaded or assigned, else the inline column.
		/// With no XML row and XML holding an element, that element is returned; if both are
		/// absent, null is returned. Reading it loads the XML row if the reference is deferred.
		/// </summary>
		public System.Xml.Linq.XElement XML2 { get { return (this.ImportsFichiers_FichierONIXPapierMouvementXML == null) ? this.XML : this.ImportsFichiers_FichierONIXPapierMouvementXML.XML; } }

		/// <summary>
		/// All references start neither loaded nor assigned, so the key fields can be set directly
		/// until a related entity is attached.
		/// </summary>
		public ImportsFichiers_FichierONIXPapierMouvement()
		{
			this._Enregistrement_Enregistrement = default(EntityRef<Enregistrement_Enregistrement>);
			this._ImportsFichiers_FichierONIXPapier = default(EntityRef<ImportsFichiers_FichierONIXPapier>);
			this._ImportsFichiers_FichierONIXPapierEtatMouvement = default(EntityRef<ImportsFichiers_FichierONIXPapierEtatMouvement>);
			this._ImportsFichiers_FichierONIXPapierMouvementXML = default(EntityRef<ImportsFichiers_FichierONIXPapierMouvementXML>);
			OnCreated();
		}
		
		/// <summary>
		/// The database assigns the value on insert and AutoSync.OnInsert copies it back, so a new
		/// row keeps 0 unless it is set before submit.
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
				// Equal values return without events, so assigning 5 over 5 raises nothing.
				if ((this._Id != value))
				{
					// Hook first, then PropertyChanging, before the field changes, so any listener
					// still sees the old value.
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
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
					// Changing the file key while the file reference is loaded or assigned throws;
					// to move the row, assign ImportsFichiers_FichierONIXPapier.
					if (this._ImportsFichiers_FichierONIXPapier.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdFichierChanging(value);
					this.SendPropertyChanging();
					this._IdFichier = value;
					this.SendPropertyChanged("IdFichier");
					this.OnIdFichierChanged();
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
					// Same guard for the state key against the state reference.
					if (this._ImportsFichiers_FichierONIXPapierEtatMouvement.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdEtatChanging(value);
					this.SendPropertyChanging();
					this._IdEtat = value;
					this.SendPropertyChanged("IdEtat");
					this.OnIdEtatChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Reference", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string Reference
		{
			get
			{
				return this._Reference;
			}
			set
			{
				if ((this._Reference != value))
				{
					this.OnReferenceChanging(value);
					this.SendPropertyChanging();
					this._Reference = value;
					this.SendPropertyChanged("Reference");
					this.OnReferenceChanged();
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never leaves this column out of the optimistic concurrency check when the
		/// row is updated.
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
				// XElement comparison here is by reference, so editing the current element in
				// place raises no events; only assigning a different element does.
				if ((this._XML != value))
				{
					this.OnXMLChanging(value);
					this.SendPropertyChanging();
					this._XML = value;
					this.SendPropertyChanged("XML");
					this.OnXMLChanged();
				}
			}
		}
		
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
					this.OnEANChanging(value);
					this.SendPropertyChanging();
					this._EAN = value;
					this.SendPropertyChanged("EAN");
					this.OnEANChanged();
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
				// Lifted comparison: null to 7 counts as a change, and null to null does not.
				if ((this._IdEnregistrement != value))
				{
					// Guarded like the other keys: once the record reference is loaded or
					// assigned, change Enregistrement_Enregistrement instead.
					if (this._Enregistrement_Enregistrement.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdEnregistrementChanging(value);
					this.SendPropertyChanging();
					this._IdEnregistrement = value;
					this.SendPropertyChanged("IdEnregistrement");
					this.OnIdEnregistrementChanged();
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
					this.OnQuandTraitementChanging(value);
					this.SendPropertyChanging();
					this._QuandTraitement = value;
					this.SendPropertyChanged("QuandTraitement");
					this.OnQuandTraitementChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UrlCouverture", DbType="NVarChar(300) NOT NULL", CanBeNull=false)]
		public string UrlCouverture
		{
			get
			{
				return this._UrlCouverture;
			}
			set
			{
				if ((this._UrlCouverture != value))
				{
					this.OnUrlCouvertureChanging(value);
					this.SendPropertyChanging();
					this._UrlCouverture = value;
					this.SendPropertyChanged("UrlCouverture");
					this.OnUrlCouvertureChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CouvertureOK", DbType="Bit NOT NULL")]
		public bool CouvertureOK
		{
			get
			{
				return this._CouvertureOK;
			}
			set
			{
				if ((this._CouvertureOK != value))
				{
					this.OnCouvertureOKChanging(value);
					this.SendPropertyChanging();
					this._CouvertureOK = value;
					this.SendPropertyChanged("CouvertureOK");
					this.OnCouvertureOKChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierONIXPapierMouvement_Enregistrement", Storage="_Enregistrement_Enregistrement", ThisKey="IdEnregistrement", OtherKey="Id", IsForeignKey=true)]
		public Enregistrement_Enregistrement Enregistrement_Enregistrement
		{
			get
			{
				return this._Enregistrement_Enregistrement.Entity;
			}
			set
			{
				Enregistrement_Enregistrement previousValue = this._Enregistrement_Enregistrement.Entity;
				// Also runs on the first assignment to a never-loaded reference, even with null,
				// so that assignment is recorded.
				if (((previousValue != value) 
							|| (this._Enregistrement_Enregistrement.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Own reference cleared before leaving the old record's collection, so a
						// call back into this setter sees no previous value.
						this._Enregistrement_Enregistrement.Entity = null;
						previousValue.ImportsFichiers_FichierONIXPapierMouvement.Remove(this);
					}
					this._Enregistrement_Enregistrement.Entity = value;
					if ((value != null))
					{
						value.ImportsFichiers_FichierONIXPapierMouvement.Add(this);
						// The field is written directly because the IdEnregistrement property
						// would now throw. A record with Id 12 gives 12; assigning null gives
						// null, not 0.
						this._IdEnregistrement = value.Id;
					}
					else
					{
						this._IdEnregistrement = default(Nullable<int>);
					}
					this.SendPropertyChanged("Enregistrement_Enregistrement");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierONIXPapierMouvement_FichierONIXPapier", Storage="_ImportsFichiers_FichierONIXPapier", ThisKey="IdFichier", OtherKey="IdFichier", IsForeignKey=true)]
		public ImportsFichiers_FichierONIXPapier ImportsFichiers_FichierONIXPapier
		{
			get
			{
				return this._ImportsFichiers_FichierONIXPapier.Entity;
			}
			set
			{
				ImportsFichiers_FichierONIXPapier previousValue = this._ImportsFichiers_FichierONIXPapier.Entity;
				if (((previousValue != value) 
							|| (this._ImportsFichiers_FichierONIXPapier.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ImportsFichiers_FichierONIXPapier.Entity = null;
						previousValue.ImportsFichiers_FichierONIXPapierMouvement.Remove(this);
					}
					this._ImportsFichiers_FichierONIXPapier.Entity = value;
					if ((value != null))
					{
						value.ImportsFichiers_FichierONIXPapierMouvement.Add(this);
						// The key comes from the file entity's IdFichier, not from an Id, because
						// the association's OtherKey is IdFichier.
						this._IdFichier = value.IdFichier;
					}
					else
					{
						this._IdFichier = default(int);
					}
					this.SendPropertyChanged("ImportsFichiers_FichierONIXPapier");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierONIXPapierMouvement_FichierONIXPapierEtatMouvement", Storage="_ImportsFichiers_FichierONIXPapierEtatMouvement", ThisKey="IdEtat", OtherKey="Id", IsForeignKey=true)]
		public ImportsFichiers_FichierONIXPapierEtatMouvement ImportsFichiers_FichierONIXPapierEtatMouvement
		{
			get
			{
				return this._ImportsFichiers_FichierONIXPapierEtatMouvement.Entity;
			}
			set
			{
				ImportsFichiers_FichierONIXPapierEtatMouvement previousValue = this._ImportsFichiers_FichierONIXPapierEtatMouvement.Entity;
				if (((previousValue != value) 
							|| (this._ImportsFichiers_FichierONIXPapierEtatMouvement.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ImportsFichiers_FichierONIXPapierEtatMouvement.Entity = null;
						previousValue.ImportsFichiers_FichierONIXPapierMouvement.Remove(this);
					}
					this._ImportsFichiers_FichierONIXPapierEtatMouvement.Entity = value;
					if ((value != null))
					{
						value.ImportsFichiers_FichierONIXPapierMouvement.Add(this);
						// A state with Id 3 gives IdEtat 3; null gives 0, which may not match any
						// state row.
						this._IdEtat = value.Id;
					}
					else
					{
						this._IdEtat = default(byte);
					}
					this.SendPropertyChanged("ImportsFichiers_FichierONIXPapierEtatMouvement");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierONIXPapierMouvementXML_FichierONIXMouvement", Storage="_ImportsFichiers_FichierONIXPapierMouvementXML", ThisKey="Id", OtherKey="IdPapierMouvement", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public ImportsFichiers_FichierONIXPapierMouvementXML ImportsFichiers_FichierONIXPapierMouvementXML
		{
			get
			{
				return this._ImportsFichiers_FichierONIXPapierMouvementXML.Entity;
			}
			set
			{
				ImportsFichiers_FichierONIXPapierMouvementXML previousValue = this._ImportsFichiers_FichierONIXPapierMouvementXML.Entity;
				// Changes to this reference raise PropertyChanging and PropertyChanged like the
				// others, but no key field is touched, since the XML row holds IdPapierMouvement.
				if (((previousValue != value) 
							|| (this._ImportsFichiers_FichierONIXPapierMouvementXML.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ImportsFichiers_FichierONIXPapierMouvementXML.Entity = null;
						// Detaches the old XML row by clearing its single back-reference; this
						// association is one-to-one, not a collection.
						previousValue.ImportsFichiers_FichierONIXPapierMouvement = null;
					}
					this._ImportsFichiers_FichierONIXPapierMouvementXML.Entity = value;
					if ((value != null))
					{
						// Points the new XML row back at this movement; its IdPapierMouvement is
						// left to that side, since this setter copies no key.
						value.ImportsFichiers_FichierONIXPapierMouvement = this;
					}
					this.SendPropertyChanged("ImportsFichiers_FichierONIXPapierMouvementXML");
				}
			}
		}
		
		/// <summary>
		/// LINQ to SQL change tracking can subscribe through INotifyPropertyChanging;
		/// PropertyChanged names the property that changed.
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
				// A new args object per call carries the property or association name, unlike the
				// shared empty one used for PropertyChanging.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
