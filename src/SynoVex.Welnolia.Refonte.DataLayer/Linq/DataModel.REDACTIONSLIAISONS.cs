/*
 * Maps two related database tables to change-tracked entity classes for LINQ to SQL.
 * Enregistrement_RedactionLiaisonTitreForme is the parent: its EntitySet holds
 * Enregistrement_RedactionLiaisonCollectiviteOrganisatrice children, and each child holds an
 * EntityRef back to it. Every setter raises PropertyChanging before it writes and PropertyChanged
 * after, so a change tracker can record the old state first. Association setters keep three things
 * in step: the reference, the scalar foreign key and the other entity's collection. Once a
 * reference has been loaded or assigned, its scalar key can no longer be set directly.
 */
using System;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
#pragma warning disable 1591

	/// <summary>
	/// Child row of a parent Enregistrement_RedactionLiaisonTitreForme, with an optional link to a
	/// Collectivite_Collectivite. RangCollectivite gives the row's rank among its siblings.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.RedactionLiaisonCollectiviteOrganisatrice")]
	public class Enregistrement_RedactionLiaisonCollectiviteOrganisatrice : EntityBase, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
	{
		
		private int _Id;
		
		private int _IdRedactionLiaisonTitreForme;
		
		/// <summary>
		/// Nullable because the IdCollectivite column allows NULL, so a row may have no linked
		/// Collectivite_Collectivite.
		/// </summary>
		private System.Nullable<int> _IdCollectivite;
		
		/// <summary>
		/// Holds the XML column as a whole element; a null value maps to a database NULL.
		/// </summary>
		private global::System.Xml.Linq.XElement _PropositionCollectiviteForme;
		
		private byte _RangCollectivite;
		
		/// <summary>
		/// Row version that the database fills in. It is used for concurrency checks instead of the
		/// other columns.
		/// </summary>
		private global::System.Data.Linq.Binary _Version;
		
		/// <summary>
		/// A default EntityRef holds no entity and reports HasLoadedOrAssignedValue as false until
		/// it is loaded or assigned.
		/// </summary>
		private global::System.Data.Linq.EntityRef<Collectivite_Collectivite> _Collectivite_Collectivite;
		
		private global::System.Data.Linq.EntityRef<Enregistrement_RedactionLiaisonTitreForme> _Enregistrement_RedactionLiaisonTitreForme;
		
		/// <summary>
		/// Both references start empty, so the scalar keys can be set directly until a reference is
		/// loaded or assigned.
		/// </summary>
		public Enregistrement_RedactionLiaisonCollectiviteOrganisatrice()
		{
			this._Collectivite_Collectivite = default(global::System.Data.Linq.EntityRef<Collectivite_Collectivite>);
			this._Enregistrement_RedactionLiaisonTitreForme = default(global::System.Data.Linq.EntityRef<Enregistrement_RedactionLiaisonTitreForme>);
		}
		
		/// <summary>
		/// Identity key that the database generates. AutoSync.OnInsert copies the generated value
		/// back after an insert, so a new entity reads 0 until it has been submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=global::System.Data.Linq.Mapping.AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// Writing the same value again raises no events, so the tracker sees no change.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		/// <summary>
		/// Foreign key to the parent row. It is NOT NULL, so a child saved without a parent keeps
		/// the default 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdRedactionLiaisonTitreForme", DbType="Int NOT NULL", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public int IdRedactionLiaisonTitreForme
		{
			get
			{
				return this._IdRedactionLiaisonTitreForme;
			}
			set
			{
				if ((this._IdRedactionLiaisonTitreForme != value))
				{
					// After the parent reference is loaded or assigned, the key may only change
					// through Enregistrement_RedactionLiaisonTitreForme. For example, assign a
					// parent with Id 5, then set this property to 6: the call throws and the key
					// stays 5.
					if (this._Enregistrement_RedactionLiaisonTitreForme.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdRedactionLiaisonTitreForme = value;
					this.SendPropertyChanged("IdRedactionLiaisonTitreForme");
				}
			}
		}
		
		/// <summary>
		/// Nullable&lt;int&gt; comparison: null against null counts as equal and raises no events,
		/// while null against 3 counts as a change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCollectivite", DbType="Int", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public System.Nullable<int> IdCollectivite
		{
			get
			{
				return this._IdCollectivite;
			}
			set
			{
				if ((this._IdCollectivite != value))
				{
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
		
		/// <summary>
		/// XElement has no equality operator, so this comparison is by reference. Assigning a new
		/// element with the same content still raises both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PropositionCollectiviteForme", DbType="Xml", CanBeNull=true, UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public global::System.Xml.Linq.XElement PropositionCollectiviteForme
		{
			get
			{
				return this._PropositionCollectiviteForme;
			}
			set
			{
				if ((this._PropositionCollectiviteForme != value))
				{
					this.SendPropertyChanging();
					this._PropositionCollectiviteForme = value;
					this.SendPropertyChanged("PropositionCollectiviteForme");
				}
			}
		}
		
		/// <summary>
		/// Stored as TinyInt, so the rank ranges from 0 to 255. The setter applies no further
		/// checks.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RangCollectivite", DbType="TinyInt NOT NULL", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public byte RangCollectivite
		{
			get
			{
				return this._RangCollectivite;
			}
			set
			{
				if ((this._RangCollectivite != value))
				{
					this.SendPropertyChanging();
					this._RangCollectivite = value;
					this.SendPropertyChanged("RangCollectivite");
				}
			}
		}
		
		/// <summary>
		/// AutoSync.Always reloads the rowversion after every insert and update. With IsVersion set
		/// and UpdateCheck.Never on the other columns, only this value decides whether an update
		/// runs into a concurrency conflict.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Version", AutoSync=global::System.Data.Linq.Mapping.AutoSync.Always, DbType="rowversion NOT NULL", CanBeNull=false, IsDbGenerated=true, IsVersion=true, UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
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
		
		/// <summary>
		/// Foreign key side of the link to Collectivite_Collectivite through IdCollectivite. The
		/// setter keeps the reverse collection on Collectivite_Collectivite in step.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_RedactionLiaisonCollectiviteOrganisatrice_Collectivite", Storage="_Collectivite_Collectivite", ThisKey="IdCollectivite", OtherKey="Id", IsForeignKey=true)]
		public Collectivite_Collectivite Collectivite_Collectivite
		{
			get
			{
				return this._Collectivite_Collectivite.Entity;
			}
			set
			{
				Collectivite_Collectivite previousValue = this._Collectivite_Collectivite.Entity;
				// The second test lets the first assignment run even when the value equals the
				// current one. For example, assigning null to a new entity still goes through: it
				// clears the key and marks the reference as assigned.
				if (((previousValue != value) 
							|| (this._Collectivite_Collectivite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// The old side is detached first. The reference is cleared before Remove, so
					// any callback from that collection sees this entity already unlinked.
					if ((previousValue != null))
					{
						this._Collectivite_Collectivite.Entity = null;
						previousValue.Enregistrement_RedactionLiaisonCollectiviteOrganisatrice.Remove(this);
					}
					this._Collectivite_Collectivite.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_RedactionLiaisonCollectiviteOrganisatrice.Add(this);
						// The key is written to the field and not through IdCollectivite. That
						// path would throw now that the reference is assigned, and it would raise
						// a second pair of events.
						this._IdCollectivite = value.Id;
					}
					else
					{
						// Clearing the reference also clears the key: IdCollectivite becomes null,
						// so the row is stored with no Collectivite_Collectivite.
						this._IdCollectivite = default(Nullable<int>);
					}
					this.SendPropertyChanged("Collectivite_Collectivite");
				}
			}
		}
		
		/// <summary>
		/// Link to the parent row through IdRedactionLiaisonTitreForme. It works like
		/// Collectivite_Collectivite, but the rows are added to and removed from the parent's
		/// Enregistrement_RedactionLiaisonCollectiviteOrganisatrice set.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_RedactionLiaisonCollectiviteOrganisatrice_RedactionLiaisonTitreForme", Storage="_Enregistrement_RedactionLiaisonTitreForme", ThisKey="IdRedactionLiaisonTitreForme", OtherKey="Id", IsForeignKey=true)]
		public Enregistrement_RedactionLiaisonTitreForme Enregistrement_RedactionLiaisonTitreForme
		{
			get
			{
				return this._Enregistrement_RedactionLiaisonTitreForme.Entity;
			}
			set
			{
				Enregistrement_RedactionLiaisonTitreForme previousValue = this._Enregistrement_RedactionLiaisonTitreForme.Entity;
				if (((previousValue != value) 
							|| (this._Enregistrement_RedactionLiaisonTitreForme.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Enregistrement_RedactionLiaisonTitreForme.Entity = null;
						previousValue.Enregistrement_RedactionLiaisonCollectiviteOrganisatrice.Remove(this);
					}
					this._Enregistrement_RedactionLiaisonTitreForme.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_RedactionLiaisonCollectiviteOrganisatrice.Add(this);
						this._IdRedactionLiaisonTitreForme = value.Id;
					}
					else
					{
						// The key column is a non-nullable int, so clearing the parent sets it to
						// 0 rather than null.
						this._IdRedactionLiaisonTitreForme = default(int);
					}
					this.SendPropertyChanged("Enregistrement_RedactionLiaisonTitreForme");
				}
			}
		}
		
		/// <summary>
		/// Raised before any mapped value changes, with an empty property name.
		/// </summary>
		public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// A single shared, empty event-args object is used for every changing notification, so
		/// handlers cannot tell from it which property is about to change.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike SendPropertyChanging, this creates new arguments on each call so that they can
		/// carry the property name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Static and shared by all instances of this class. It is never changed after it is built.
		/// </summary>
		private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs(String.Empty);
	}

	/// <summary>
	/// Parent row tied to an Enregistrement_Redaction. It holds several optional links
	/// (TitreForme_TitreForme, TitreForme_Categorie, a Collectivite_Collectivite,
	/// Personne_Personne, TitreForme_Exposition), XML proposal columns, and the set of child
	/// Enregistrement_RedactionLiaisonCollectiviteOrganisatrice rows.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.RedactionLiaisonTitreForme")]
	public class Enregistrement_RedactionLiaisonTitreForme : EntityBase, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
	{
		
		private int _Id;
		
		private int _IdEnregistrement;
		
		private byte _RangTitreForme;
		
		private System.Nullable<int> _IdTitreForme;
		
		/// <summary>
		/// Byte-sized and nullable to match the TinyInt key of TitreForme_Categorie.
		/// </summary>
		private System.Nullable<byte> _IdCategorie;
		
		private System.Nullable<int> _IdCollectiviteAccueil;
		
		private global::System.Xml.Linq.XElement _PropositionCollectiviteAccueilForme;
		
		private string _Ville;
		
		/// <summary>
		/// Dates are kept as strings of up to 10 characters, not as DateTime. No format is checked
		/// here.
		/// </summary>
		private string _Date;
		
		private System.Nullable<int> _IdPersonne;
		
		private global::System.Xml.Linq.XElement _PropositionPersonneForme;
		
		private System.Nullable<int> _IdExposition;
		
		private global::System.Xml.Linq.XElement _Titre;
		
		private System.Nullable<bool> _CatalogueExposition;
		
		private string _DateDebut;
		
		private string _DateFin;
		
		private global::System.Data.Linq.Binary _Version;
		
		/// <summary>
		/// Child collection. Its attach and detach callbacks set or clear each child's reference
		/// back to this entity.
		/// </summary>
		private global::System.Data.Linq.EntitySet<Enregistrement_RedactionLiaisonCollectiviteOrganisatrice> _Enregistrement_RedactionLiaisonCollectiviteOrganisatrice;
		
		private global::System.Data.Linq.EntityRef<TitreForme_Categorie> _TitreForme_Categorie;
		
		private global::System.Data.Linq.EntityRef<Collectivite_Collectivite> _Collectivite_Collectivite;
		
		private global::System.Data.Linq.EntityRef<TitreForme_Exposition> _TitreForme_Exposition;
		
		private global::System.Data.Linq.EntityRef<Personne_Personne> _Personne_Personne;
		
		private global::System.Data.Linq.EntityRef<Enregistrement_Redaction> _Enregistrement_Redaction;
		
		private global::System.Data.Linq.EntityRef<TitreForme_TitreForme> _TitreForme_TitreForme;
		
		/// <summary>
		/// Only the child set needs construction. It gets callbacks bound to this instance, while
		/// the single references start empty by default.
		/// </summary>
		public Enregistrement_RedactionLiaisonTitreForme()
		{
			// Adding a child to this set calls attach_…, and removing one calls detach_…. This
			// keeps the child's parent reference and key in step with the collection.
			this._Enregistrement_RedactionLiaisonCollectiviteOrganisatrice = new global::System.Data.Linq.EntitySet<Enregistrement_RedactionLiaisonCollectiviteOrganisatrice>(new System.Action<Enregistrement_RedactionLiaisonCollectiviteOrganisatrice>(this.attach_Enregistrement_RedactionLiaisonCollectiviteOrganisatrice), new System.Action<Enregistrement_RedactionLiaisonCollectiviteOrganisatrice>(this.detach_Enregistrement_RedactionLiaisonCollectiviteOrganisatrice));
			this._TitreForme_Categorie = default(global::System.Data.Linq.EntityRef<TitreForme_Categorie>);
			this._Collectivite_Collectivite = default(global::System.Data.Linq.EntityRef<Collectivite_Collectivite>);
			this._TitreForme_Exposition = default(global::System.Data.Linq.EntityRef<TitreForme_Exposition>);
			this._Personne_Personne = default(global::System.Data.Linq.EntityRef<Personne_Personne>);
			this._Enregistrement_Redaction = default(global::System.Data.Linq.EntityRef<Enregistrement_Redaction>);
			this._TitreForme_TitreForme = default(global::System.Data.Linq.EntityRef<TitreForme_TitreForme>);
		}
		
		/// <summary>
		/// Database identity, read back on insert. The child association uses it as OtherKey, so
		/// children pick it up through value.Id when they are linked.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=global::System.Data.Linq.Mapping.AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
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
		/// Foreign key to Enregistrement_Redaction. It matches that entity's IdEnregistrement, not
		/// an Id column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEnregistrement", DbType="Int NOT NULL", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public int IdEnregistrement
		{
			get
			{
				return this._IdEnregistrement;
			}
			set
			{
				if ((this._IdEnregistrement != value))
				{
					// Same rule as the other keys: once Enregistrement_Redaction is loaded or
					// assigned, change the link through that property.
					if (this._Enregistrement_Redaction.HasLoadedOrAssignedValue)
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
		/// TinyInt rank from 0 to 255. Nothing here keeps ranks unique among siblings.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RangTitreForme", DbType="TinyInt NOT NULL", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public byte RangTitreForme
		{
			get
			{
				return this._RangTitreForme;
			}
			set
			{
				if ((this._RangTitreForme != value))
				{
					this.SendPropertyChanging();
					this._RangTitreForme = value;
					this.SendPropertyChanged("RangTitreForme");
				}
			}
		}
		
		/// <summary>
		/// Guarded by the TitreForme_TitreForme reference, which is assigned through the
		/// association of the same name.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTitreForme", DbType="Int", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public System.Nullable<int> IdTitreForme
		{
			get
			{
				return this._IdTitreForme;
			}
			set
			{
				if ((this._IdTitreForme != value))
				{
					if (this._TitreForme_TitreForme.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTitreForme = value;
					this.SendPropertyChanged("IdTitreForme");
				}
			}
		}
		
		/// <summary>
		/// Throws once TitreForme_Categorie has been loaded or assigned, even if that reference is
		/// null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCategorie", DbType="TinyInt", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public System.Nullable<byte> IdCategorie
		{
			get
			{
				return this._IdCategorie;
			}
			set
			{
				if ((this._IdCategorie != value))
				{
					if (this._TitreForme_Categorie.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdCategorie = value;
					this.SendPropertyChanged("IdCategorie");
				}
			}
		}
		
		/// <summary>
		/// The guard checks _Collectivite_Collectivite because this key backs the property named
		/// Collectivite_Collectivite in this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCollectiviteAccueil", DbType="Int", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public System.Nullable<int> IdCollectiviteAccueil
		{
			get
			{
				return this._IdCollectiviteAccueil;
			}
			set
			{
				if ((this._IdCollectiviteAccueil != value))
				{
					if (this._Collectivite_Collectivite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdCollectiviteAccueil = value;
					this.SendPropertyChanged("IdCollectiviteAccueil");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PropositionCollectiviteAccueilForme", DbType="Xml", CanBeNull=true, UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public global::System.Xml.Linq.XElement PropositionCollectiviteAccueilForme
		{
			get
			{
				return this._PropositionCollectiviteAccueilForme;
			}
			set
			{
				if ((this._PropositionCollectiviteAccueilForme != value))
				{
					this.SendPropertyChanging();
					this._PropositionCollectiviteAccueilForme = value;
					this.SendPropertyChanged("PropositionCollectiviteAccueilForme");
				}
			}
		}
		
		/// <summary>
		/// NVarChar(200) describes the column only. The setter does not check the length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ville", DbType="NVarChar(200)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string Ville
		{
			get
			{
				return this._Ville;
			}
			set
			{
				if ((this._Ville != value))
				{
					this.SendPropertyChanging();
					this._Ville = value;
					this.SendPropertyChanged("Ville");
				}
			}
		}
		
		/// <summary>
		/// VarChar(10) allows only non-Unicode text of up to 10 characters in the column. The
		/// string is passed through unchecked.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date", DbType="VarChar(10)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string Date
		{
			get
			{
				return this._Date;
			}
			set
			{
				if ((this._Date != value))
				{
					this.SendPropertyChanging();
					this._Date = value;
					this.SendPropertyChanged("Date");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdPersonne", DbType="Int", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public System.Nullable<int> IdPersonne
		{
			get
			{
				return this._IdPersonne;
			}
			set
			{
				if ((this._IdPersonne != value))
				{
					if (this._Personne_Personne.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdPersonne = value;
					this.SendPropertyChanged("IdPersonne");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PropositionPersonneForme", DbType="Xml", CanBeNull=true, UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public global::System.Xml.Linq.XElement PropositionPersonneForme
		{
			get
			{
				return this._PropositionPersonneForme;
			}
			set
			{
				if ((this._PropositionPersonneForme != value))
				{
					this.SendPropertyChanging();
					this._PropositionPersonneForme = value;
					this.SendPropertyChanged("PropositionPersonneForme");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdExposition", DbType="Int", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public System.Nullable<int> IdExposition
		{
			get
			{
				return this._IdExposition;
			}
			set
			{
				if ((this._IdExposition != value))
				{
					if (this._TitreForme_Exposition.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdExposition = value;
					this.SendPropertyChanged("IdExposition");
				}
			}
		}
		
		/// <summary>
		/// Compared by reference, like the other XElement columns, so editing the current element
		/// in place raises no events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Titre", DbType="Xml", CanBeNull=true, UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public global::System.Xml.Linq.XElement Titre
		{
			get
			{
				return this._Titre;
			}
			set
			{
				if ((this._Titre != value))
				{
					this.SendPropertyChanging();
					this._Titre = value;
					this.SendPropertyChanged("Titre");
				}
			}
		}
		
		/// <summary>
		/// Three states: true, false, or null when the Bit column is NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CatalogueExposition", DbType="Bit", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public System.Nullable<bool> CatalogueExposition
		{
			get
			{
				return this._CatalogueExposition;
			}
			set
			{
				if ((this._CatalogueExposition != value))
				{
					this.SendPropertyChanging();
					this._CatalogueExposition = value;
					this.SendPropertyChanged("CatalogueExposition");
				}
			}
		}
		
		/// <summary>
		/// Kept as text like Date. Nothing checks that it comes before DateFin.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateDebut", DbType="VarChar(10)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string DateDebut
		{
			get
			{
				return this._DateDebut;
			}
			set
			{
				if ((this._DateDebut != value))
				{
					this.SendPropertyChanging();
					this._DateDebut = value;
					this.SendPropertyChanged("DateDebut");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateFin", DbType="VarChar(10)", UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public string DateFin
		{
			get
			{
				return this._DateFin;
			}
			set
			{
				if ((this._DateFin != value))
				{
					this.SendPropertyChanging();
					this._DateFin = value;
					this.SendPropertyChanged("DateFin");
				}
			}
		}
		
		/// <summary>
		/// Refreshed after every insert and update. All other columns use UpdateCheck.Never, so
		/// this value alone is checked for conflicts.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Version", AutoSync=global::System.Data.Linq.Mapping.AutoSync.Always, DbType="rowversion NOT NULL", CanBeNull=false, IsDbGenerated=true, IsVersion=true, UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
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
		
		/// <summary>
		/// Primary key side of the association: children match their IdRedactionLiaisonTitreForme
		/// to this Id. DeleteRule NO ACTION means deleting this row does not remove its children.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_RedactionLiaisonCollectiviteOrganisatrice_RedactionLiaisonTitreForme", Storage="_Enregistrement_RedactionLiaisonCollectiviteOrganisatrice", ThisKey="Id", OtherKey="IdRedactionLiaisonTitreForme", DeleteRule="NO ACTION")]
		public global::System.Data.Linq.EntitySet<Enregistrement_RedactionLiaisonCollectiviteOrganisatrice> Enregistrement_RedactionLiaisonCollectiviteOrganisatrice
		{
			get
			{
				return this._Enregistrement_RedactionLiaisonCollectiviteOrganisatrice;
			}
			set
			{
				// Assign replaces the set's contents instead of the set object, so the callbacks
				// bound in the constructor stay in place.
				this._Enregistrement_RedactionLiaisonCollectiviteOrganisatrice.Assign(value);
			}
		}
		
		/// <summary>
		/// Optional link to TitreForme_Categorie through IdCategorie. It also updates the
		/// category's Enregistrement_RedactionLiaisonTitreForme collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_RedactionLiaisonTitreForme_Categorie", Storage="_TitreForme_Categorie", ThisKey="IdCategorie", OtherKey="Id", IsForeignKey=true)]
		public TitreForme_Categorie TitreForme_Categorie
		{
			get
			{
				return this._TitreForme_Categorie.Entity;
			}
			set
			{
				TitreForme_Categorie previousValue = this._TitreForme_Categorie.Entity;
				if (((previousValue != value) 
							|| (this._TitreForme_Categorie.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TitreForme_Categorie.Entity = null;
						previousValue.Enregistrement_RedactionLiaisonTitreForme.Remove(this);
					}
					this._TitreForme_Categorie.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_RedactionLiaisonTitreForme.Add(this);
						// Copies the category's byte Id. For example, assigning a category with Id
						// 3 stores 3 in IdCategorie without raising that property's events.
						this._IdCategorie = value.Id;
					}
					else
					{
						this._IdCategorie = default(Nullable<byte>);
					}
					this.SendPropertyChanged("TitreForme_Categorie");
				}
			}
		}
		
		/// <summary>
		/// In this class the property of this name is keyed on IdCollectiviteAccueil, not
		/// IdCollectivite. This row is added to Collectivite_Collectivite's
		/// Enregistrement_RedactionLiaisonTitreForme collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_RedactionLiaisonTitreForme_CollectiviteAccueil", Storage="_Collectivite_Collectivite", ThisKey="IdCollectiviteAccueil", OtherKey="Id", IsForeignKey=true)]
		public Collectivite_Collectivite Collectivite_Collectivite
		{
			get
			{
				return this._Collectivite_Collectivite.Entity;
			}
			set
			{
				Collectivite_Collectivite previousValue = this._Collectivite_Collectivite.Entity;
				if (((previousValue != value) 
							|| (this._Collectivite_Collectivite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Collectivite_Collectivite.Entity = null;
						previousValue.Enregistrement_RedactionLiaisonTitreForme.Remove(this);
					}
					this._Collectivite_Collectivite.Entity = value;
					if ((value != null))
					{
						// The row joins the new collectivity's collection before the key is
						// copied, and only then does PropertyChanged fire.
						value.Enregistrement_RedactionLiaisonTitreForme.Add(this);
						this._IdCollectiviteAccueil = value.Id;
					}
					else
					{
						this._IdCollectiviteAccueil = default(Nullable<int>);
					}
					this.SendPropertyChanged("Collectivite_Collectivite");
				}
			}
		}
		
		/// <summary>
		/// Optional exhibition link through IdExposition. Clearing it sets IdExposition to null.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_RedactionLiaisonTitreForme_Exposition", Storage="_TitreForme_Exposition", ThisKey="IdExposition", OtherKey="Id", IsForeignKey=true)]
		public TitreForme_Exposition TitreForme_Exposition
		{
			get
			{
				return this._TitreForme_Exposition.Entity;
			}
			set
			{
				TitreForme_Exposition previousValue = this._TitreForme_Exposition.Entity;
				if (((previousValue != value) 
							|| (this._TitreForme_Exposition.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TitreForme_Exposition.Entity = null;
						previousValue.Enregistrement_RedactionLiaisonTitreForme.Remove(this);
					}
					this._TitreForme_Exposition.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_RedactionLiaisonTitreForme.Add(this);
						this._IdExposition = value.Id;
					}
					else
					{
						this._IdExposition = default(Nullable<int>);
					}
					this.SendPropertyChanged("TitreForme_Exposition");
				}
			}
		}
		
		/// <summary>
		/// Optional person link through IdPersonne, kept in step with Personne_Personne's
		/// Enregistrement_RedactionLiaisonTitreForme collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_RedactionLiaisonTitreForme_Personne", Storage="_Personne_Personne", ThisKey="IdPersonne", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Enregistrement_RedactionLiaisonTitreForme.Remove(this);
					}
					this._Personne_Personne.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_RedactionLiaisonTitreForme.Add(this);
						this._IdPersonne = value.Id;
					}
					else
					{
						this._IdPersonne = default(Nullable<int>);
					}
					this.SendPropertyChanged("Personne_Personne");
				}
			}
		}
		
		/// <summary>
		/// Required link to Enregistrement_Redaction. ThisKey and OtherKey are both
		/// IdEnregistrement, so the key comes from value.IdEnregistrement and not from an Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_RedactionLiaisonTitreForme_Redaction", Storage="_Enregistrement_Redaction", ThisKey="IdEnregistrement", OtherKey="IdEnregistrement", IsForeignKey=true)]
		public Enregistrement_Redaction Enregistrement_Redaction
		{
			get
			{
				return this._Enregistrement_Redaction.Entity;
			}
			set
			{
				Enregistrement_Redaction previousValue = this._Enregistrement_Redaction.Entity;
				if (((previousValue != value) 
							|| (this._Enregistrement_Redaction.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Enregistrement_Redaction.Entity = null;
						previousValue.Enregistrement_RedactionLiaisonTitreForme.Remove(this);
					}
					this._Enregistrement_Redaction.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_RedactionLiaisonTitreForme.Add(this);
						// Reads IdEnregistrement from the assigned entity. A value of 0 there is
						// stored as 0.
						this._IdEnregistrement = value.IdEnregistrement;
					}
					else
					{
						this._IdEnregistrement = default(int);
					}
					this.SendPropertyChanged("Enregistrement_Redaction");
				}
			}
		}
		
		/// <summary>
		/// Optional link to TitreForme_TitreForme through IdTitreForme. After it is assigned,
		/// setting IdTitreForme directly throws.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_RedactionLiaisonTitreForme_TitreForme", Storage="_TitreForme_TitreForme", ThisKey="IdTitreForme", OtherKey="Id", IsForeignKey=true)]
		public TitreForme_TitreForme TitreForme_TitreForme
		{
			get
			{
				return this._TitreForme_TitreForme.Entity;
			}
			set
			{
				TitreForme_TitreForme previousValue = this._TitreForme_TitreForme.Entity;
				if (((previousValue != value) 
							|| (this._TitreForme_TitreForme.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TitreForme_TitreForme.Entity = null;
						previousValue.Enregistrement_RedactionLiaisonTitreForme.Remove(this);
					}
					this._TitreForme_TitreForme.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_RedactionLiaisonTitreForme.Add(this);
						this._IdTitreForme = value.Id;
					}
					else
					{
						this._IdTitreForme = default(Nullable<int>);
					}
					this.SendPropertyChanged("TitreForme_TitreForme");
				}
			}
		}
		
		/// <summary>
		/// Raised with the shared empty arguments, including by the attach and detach callbacks
		/// when the child set changes.
		/// </summary>
		public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called before every change, including changes to the child set, so the tracker can
		/// capture this entity's state first.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Raised after each scalar or reference change, with the name of that property.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
		#region Attachement et détachement d'entités enfants
		/// <summary>
		/// Runs when a child is added to the set. It announces a change on this parent, then points
		/// the child's reference here, which also copies this Id into the child's key.
		/// </summary>
		private void attach_Enregistrement_RedactionLiaisonCollectiviteOrganisatrice(Enregistrement_RedactionLiaisonCollectiviteOrganisatrice entity)
		{
			this.SendPropertyChanging();
			// The child's setter adds the child back into this same set. Its previousValue check
			// stops it from running again once the reference already points here.
			entity.Enregistrement_RedactionLiaisonTitreForme = this;
		}
		
		/// <summary>
		/// Runs when a child is removed from the set. Clearing the child's reference also resets
		/// its IdRedactionLiaisonTitreForme to 0.
		/// </summary>
		private void detach_Enregistrement_RedactionLiaisonCollectiviteOrganisatrice(Enregistrement_RedactionLiaisonCollectiviteOrganisatrice entity)
		{
			this.SendPropertyChanging();
			// With the reference set to null, the child belongs to no parent until it is assigned
			// again.
			entity.Enregistrement_RedactionLiaisonTitreForme = null;
		}
		#endregion
		
		/// <summary>
		/// One empty-name instance shared by every parent entity for changing notifications.
		/// </summary>
		private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs(String.Empty);
	}
#pragma warning restore 1591
}
