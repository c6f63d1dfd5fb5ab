/*
 * Maps two database lookup tables onto LINQ to SQL entities. Each row holds a tinyint Id key, two
 * short strings (Code and Libelle), and collections of the index rows that point back at it
 * through a foreign key. Every scalar setter follows one sequence: skip if the value is unchanged,
 * run the partial Changing hook, raise PropertyChanging, store the value, raise PropertyChanged,
 * then run the partial Changed hook. Each child collection is an EntitySet built in the
 * constructor with an attach and a detach callback. These callbacks keep the child's
 * back-reference in step with the set, so both sides of the link agree. The second class repeats
 * the pattern with a single collection.
 */
#pragma warning disable 1591



namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Lucene.TypeChangement")]
	public partial class Lucene_TypeChangement : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		/// <summary>
		/// One static instance with an empty property name is reused for every PropertyChanging
		/// notification on every instance of this class, so raising the event allocates nothing.
		/// Listeners therefore cannot tell from these args which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Backing store for the primary key. As a byte it holds 0 to 255, the same range as the
		/// TinyInt column it maps to.
		/// </summary>
		private byte _Id;
		
		/// <summary>
		/// Backing fields for Code and Libelle stay null on a new instance until assigned or
		/// loaded, even though their columns are declared NOT NULL.
		/// </summary>
		private string _Code;
		
		private string _Libelle;
		
		/// <summary>
		/// Each EntitySet field holds the child rows of one index table whose IdTypeChangement
		/// equals this Id. The fields are created once in the constructor and never replaced,
		/// because the property setters call Assign on the existing set instead of swapping the
		/// reference.
		/// </summary>
		private EntitySet<Lucene_IndexActeurJuridique> _Lucene_IndexActeurJuridique;
		
		private EntitySet<Lucene_IndexBlob> _Lucene_IndexBlob;
		
		private EntitySet<Lucene_IndexContact> _Lucene_IndexContact;
		
		private EntitySet<Lucene_IndexControleAction> _Lucene_IndexControleAction;
		
		private EntitySet<Lucene_IndexDepartementCommercial> _Lucene_IndexDepartementCommercial;
		
		private EntitySet<Lucene_IndexDepartementEditorial> _Lucene_IndexDepartementEditorial;
		
		private EntitySet<Lucene_IndexEnregistrement> _Lucene_IndexEnregistrement;
		
		private EntitySet<Lucene_IndexExposition> _Lucene_IndexExposition;
		
		private EntitySet<Lucene_IndexMarque> _Lucene_IndexMarque;
		
		private EntitySet<Lucene_IndexMatiere> _Lucene_IndexMatiere;
		
		private EntitySet<Lucene_IndexOeuvre> _Lucene_IndexOeuvre;
		
		private EntitySet<Lucene_IndexSerie> _Lucene_IndexSerie;
		
		private EntitySet<Lucene_IndexTitreForme> _Lucene_IndexTitreForme;


		
		#region Extensibility Method Definitions
		/// <summary>
		/// If no other part of this partial class implements a hook, C# removes the calls to it
		/// together with the evaluation of their arguments, so the setters pay nothing for unused
		/// hooks.
		/// </summary>
		partial void OnCreated();
		/// <summary>
		/// Changing hooks receive the incoming value while the field still holds the old one. An
		/// implementation can compare the two, or throw to reject the change before any event is
		/// raised.
		/// </summary>
		partial void OnIdChanging(byte value);
		partial void OnIdChanged();
		partial void OnCodeChanging(string value);
		partial void OnCodeChanged();
		partial void OnLibelleChanging(string value);
		partial void OnLibelleChanged();
		#endregion
		
		/// <summary>
		/// Creates all thirteen child collections before calling OnCreated, so a partial OnCreated
		/// implementation can already use them. Moving OnCreated earlier would hand it null sets.
		/// </summary>
		public Lucene_TypeChangement()
		{
			// The EntitySet runs the attach callback when an entity is added and the detach
			// callback when one is removed. Passing this instance's methods binds each set to this
			// parent.
			this._Lucene_IndexActeurJuridique = new EntitySet<Lucene_IndexActeurJuridique>(new Action<Lucene_IndexActeurJuridique>(this.attach_Lucene_IndexActeurJuridique), new Action<Lucene_IndexActeurJuridique>(this.detach_Lucene_IndexActeurJuridique));
			this._Lucene_IndexBlob = new EntitySet<Lucene_IndexBlob>(new Action<Lucene_IndexBlob>(this.attach_Lucene_IndexBlob), new Action<Lucene_IndexBlob>(this.detach_Lucene_IndexBlob));
			this._Lucene_IndexContact = new EntitySet<Lucene_IndexContact>(new Action<Lucene_IndexContact>(this.attach_Lucene_IndexContact), new Action<Lucene_IndexContact>(this.detach_Lucene_IndexContact));
			this._Lucene_IndexControleAction = new EntitySet<Lucene_IndexControleAction>(new Action<Lucene_IndexControleAction>(this.attach_Lucene_IndexControleAction), new Action<Lucene_IndexControleAction>(this.detach_Lucene_IndexControleAction));
			this._Lucene_IndexDepartementCommercial = new EntitySet<Lucene_IndexDepartementCommercial>(new Action<Lucene_IndexDepartementCommercial>(this.attach_Lucene_IndexDepartementCommercial), new Action<Lucene_IndexDepartementCommercial>(this.detach_Lucene_IndexDepartementCommercial));
			this._Lucene_IndexDepartementEditorial = new EntitySet<Lucene_IndexDepartementEditorial>(new Action<Lucene_IndexDepartementEditorial>(this.attach_Lucene_IndexDepartementEditorial), new Action<Lucene_IndexDepartementEditorial>(this.detach_Lucene_IndexDepartementEditorial));
			this._Lucene_IndexEnregistrement = new EntitySet<Lucene_IndexEnregistrement>(new Action<Lucene_IndexEnregistrement>(this.attach_Lucene_IndexEnregistrement), new Action<Lucene_IndexEnregistrement>(this.detach_Lucene_IndexEnregistrement));
			this._Lucene_IndexExposition = new EntitySet<Lucene_IndexExposition>(new Action<Lucene_IndexExposition>(this.attach_Lucene_IndexExposition), new Action<Lucene_IndexExposition>(this.detach_Lucene_IndexExposition));
			this._Lucene_IndexMarque = new EntitySet<Lucene_IndexMarque>(new Action<Lucene_IndexMarque>(this.attach_Lucene_IndexMarque), new Action<Lucene_IndexMarque>(this.detach_Lucene_IndexMarque));
			this._Lucene_IndexMatiere = new EntitySet<Lucene_IndexMatiere>(new Action<Lucene_IndexMatiere>(this.attach_Lucene_IndexMatiere), new Action<Lucene_IndexMatiere>(this.detach_Lucene_IndexMatiere));
			this._Lucene_IndexOeuvre = new EntitySet<Lucene_IndexOeuvre>(new Action<Lucene_IndexOeuvre>(this.attach_Lucene_IndexOeuvre), new Action<Lucene_IndexOeuvre>(this.detach_Lucene_IndexOeuvre));
			this._Lucene_IndexSerie = new EntitySet<Lucene_IndexSerie>(new Action<Lucene_IndexSerie>(this.attach_Lucene_IndexSerie), new Action<Lucene_IndexSerie>(this.detach_Lucene_IndexSerie));
			this._Lucene_IndexTitreForme = new EntitySet<Lucene_IndexTitreForme>(new Action<Lucene_IndexTitreForme>(this.attach_Lucene_IndexTitreForme), new Action<Lucene_IndexTitreForme>(this.detach_Lucene_IndexTitreForme));
			OnCreated();
		}
		
		/// <summary>
		/// Maps Id onto the primary key column, which is the value matched by ThisKey in every
		/// association below.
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
				// Only a different value goes through the notification sequence. Writing 7 over 7
				// returns at once. Writing 8 over 7 runs OnIdChanging(8) while _Id is still 7,
				// then PropertyChanging, the store, PropertyChanged("Id"), and finally OnIdChanged
				// with _Id now 8.
				if ((this._Id != value))
				{
					this.OnIdChanging(value);
					// PropertyChanging must fire before the field is written. The LINQ to SQL
					// change tracker listens for it to capture the entity's original values, so
					// writing first would lose the old value.
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		/// <summary>
		/// The mapping declares Code non-null and at most 32 characters, but this setter checks
		/// neither, so it accepts a null or a longer string.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(32) NOT NULL", CanBeNull=false)]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				// String != compares contents, not references. Assigning a separately built string
				// with the same text as the current one raises no events, and null over null also
				// counts as unchanged.
				if ((this._Code != value))
				{
					this.OnCodeChanging(value);
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
					this.OnCodeChanged();
				}
			}
		}
		
		/// <summary>
		/// Libelle shares Code's mapping and setter rules: 32 characters and non-null in the
		/// mapping, with no check in the setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Libelle", DbType="NVarChar(32) NOT NULL", CanBeNull=false)]
		public string Libelle
		{
			get
			{
				return this._Libelle;
			}
			set
			{
				if ((this._Libelle != value))
				{
					this.OnLibelleChanging(value);
					this.SendPropertyChanging();
					this._Libelle = value;
					this.SendPropertyChanged("Libelle");
					this.OnLibelleChanged();
				}
			}
		}
		
		/// <summary>
		/// Links this row's Id to the IdTypeChangement column of the child table. The NO ACTION
		/// delete rule means no cascading delete is declared for this link.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexActeurJuridique_TypeChangement", Storage="_Lucene_IndexActeurJuridique", ThisKey="Id", OtherKey="IdTypeChangement", DeleteRule="NO ACTION")]
		public EntitySet<Lucene_IndexActeurJuridique> Lucene_IndexActeurJuridique
		{
			get
			{
				return this._Lucene_IndexActeurJuridique;
			}
			set
			{
				// Assign replaces the set's contents with the given entities instead of replacing
				// the field. The same set object, with the callbacks wired in the constructor,
				// therefore stays in place.
				this._Lucene_IndexActeurJuridique.Assign(value);
			}
		}
		
		/// <summary>
		/// Every association in this class uses the same key pair, Id to IdTypeChangement. For
		/// example, a child row whose IdTypeChangement is 5 belongs in the set of the type whose Id
		/// is 5.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexBlob_TypeChangement", Storage="_Lucene_IndexBlob", ThisKey="Id", OtherKey="IdTypeChangement", DeleteRule="NO ACTION")]
		public EntitySet<Lucene_IndexBlob> Lucene_IndexBlob
		{
			get
			{
				return this._Lucene_IndexBlob;
			}
			set
			{
				this._Lucene_IndexBlob.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexContact_TypeChangement", Storage="_Lucene_IndexContact", ThisKey="Id", OtherKey="IdTypeChangement", DeleteRule="NO ACTION")]
		public EntitySet<Lucene_IndexContact> Lucene_IndexContact
		{
			get
			{
				return this._Lucene_IndexContact;
			}
			set
			{
				this._Lucene_IndexContact.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexControleAction_TypeChangement", Storage="_Lucene_IndexControleAction", ThisKey="Id", OtherKey="IdTypeChangement", DeleteRule="NO ACTION")]
		public EntitySet<Lucene_IndexControleAction> Lucene_IndexControleAction
		{
			get
			{
				return this._Lucene_IndexControleAction;
			}
			set
			{
				this._Lucene_IndexControleAction.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexDepartementCommercial_TypeChangement", Storage="_Lucene_IndexDepartementCommercial", ThisKey="Id", OtherKey="IdTypeChangement", DeleteRule="NO ACTION")]
		public EntitySet<Lucene_IndexDepartementCommercial> Lucene_IndexDepartementCommercial
		{
			get
			{
				return this._Lucene_IndexDepartementCommercial;
			}
			set
			{
				this._Lucene_IndexDepartementCommercial.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexDepartementEditorial_TypeChangement", Storage="_Lucene_IndexDepartementEditorial", ThisKey="Id", OtherKey="IdTypeChangement", DeleteRule="NO ACTION")]
		public EntitySet<Lucene_IndexDepartementEditorial> Lucene_IndexDepartementEditorial
		{
			get
			{
				return this._Lucene_IndexDepartementEditorial;
			}
			set
			{
				this._Lucene_IndexDepartementEditorial.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexEnregistrement_TypeChangement", Storage="_Lucene_IndexEnregistrement", ThisKey="Id", OtherKey="IdTypeChangement", DeleteRule="NO ACTION")]
		public EntitySet<Lucene_IndexEnregistrement> Lucene_IndexEnregistrement
		{
			get
			{
				return this._Lucene_IndexEnregistrement;
			}
			set
			{
				this._Lucene_IndexEnregistrement.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexExposition_TypeChangement", Storage="_Lucene_IndexExposition", ThisKey="Id", OtherKey="IdTypeChangement", DeleteRule="NO ACTION")]
		public EntitySet<Lucene_IndexExposition> Lucene_IndexExposition
		{
			get
			{
				return this._Lucene_IndexExposition;
			}
			set
			{
				this._Lucene_IndexExposition.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexMarque_TypeChangement", Storage="_Lucene_IndexMarque", ThisKey="Id", OtherKey="IdTypeChangement", DeleteRule="NO ACTION")]
		public EntitySet<Lucene_IndexMarque> Lucene_IndexMarque
		{
			get
			{
				return this._Lucene_IndexMarque;
			}
			set
			{
				this._Lucene_IndexMarque.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexMatiere_TypeChangement", Storage="_Lucene_IndexMatiere", ThisKey="Id", OtherKey="IdTypeChangement", DeleteRule="NO ACTION")]
		public EntitySet<Lucene_IndexMatiere> Lucene_IndexMatiere
		{
			get
			{
				return this._Lucene_IndexMatiere;
			}
			set
			{
				this._Lucene_IndexMatiere.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexOeuvre_TypeChangement", Storage="_Lucene_IndexOeuvre", ThisKey="Id", OtherKey="IdTypeChangement", DeleteRule="NO ACTION")]
		public EntitySet<Lucene_IndexOeuvre> Lucene_IndexOeuvre
		{
			get
			{
				return this._Lucene_IndexOeuvre;
			}
			set
			{
				this._Lucene_IndexOeuvre.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexSerie_TypeChangement", Storage="_Lucene_IndexSerie", ThisKey="Id", OtherKey="IdTypeChangement", DeleteRule="NO ACTION")]
		public EntitySet<Lucene_IndexSerie> Lucene_IndexSerie
		{
			get
			{
				return this._Lucene_IndexSerie;
			}
			set
			{
				this._Lucene_IndexSerie.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexTitreForme_TypeChangement", Storage="_Lucene_IndexTitreForme", ThisKey="Id", OtherKey="IdTypeChangement", DeleteRule="NO ACTION")]
		public EntitySet<Lucene_IndexTitreForme> Lucene_IndexTitreForme
		{
			get
			{
				return this._Lucene_IndexTitreForme;
			}
			set
			{
				this._Lucene_IndexTitreForme.Assign(value);
			}
		}

		/// <summary>
		/// Both events are raised only through the two Send helpers below, which the setters and
		/// the attach and detach callbacks call.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual, so a subclass can change how the notification is sent. It checks for
		/// subscribers first, so an instance with no listeners raises nothing.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike PropertyChanging, each call allocates fresh args carrying the property name, so
		/// listeners learn which property changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// The EntitySet invokes this when an index row is added to the collection. It raises
		/// PropertyChanging on this parent, then sets the row's back-reference to this instance so
		/// the row's side of the link matches the set.
		/// </summary>
		private void attach_Lucene_IndexActeurJuridique(Lucene_IndexActeurJuridique entity)
		{
			this.SendPropertyChanging();
			entity.Lucene_TypeChangement = this;
		}
		
		/// <summary>
		/// Invoked on removal from the set. It sets the row's back-reference to null and does not
		/// delete anything itself.
		/// </summary>
		private void detach_Lucene_IndexActeurJuridique(Lucene_IndexActeurJuridique entity)
		{
			this.SendPropertyChanging();
			entity.Lucene_TypeChangement = null;
		}
		
		/// <summary>
		/// The remaining attach and detach pairs repeat these two steps for their own index tables.
		/// Each pair must match the EntitySet it was bound to in the constructor, or rows would
		/// point back through the wrong reference.
		/// </summary>
		private void attach_Lucene_IndexBlob(Lucene_IndexBlob entity)
		{
			this.SendPropertyChanging();
			entity.Lucene_TypeChangement = this;
		}
		
		private void detach_Lucene_IndexBlob(Lucene_IndexBlob entity)
		{
			this.SendPropertyChanging();
			entity.Lucene_TypeChangement = null;
		}
		
		private void attach_Lucene_IndexContact(Lucene_IndexContact entity)
		{
			this.SendPropertyChanging();
			entity.Lucene_TypeChangement = this;
		}
		
		private void detach_Lucene_IndexContact(Lucene_IndexContact entity)
		{
			this.SendPropertyChanging();
			entity.Lucene_TypeChangement = null;
		}
		
		private void attach_Lucene_IndexControleAction(Lucene_IndexControleAction entity)
		{
			this.SendPropertyChanging();
			entity.Lucene_TypeChangement = this;
		}
		
		private void detach_Lucene_IndexControleAction(Lucene_IndexControleAction entity)
		{
			this.SendPropertyChanging();
			entity.Lucene_TypeChangement = null;
		}
		
		private void attach_Lucene_IndexDepartementCommercial(Lucene_IndexDepartementCommercial entity)
		{
			this.SendPropertyChanging();
			entity.Lucene_TypeChangement = this;
		}
		
		private void detach_Lucene_IndexDepartementCommercial(Lucene_IndexDepartementCommercial entity)
		{
			this.SendPropertyChanging();
			entity.Lucene_TypeChangement = null;
		}
		
		private void attach_Lucene_IndexDepartementEditorial(Lucene_IndexDepartementEditorial entity)
		{
			this.SendPropertyChanging();
			entity.Lucene_TypeChangement = this;
		}
		
		private void detach_Lucene_IndexDepartementEditorial(Lucene_IndexDepartementEditorial entity)
		{
			this.SendPropertyChanging();
			entity.Lucene_TypeChangement = null;
		}
		
		private void attach_Lucene_IndexEnregistrement(Lucene_IndexEnregistrement entity)
		{
			this.SendPropertyChanging();
			entity.Lucene_TypeChangement = this;
		}
		
		private void detach_Lucene_IndexEnregistrement(Lucene_IndexEnregistrement entity)
		{
			this.SendPropertyChanging();
			entity.Lucene_TypeChangement = null;
		}
		
		private void attach_Lucene_IndexExposition(Lucene_IndexExposition entity)
		{
			this.SendPropertyChanging();
			entity.Lucene_TypeChangement = this;
		}
		
		private void detach_Lucene_IndexExposition(Lucene_IndexExposition entity)
		{
			this.SendPropertyChanging();
			entity.Lucene_TypeChangement = null;
		}
		
		private void attach_Lucene_IndexMarque(Lucene_IndexMarque entity)
		{
			this.SendPropertyChanging();
			entity.Lucene_TypeChangement = this;
		}
		
		private void detach_Lucene_IndexMarque(Lucene_IndexMarque entity)
		{
			this.SendPropertyChanging();
			entity.Lucene_TypeChangement = null;
		}
		
		private void attach_Lucene_IndexMatiere(Lucene_IndexMatiere entity)
		{
			this.SendPropertyChanging();
			entity.Lucene_TypeChangement = this;
		}
		
		private void detach_Lucene_IndexMatiere(Lucene_IndexMatiere entity)
		{
			this.SendPropertyChanging();
			entity.Lucene_TypeChangement = null;
		}
		
		private void attach_Lucene_IndexOeuvre(Lucene_IndexOeuvre entity)
		{
			this.SendPropertyChanging();
			entity.Lucene_TypeChangement = this;
		}
		
		private void detach_Lucene_IndexOeuvre(Lucene_IndexOeuvre entity)
		{
			this.SendPropertyChanging();
			entity.Lucene_TypeChangement = null;
		}
		
		private void attach_Lucene_IndexSerie(Lucene_IndexSerie entity)
		{
			this.SendPropertyChanging();
			entity.Lucene_TypeChangement = this;
		}
		
		private void detach_Lucene_IndexSerie(Lucene_IndexSerie entity)
		{
			this.SendPropertyChanging();
			entity.Lucene_TypeChangement = null;
		}
		
		/// <summary>
		/// Adding a child collection to this class takes four matching pieces: a field, a
		/// constructor line that binds the callbacks, an association property, and a callback pair
		/// like this one.
		/// </summary>
		private void attach_Lucene_IndexTitreForme(Lucene_IndexTitreForme entity)
		{
			this.SendPropertyChanging();
			entity.Lucene_TypeChangement = this;
		}
		
		/// <summary>
		/// Like every detach above, this raises PropertyChanging on the parent before clearing the
		/// reference, so the parent is marked as changing even though none of its own columns
		/// change.
		/// </summary>
		private void detach_Lucene_IndexTitreForme(Lucene_IndexTitreForme entity)
		{
			this.SendPropertyChanging();
			entity.Lucene_TypeChangement = null;
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Lucene.TypeChangementAuteur")]
	public partial class Lucene_TypeChangementAuteur : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		/// <summary>
		/// A separate static args instance for this class, reused on every PropertyChanging
		/// notification it raises, as in the class above.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Same 0 to 255 key range as the tinyint column it maps to.
		/// </summary>
		private byte _Id;
		
		private string _Code;
		
		private string _Libelle;
		
		/// <summary>
		/// The only child collection here. It holds author index rows whose IdTypeChangementAuteur
		/// equals this Id.
		/// </summary>
		private EntitySet<Lucene_IndexAuteur> _Lucene_IndexAuteur;

		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnIdChanging(byte value);
		partial void OnIdChanged();
		partial void OnCodeChanging(string value);
		partial void OnCodeChanged();
		partial void OnLibelleChanging(string value);
		partial void OnLibelleChanged();
		#endregion
		
		/// <summary>
		/// Creates the collection before OnCreated, for the same reason as in the first class.
		/// </summary>
		public Lucene_TypeChangementAuteur()
		{
			this._Lucene_IndexAuteur = new EntitySet<Lucene_IndexAuteur>(new Action<Lucene_IndexAuteur>(this.attach_Lucene_IndexAuteur), new Action<Lucene_IndexAuteur>(this.detach_Lucene_IndexAuteur));
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="TinyInt NOT NULL", IsPrimaryKey=true)]
		public byte Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// Same change detection and order as the first class: an equal value does nothing,
				// and otherwise the hooks and events wrap the store.
				if ((this._Id != value))
				{
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		/// <summary>
		/// Declared NVarChar(32) NOT NULL in the mapping; the setter enforces neither limit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(32) NOT NULL", CanBeNull=false)]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				// Contents comparison again, so reassigning equal text raises no PropertyChanging
				// and does not mark the entity for the change tracker.
				if ((this._Code != value))
				{
					this.OnCodeChanging(value);
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
					this.OnCodeChanged();
				}
			}
		}
		
		/// <summary>
		/// Libelle follows exactly the same rules as Code in this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Libelle", DbType="NVarChar(32) NOT NULL", CanBeNull=false)]
		public string Libelle
		{
			get
			{
				return this._Libelle;
			}
			set
			{
				if ((this._Libelle != value))
				{
					this.OnLibelleChanging(value);
					this.SendPropertyChanging();
					this._Libelle = value;
					this.SendPropertyChanged("Libelle");
					this.OnLibelleChanged();
				}
			}
		}
		
		/// <summary>
		/// Uses IdTypeChangementAuteur rather than IdTypeChangement as the foreign key column, so
		/// these children link to this table and not to the one above.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexAuteur_TypeChangementAuteur", Storage="_Lucene_IndexAuteur", ThisKey="Id", OtherKey="IdTypeChangementAuteur", DeleteRule="NO ACTION")]
		public EntitySet<Lucene_IndexAuteur> Lucene_IndexAuteur
		{
			get
			{
				return this._Lucene_IndexAuteur;
			}
			set
			{
				// As in the first class, Assign reuses the existing set, so the callbacks bound in
				// the constructor stay attached.
				this._Lucene_IndexAuteur.Assign(value);
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Sends the shared empty-name args, so listeners here also cannot tell which property is
		/// about to change.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Allocates new args per call with the property name passed by the setter.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Called by the set when an author index row is added. It raises this parent's
		/// PropertyChanging, then points the row's Lucene_TypeChangementAuteur reference at this
		/// instance.
		/// </summary>
		private void attach_Lucene_IndexAuteur(Lucene_IndexAuteur entity)
		{
			this.SendPropertyChanging();
			entity.Lucene_TypeChangementAuteur = this;
		}
		
		/// <summary>
		/// Called by the set when a row is removed. It raises PropertyChanging and then clears that
		/// reference to null, leaving the row itself in place.
		/// </summary>
		private void detach_Lucene_IndexAuteur(Lucene_IndexAuteur entity)
		{
			this.SendPropertyChanging();
			entity.Lucene_TypeChangementAuteur = null;
		}
	}
}
#pragma warning restore 1591
