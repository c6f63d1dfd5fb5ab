/*
 * Maps five tables of the ObvoLio schema to LINQ to SQL entity classes: change records, the binary
 * Unimarc row tied one-to-one to a change record, and authority and bibliographic notices that
 * point at their latest change. Each column property writes its backing field between a
 * PropertyChanging and a PropertyChanged raise, and only when the value really differs; LINQ to
 * SQL change tracking listens to these events. A link is kept on both sides. Setting a reference
 * property updates the other side's EntitySet or reference and copies the parent's Id into the
 * local key field, and the EntitySet attach and detach callbacks set the child's reference in
 * turn. Once a reference has been loaded or assigned, its scalar key setter throws, so links must
 * then change through the reference property.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq.Expressions;
	
	
	/// <summary>
	/// Row of ObvoLio.Mouvement: a child of the state, file and entity-type rows through three
	/// foreign keys, and the parent of one Unimarc row and of the notices whose IdDernierMouvement
	/// points at it.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="ObvoLio.Mouvement")]
	public class ObvoLio_Mouvement : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is raised for every change, so
		/// PropertyChanging handlers are told that something will change but never which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdFichier;
		
		private byte _IdEtat;
		
		private string _Identificateur;
		
		private string _IdNotice;
		
		private System.Nullable<System.DateTime> _QuandTraitement;
		
		private string _Statut;
		
		private string _TypeNotice;
		
		private string _TypeEntite;
		
		private byte _IdTypeEntite;
		
		private bool _Suppression;
		
		private bool _Maj;
		
		private bool _N039;
		
		/// <summary>
		/// A default EntityRef holds no entity and reports HasLoadedOrAssignedValue as false until
		/// a reference setter runs or the DataContext loads it; the key setters test that flag.
		/// </summary>
		private EntityRef<ObvoLio_EtatMouvement> _ObvoLio_EtatMouvement;
		
		private EntityRef<ObvoLio_Fichier> _ObvoLio_Fichier;
		
		private EntityRef<ObvoLio_TypeEntite> _ObvoLio_TypeEntite;
		
		private EntityRef<ObvoLio_MouvementUnimarc> _ObvoLio_MouvementUnimarc;
		
		/// <summary>
		/// Created in the constructor rather than left default, so that each set carries the attach
		/// and detach callbacks defined at the bottom of this class.
		/// </summary>
		private EntitySet<ObvoLio_NoticeAutorite> _ObvoLio_NoticeAutorite;
		
		private EntitySet<ObvoLio_NoticeBiblio> _ObvoLio_NoticeBiblio;
		
		private EntitySet<ObvoLio_NoticePubliEnSerie> _ObvoLio_NoticePubliEnSerie;
		
	
		public ObvoLio_Mouvement()
		{
			this._ObvoLio_EtatMouvement = default(EntityRef<ObvoLio_EtatMouvement>);
			this._ObvoLio_Fichier = default(EntityRef<ObvoLio_Fichier>);
			this._ObvoLio_TypeEntite = default(EntityRef<ObvoLio_TypeEntite>);
			this._ObvoLio_MouvementUnimarc = default(EntityRef<ObvoLio_MouvementUnimarc>);
			// Wiring the callbacks here means that adding a notice to this set runs
			// attach_ObvoLio_NoticeAutorite, which points the notice back at this record and
			// copies this Id into its IdDernierMouvement.
			this._ObvoLio_NoticeAutorite = new EntitySet<ObvoLio_NoticeAutorite>(new Action<ObvoLio_NoticeAutorite>(this.attach_ObvoLio_NoticeAutorite), new Action<ObvoLio_NoticeAutorite>(this.detach_ObvoLio_NoticeAutorite));
			this._ObvoLio_NoticeBiblio = new EntitySet<ObvoLio_NoticeBiblio>(new Action<ObvoLio_NoticeBiblio>(this.attach_ObvoLio_NoticeBiblio), new Action<ObvoLio_NoticeBiblio>(this.detach_ObvoLio_NoticeBiblio));
			this._ObvoLio_NoticePubliEnSerie = new EntitySet<ObvoLio_NoticePubliEnSerie>(new Action<ObvoLio_NoticePubliEnSerie>(this.attach_ObvoLio_NoticePubliEnSerie), new Action<ObvoLio_NoticePubliEnSerie>(this.detach_ObvoLio_NoticePubliEnSerie));
		}
		
		/// <summary>
		/// Primary key with no guard. Child rows copy Id at the moment they are linked, so a later
		/// change here is not pushed into their IdDernierMouvement or IdMouvement by this setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// Assigning the value the field already holds raises no event, so the entity is
				// not marked as modified.
				if ((this._Id != value))
				{
					// PropertyChanging must come before the write, because LINQ to SQL change
					// tracking copies the entity's original values on that event before the first
					// edit.
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		/// <summary>
		/// The key can be set directly only while ObvoLio_Fichier is untouched: on a fresh object
		/// IdFichier = 5 works, but after ObvoLio_Fichier = null the next different value throws.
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
				if ((this._IdFichier != value))
				{
					// Once the ObvoLio_Fichier reference is loaded or assigned, the key and the
					// reference could disagree. Change the file through ObvoLio_Fichier instead;
					// setting the raw key then throws.
					if (this._ObvoLio_Fichier.HasLoadedOrAssignedValue)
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
					// Same rule as IdFichier: once ObvoLio_EtatMouvement holds a value, the state can
					// only be changed through that reference.
					if (this._ObvoLio_EtatMouvement.HasLoadedOrAssignedValue)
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
		/// Length and null are not checked here; the NVarChar(30) NOT NULL limits are applied by
		/// the database when changes are submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Identificateur", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string Identificateur
		{
			get
			{
				return this._Identificateur;
			}
			set
			{
				if ((this._Identificateur != value))
				{
					this.SendPropertyChanging();
					this._Identificateur = value;
					this.SendPropertyChanged("Identificateur");
				}
			}
		}
		
		/// <summary>
		/// Unlike the IdNotice keys of the notice tables, this Char(8) column allows null. SQL
		/// Server pads char values with spaces to their full width when they are stored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdNotice", DbType="Char(8)")]
		public string IdNotice
		{
			get
			{
				return this._IdNotice;
			}
			set
			{
				if ((this._IdNotice != value))
				{
					this.SendPropertyChanging();
					this._IdNotice = value;
					this.SendPropertyChanged("IdNotice");
				}
			}
		}
		
		/// <summary>
		/// The comparison uses lifted nullable equality: null to a date or a date to null counts as
		/// a change, while null to null raises nothing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandTraitement", DbType="DateTime")]
		public System.Nullable<System.DateTime> QuandTraitement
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
		/// Char(1) NOT NULL is mapped to a string; the setter accepts any length or null, and the
		/// database rejects such values only on submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Statut", DbType="Char(1) NOT NULL", CanBeNull=false)]
		public string Statut
		{
			get
			{
				return this._Statut;
			}
			set
			{
				if ((this._Statut != value))
				{
					this.SendPropertyChanging();
					this._Statut = value;
					this.SendPropertyChanged("Statut");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TypeNotice", DbType="Char(1) NOT NULL", CanBeNull=false)]
		public string TypeNotice
		{
			get
			{
				return this._TypeNotice;
			}
			set
			{
				if ((this._TypeNotice != value))
				{
					this.SendPropertyChanging();
					this._TypeNotice = value;
					this.SendPropertyChanged("TypeNotice");
				}
			}
		}
		
		/// <summary>
		/// This one-character code and IdTypeEntite are separate columns; no code here keeps them
		/// in agreement.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TypeEntite", DbType="Char(1) NOT NULL", CanBeNull=false)]
		public string TypeEntite
		{
			get
			{
				return this._TypeEntite;
			}
			set
			{
				if ((this._TypeEntite != value))
				{
					this.SendPropertyChanging();
					this._TypeEntite = value;
					this.SendPropertyChanged("TypeEntite");
				}
			}
		}
		
		/// <summary>
		/// TinyInt maps to byte, so the key range is 0 to 255, matching the Id of
		/// ObvoLio_TypeEntite.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeEntite", DbType="TinyInt NOT NULL")]
		public byte IdTypeEntite
		{
			get
			{
				return this._IdTypeEntite;
			}
			set
			{
				if ((this._IdTypeEntite != value))
				{
					// Same rule as IdFichier: once ObvoLio_TypeEntite holds a value, change the entity
					// type through that reference.
					if (this._ObvoLio_TypeEntite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTypeEntite = value;
					this.SendPropertyChanged("IdTypeEntite");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Suppression", DbType="Bit NOT NULL")]
		public bool Suppression
		{
			get
			{
				return this._Suppression;
			}
			set
			{
				if ((this._Suppression != value))
				{
					this.SendPropertyChanging();
					this._Suppression = value;
					this.SendPropertyChanged("Suppression");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Maj", DbType="Bit NOT NULL")]
		public bool Maj
		{
			get
			{
				return this._Maj;
			}
			set
			{
				if ((this._Maj != value))
				{
					this.SendPropertyChanging();
					this._Maj = value;
					this.SendPropertyChanged("Maj");
				}
			}
		}
		
		/// <summary>
		/// Plain Bit column with no link to other fields; it follows the same
		/// change-only-on-difference pattern.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_N039", DbType="Bit NOT NULL")]
		public bool N039
		{
			get
			{
				return this._N039;
			}
			set
			{
				if ((this._N039 != value))
				{
					this.SendPropertyChanging();
					this._N039 = value;
					this.SendPropertyChanged("N039");
				}
			}
		}
		
		/// <summary>
		/// Many-to-one link through IdEtat. Setting it moves this record out of the previous
		/// state's ObvoLio_Mouvement set, into the new one's, and copies the new state's Id into
		/// _IdEtat.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Mouvement_EtatMouvement", Storage="_ObvoLio_EtatMouvement", ThisKey="IdEtat", OtherKey="Id", IsForeignKey=true)]
		public ObvoLio_EtatMouvement ObvoLio_EtatMouvement
		{
			get
			{
				return this._ObvoLio_EtatMouvement.Entity;
			}
			set
			{
				ObvoLio_EtatMouvement previousValue = this._ObvoLio_EtatMouvement.Entity;
				// The second test lets a first assignment of null go through: on a fresh object
				// previousValue and value are both null, yet the ref is not yet assigned, so the
				// body runs, stores 0 in _IdEtat and marks the ref as assigned.
				if (((previousValue != value) 
							|| (this._ObvoLio_EtatMouvement.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The ref is cleared before Remove so that any call back into this setter
						// from the other side sees the link already gone.
						this._ObvoLio_EtatMouvement.Entity = null;
						previousValue.ObvoLio_Mouvement.Remove(this);
					}
					// Storing the new entity before Add matters: if Add calls back into this
					// setter, previousValue already equals value and the ref counts as assigned,
					// so the condition fails and the calls stop.
					this._ObvoLio_EtatMouvement.Entity = value;
					if ((value != null))
					{
						value.ObvoLio_Mouvement.Add(this);
						// The key is written to the field directly, bypassing the IdEtat setter,
						// which would throw now that the ref holds a value.
						this._IdEtat = value.Id;
					}
					else
					{
						// Clearing the link stores 0 in the key, not null, since the column is
						// TinyInt NOT NULL.
						this._IdEtat = default(byte);
					}
					this.SendPropertyChanged("ObvoLio_EtatMouvement");
				}
			}
		}
		
		/// <summary>
		/// Same two-sided pattern as ObvoLio_EtatMouvement, with the int key IdFichier.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Mouvement_Fichier", Storage="_ObvoLio_Fichier", ThisKey="IdFichier", OtherKey="Id", IsForeignKey=true)]
		public ObvoLio_Fichier ObvoLio_Fichier
		{
			get
			{
				return this._ObvoLio_Fichier.Entity;
			}
			set
			{
				ObvoLio_Fichier previousValue = this._ObvoLio_Fichier.Entity;
				if (((previousValue != value) 
							|| (this._ObvoLio_Fichier.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ObvoLio_Fichier.Entity = null;
						previousValue.ObvoLio_Mouvement.Remove(this);
					}
					this._ObvoLio_Fichier.Entity = value;
					if ((value != null))
					{
						value.ObvoLio_Mouvement.Add(this);
						this._IdFichier = value.Id;
					}
					else
					{
						// After ObvoLio_Fichier = null the key is 0 and the ref counts as
						// assigned, so a direct IdFichier assignment of a different value now
						// throws.
						this._IdFichier = default(int);
					}
					this.SendPropertyChanged("ObvoLio_Fichier");
				}
			}
		}
		
		/// <summary>
		/// Same pattern again, keyed by the byte IdTypeEntite; it does not touch the TypeEntite
		/// string.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Mouvement_TypeEntite", Storage="_ObvoLio_TypeEntite", ThisKey="IdTypeEntite", OtherKey="Id", IsForeignKey=true)]
		public ObvoLio_TypeEntite ObvoLio_TypeEntite
		{
			get
			{
				return this._ObvoLio_TypeEntite.Entity;
			}
			set
			{
				ObvoLio_TypeEntite previousValue = this._ObvoLio_TypeEntite.Entity;
				if (((previousValue != value) 
							|| (this._ObvoLio_TypeEntite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ObvoLio_TypeEntite.Entity = null;
						previousValue.ObvoLio_Mouvement.Remove(this);
					}
					this._ObvoLio_TypeEntite.Entity = value;
					if ((value != null))
					{
						value.ObvoLio_Mouvement.Add(this);
						this._IdTypeEntite = value.Id;
					}
					else
					{
						this._IdTypeEntite = default(byte);
					}
					this.SendPropertyChanged("ObvoLio_TypeEntite");
				}
			}
		}
		
		/// <summary>
		/// One-to-one side without the foreign key. The Id is not copied into the payload row here;
		/// the IdMouvement assignment happens in ObvoLio_MouvementUnimarc.ObvoLio_Mouvement, which line 443
		/// triggers.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_MouvementUnimarc_Mouvement", Storage="_ObvoLio_MouvementUnimarc", ThisKey="Id", OtherKey="IdMouvement", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public ObvoLio_MouvementUnimarc ObvoLio_MouvementUnimarc
		{
			get
			{
				return this._ObvoLio_MouvementUnimarc.Entity;
			}
			set
			{
				ObvoLio_MouvementUnimarc previousValue = this._ObvoLio_MouvementUnimarc.Entity;
				if (((previousValue != value) 
							|| (this._ObvoLio_MouvementUnimarc.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ObvoLio_MouvementUnimarc.Entity = null;
						// Clearing the old payload's back-reference runs its ObvoLio_Mouvement
						// setter with null, which sets its IdMouvement to 0; that setter then
						// finds this side's ref already cleared and stops.
						previousValue.ObvoLio_Mouvement = null;
					}
					this._ObvoLio_MouvementUnimarc.Entity = value;
					if ((value != null))
					{
						// Re-entry ends here too: the payload's setter calls this property back
						// with itself, finds the ref already holding it, does nothing, and then
						// copies this Id into its IdMouvement.
						value.ObvoLio_Mouvement = this;
					}
					this.SendPropertyChanged("ObvoLio_MouvementUnimarc");
				}
			}
		}
		
		/// <summary>
		/// One-to-many link: notices whose IdDernierMouvement equals this Id. Its delete rule is
		/// declared as NO ACTION, so no rule declared here removes linked notices along with this
		/// record.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_NoticeAutorite_Mouvement", Storage="_ObvoLio_NoticeAutorite", ThisKey="Id", OtherKey="IdDernierMouvement", DeleteRule="NO ACTION")]
		public EntitySet<ObvoLio_NoticeAutorite> ObvoLio_NoticeAutorite
		{
			get
			{
				return this._ObvoLio_NoticeAutorite;
			}
			set
			{
				// Assign replaces the contents of the existing set instead of swapping the
				// instance, so the callbacks wired in the constructor stay in place.
				this._ObvoLio_NoticeAutorite.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_NoticeBiblio_Mouvement", Storage="_ObvoLio_NoticeBiblio", ThisKey="Id", OtherKey="IdDernierMouvement", DeleteRule="NO ACTION")]
		public EntitySet<ObvoLio_NoticeBiblio> ObvoLio_NoticeBiblio
		{
			get
			{
				return this._ObvoLio_NoticeBiblio;
			}
			set
			{
				this._ObvoLio_NoticeBiblio.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_NoticePubliEnSerie_Mouvement", Storage="_ObvoLio_NoticePubliEnSerie", ThisKey="Id", OtherKey="IdDernierMouvement", DeleteRule="NO ACTION")]
		public EntitySet<ObvoLio_NoticePubliEnSerie> ObvoLio_NoticePubliEnSerie
		{
			get
			{
				return this._ObvoLio_NoticePubliEnSerie;
			}
			set
			{
				this._ObvoLio_NoticePubliEnSerie.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual and checked for null: with no subscriber, for example an entity not attached to
		/// a DataContext, nothing is raised.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike PropertyChanging, each call builds new arguments that carry the property name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Runs when a notice is added to the set. The parent raises PropertyChanging first, then
		/// the notice's reference setter copies this Id into its IdDernierMouvement and moves it
		/// out of any previous record's set.
		/// </summary>
		private void attach_ObvoLio_NoticeAutorite(ObvoLio_NoticeAutorite entity)
		{
			this.SendPropertyChanging();
			entity.ObvoLio_Mouvement = this;
		}
		
		/// <summary>
		/// Runs on removal. Setting the back-reference to null leaves the notice's
		/// IdDernierMouvement at 0.
		/// </summary>
		private void detach_ObvoLio_NoticeAutorite(ObvoLio_NoticeAutorite entity)
		{
			this.SendPropertyChanging();
			entity.ObvoLio_Mouvement = null;
		}
		
		private void attach_ObvoLio_NoticeBiblio(ObvoLio_NoticeBiblio entity)
		{
			this.SendPropertyChanging();
			entity.ObvoLio_Mouvement = this;
		}
		
		private void detach_ObvoLio_NoticeBiblio(ObvoLio_NoticeBiblio entity)
		{
			this.SendPropertyChanging();
			entity.ObvoLio_Mouvement = null;
		}
		
		private void attach_ObvoLio_NoticePubliEnSerie(ObvoLio_NoticePubliEnSerie entity)
		{
			this.SendPropertyChanging();
			entity.ObvoLio_Mouvement = this;
		}
		
		private void detach_ObvoLio_NoticePubliEnSerie(ObvoLio_NoticePubliEnSerie entity)
		{
			this.SendPropertyChanging();
			entity.ObvoLio_Mouvement = null;
		}
	}
	
	/// <summary>
	/// Row of ObvoLio.MouvementUnimarc. IdMouvement is both its primary key and the foreign key to
	/// ObvoLio_Mouvement.Id, which keeps it to at most one row per change record.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="ObvoLio.MouvementUnimarc")]
	public class ObvoLio_MouvementUnimarc : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdMouvement;
		
		private System.Data.Linq.Binary _Unimarc;
		
		/// <summary>
		/// The only reference in this class, and the one that guards IdMouvement once loaded or
		/// assigned.
		/// </summary>
		private EntityRef<ObvoLio_Mouvement> _ObvoLio_Mouvement;
		
	
		public ObvoLio_MouvementUnimarc()
		{
			this._ObvoLio_Mouvement = default(EntityRef<ObvoLio_Mouvement>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdMouvement", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdMouvement
		{
			get
			{
				return this._IdMouvement;
			}
			set
			{
				if ((this._IdMouvement != value))
				{
					// The key doubles as the link to the change record. Once that reference is
					// set, the key can only change through ObvoLio_Mouvement.
					if (this._ObvoLio_Mouvement.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdMouvement = value;
					this.SendPropertyChanged("IdMouvement");
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never leaves this VarBinary(MAX) column out of the optimistic concurrency
		/// check, so an update does not compare its whole content against the stored value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Unimarc", DbType="VarBinary(MAX) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary Unimarc
		{
			get
			{
				return this._Unimarc;
			}
			set
			{
				if ((this._Unimarc != value))
				{
					this.SendPropertyChanging();
					this._Unimarc = value;
					this.SendPropertyChanged("Unimarc");
				}
			}
		}
		
		/// <summary>
		/// Owning side of the one-to-one link; unlike the reverse side it copies the key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_MouvementUnimarc_Mouvement", Storage="_ObvoLio_Mouvement", ThisKey="IdMouvement", OtherKey="Id", IsForeignKey=true)]
		public ObvoLio_Mouvement ObvoLio_Mouvement
		{
			get
			{
				return this._ObvoLio_Mouvement.Entity;
			}
			set
			{
				ObvoLio_Mouvement previousValue = this._ObvoLio_Mouvement.Entity;
				if (((previousValue != value) 
							|| (this._ObvoLio_Mouvement.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ObvoLio_Mouvement.Entity = null;
						// Tells the old change record to drop this row; its setter clears its own
						// ref and calls back here with null, which finds this ref already empty
						// and stops.
						previousValue.ObvoLio_MouvementUnimarc = null;
					}
					this._ObvoLio_Mouvement.Entity = value;
					if ((value != null))
					{
						// The record's setter calls back here with this, sees the ref already
						// holding value, and returns at once.
						value.ObvoLio_MouvementUnimarc = this;
						// Written only after the link exists on both sides. Example: linking to a
						// record with Id 42 gives IdMouvement 42, and unlinking gives 0.
						this._IdMouvement = value.Id;
					}
					else
					{
						this._IdMouvement = default(int);
					}
					this.SendPropertyChanged("ObvoLio_Mouvement");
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
	/// Row of ObvoLio.NoticeAutorite, keyed by the fixed eight-character IdNotice and pointing
	/// through IdDernierMouvement at a change record.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="ObvoLio.NoticeAutorite")]
	public class ObvoLio_NoticeAutorite : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _IdNotice;
		
		private int _IdDernierMouvement;
		
		private bool _Supprime;
		
		private EntityRef<ObvoLio_Mouvement> _ObvoLio_Mouvement;
		
	
		public ObvoLio_NoticeAutorite()
		{
			this._ObvoLio_Mouvement = default(EntityRef<ObvoLio_Mouvement>);
		}
		
		/// <summary>
		/// Primary key with no foreign-key guard; nothing in these classes refers to it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdNotice", DbType="Char(8) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string IdNotice
		{
			get
			{
				return this._IdNotice;
			}
			set
			{
				if ((this._IdNotice != value))
				{
					this.SendPropertyChanging();
					this._IdNotice = value;
					this.SendPropertyChanged("IdNotice");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdDernierMouvement", DbType="Int NOT NULL")]
		public int IdDernierMouvement
		{
			get
			{
				return this._IdDernierMouvement;
			}
			set
			{
				if ((this._IdDernierMouvement != value))
				{
					// Once ObvoLio_Mouvement holds a value, the last change must be updated through
					// that reference, or this setter throws.
					if (this._ObvoLio_Mouvement.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdDernierMouvement = value;
					this.SendPropertyChanged("IdDernierMouvement");
				}
			}
		}
		
		/// <summary>
		/// Plain flag column, set independently of the linked change record.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Supprime", DbType="Bit NOT NULL")]
		public bool Supprime
		{
			get
			{
				return this._Supprime;
			}
			set
			{
				if ((this._Supprime != value))
				{
					this.SendPropertyChanging();
					this._Supprime = value;
					this.SendPropertyChanged("Supprime");
				}
			}
		}
		
		/// <summary>
		/// Child side of ObvoLio_Mouvement.ObvoLio_NoticeAutorite. It moves this notice between the
		/// records' sets and copies the record's Id into IdDernierMouvement.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_NoticeAutorite_Mouvement", Storage="_ObvoLio_Mouvement", ThisKey="IdDernierMouvement", OtherKey="Id", IsForeignKey=true)]
		public ObvoLio_Mouvement ObvoLio_Mouvement
		{
			get
			{
				return this._ObvoLio_Mouvement.Entity;
			}
			set
			{
				ObvoLio_Mouvement previousValue = this._ObvoLio_Mouvement.Entity;
				if (((previousValue != value) 
							|| (this._ObvoLio_Mouvement.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ObvoLio_Mouvement.Entity = null;
						// Remove on the old record's set runs its detach callback, which calls
						// this setter with null; the ref is already cleared, so that call finds
						// nothing to undo.
						previousValue.ObvoLio_NoticeAutorite.Remove(this);
					}
					this._ObvoLio_Mouvement.Entity = value;
					if ((value != null))
					{
						// Add runs the new record's attach callback, which assigns this same
						// record here again; the ref already holds it, so the call does nothing.
						value.ObvoLio_NoticeAutorite.Add(this);
						this._IdDernierMouvement = value.Id;
					}
					else
					{
						this._IdDernierMouvement = default(int);
					}
					this.SendPropertyChanged("ObvoLio_Mouvement");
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
	/// Row of ObvoLio.NoticeBiblio. It is a child of a change record, like ObvoLio_NoticeAutorite,
	/// and also the parent of responsibility rows linked by IdNotice.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="ObvoLio.NoticeBiblio")]
	public class ObvoLio_NoticeBiblio : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _IdNotice;
		
		private int _IdDernierMouvement;
		
		private string _EAN;
		
		private bool _Supprime;
		
		private EntityRef<ObvoLio_Mouvement> _ObvoLio_Mouvement;
		
		private EntitySet<ObvoLio_NoticeBiblioResponsabilite> _ObvoLio_NoticeBiblioResponsabilite;
		
	
		public ObvoLio_NoticeBiblio()
		{
			this._ObvoLio_Mouvement = default(EntityRef<ObvoLio_Mouvement>);
			// The attach and detach callbacks keep each responsibility row's ObvoLio_NoticeBiblio
			// reference in step with this set.
			this._ObvoLio_NoticeBiblioResponsabilite = new EntitySet<ObvoLio_NoticeBiblioResponsabilite>(new Action<ObvoLio_NoticeBiblioResponsabilite>(this.attach_ObvoLio_NoticeBiblioResponsabilite), new Action<ObvoLio_NoticeBiblioResponsabilite>(this.detach_ObvoLio_NoticeBiblioResponsabilite));
		}
		
		/// <summary>
		/// IdNotice is also the key that responsibility rows match, through
		/// ObvoLio_NoticeBiblioResponsabilite.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdNotice", DbType="Char(8) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string IdNotice
		{
			get
			{
				return this._IdNotice;
			}
			set
			{
				if ((this._IdNotice != value))
				{
					this.SendPropertyChanging();
					this._IdNotice = value;
					this.SendPropertyChanged("IdNotice");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdDernierMouvement", DbType="Int NOT NULL")]
		public int IdDernierMouvement
		{
			get
			{
				return this._IdDernierMouvement;
			}
			set
			{
				if ((this._IdDernierMouvement != value))
				{
					// Same rule as in ObvoLio_NoticeAutorite: once ObvoLio_Mouvement holds a value, change
					// the last change record through that reference.
					if (this._ObvoLio_Mouvement.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdDernierMouvement = value;
					this.SendPropertyChanged("IdDernierMouvement");
				}
			}
		}
		
		/// <summary>
		/// Char(13) NOT NULL; the setter checks neither length nor content, and SQL Server pads
		/// shorter values to thirteen characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EAN", DbType="Char(13) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Supprime", DbType="Bit NOT NULL")]
		public bool Supprime
		{
			get
			{
				return this._Supprime;
			}
			set
			{
				if ((this._Supprime != value))
				{
					this.SendPropertyChanging();
					this._Supprime = value;
					this.SendPropertyChanged("Supprime");
				}
			}
		}
		
		/// <summary>
		/// Same two-sided pattern as ObvoLio_NoticeAutorite.ObvoLio_Mouvement, using this record's
		/// ObvoLio_NoticeBiblio set.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_NoticeBiblio_Mouvement", Storage="_ObvoLio_Mouvement", ThisKey="IdDernierMouvement", OtherKey="Id", IsForeignKey=true)]
		public ObvoLio_Mouvement ObvoLio_Mouvement
		{
			get
			{
				return this._ObvoLio_Mouvement.Entity;
			}
			set
			{
				ObvoLio_Mouvement previousValue = this._ObvoLio_Mouvement.Entity;
				if (((previousValue != value) 
							|| (this._ObvoLio_Mouvement.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ObvoLio_Mouvement.Entity = null;
						// Removing from the old set runs its detach callback, which calls back
						// here with null after the ref has already been cleared.
						previousValue.ObvoLio_NoticeBiblio.Remove(this);
					}
					this._ObvoLio_Mouvement.Entity = value;
					if ((value != null))
					{
						value.ObvoLio_NoticeBiblio.Add(this);
						// Written straight to the field, because the IdDernierMouvement setter
						// would throw now that the ref holds a value.
						this._IdDernierMouvement = value.Id;
					}
					else
					{
						this._IdDernierMouvement = default(int);
					}
					this.SendPropertyChanged("ObvoLio_Mouvement");
				}
			}
		}
		
		/// <summary>
		/// Both sides join on IdNotice, a Char(8) string, rather than on a numeric Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_NoticeBiblioResponsabilite_NoticeBiblio", Storage="_ObvoLio_NoticeBiblioResponsabilite", ThisKey="IdNotice", OtherKey="IdNotice", DeleteRule="NO ACTION")]
		public EntitySet<ObvoLio_NoticeBiblioResponsabilite> ObvoLio_NoticeBiblioResponsabilite
		{
			get
			{
				return this._ObvoLio_NoticeBiblioResponsabilite;
			}
			set
			{
				// Replaces the contents of the existing set, so the constructor's attach and
				// detach callbacks keep working.
				this._ObvoLio_NoticeBiblioResponsabilite.Assign(value);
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
		/// PropertyChanging on this notice comes first, then the link is handed to the
		/// responsibility row's ObvoLio_NoticeBiblio property.
		/// </summary>
		private void attach_ObvoLio_NoticeBiblioResponsabilite(ObvoLio_NoticeBiblioResponsabilite entity)
		{
			this.SendPropertyChanging();
			entity.ObvoLio_NoticeBiblio = this;
		}
		
		private void detach_ObvoLio_NoticeBiblioResponsabilite(ObvoLio_NoticeBiblioResponsabilite entity)
		{
			this.SendPropertyChanging();
			// The responsibility row's reference is cleared when it leaves this set, so the row no
			// longer points at this notice.
			entity.ObvoLio_NoticeBiblio = null;
		}
	}
}
#pragma warning restore 1591
