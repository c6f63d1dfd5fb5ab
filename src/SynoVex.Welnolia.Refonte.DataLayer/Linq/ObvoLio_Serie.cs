/*
 * Maps one row of the ObvoLio.Serie table as a LINQ to SQL entity, exposing scalar columns as
 * properties and holding XML columns as XElement trees. Every column setter runs a partial hook
 * and raises PropertyChanging before the field changes and PropertyChanged after it, which is how
 * a tracking DataContext learns which rows to update. The association properties wrap EntityRef
 * and EntitySet fields and, when one end is assigned, bring both ends of the relation and the
 * matching key column into step. Once an association has been loaded or assigned, its scalar key
 * can no longer be set directly. The custom region adds read-only helpers that pull a key title, a
 * title, its mentions and a full number out of the stored XML.
 */
#pragma warning disable 1591

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="ObvoLio.Serie")]
	public partial class ObvoLio_Serie : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance serves every PropertyChanging event; its empty property name tells
		/// listeners that the entity as a whole is about to change, not which column.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Backing fields are written in two ways: by their property setters, which raise events,
		/// or directly by the association setters, which copy a related row's Id without going
		/// through the column setter.
		/// </summary>
		private string _IdNoticeSerie;
		
		/// <summary>
		/// The XML columns are kept as live XElement trees, and editing a tree in place does not go
		/// through the setter, so no change notification is raised for it.
		/// </summary>
		private System.Xml.Linq.XElement _TitreCle;
		
		private System.Xml.Linq.XElement _Titre;
		
		private System.Xml.Linq.XElement _TitrePrecedent;
		
		private System.Xml.Linq.XElement _TitreCleAbrege;
		
		private System.Xml.Linq.XElement _Variantes;
		
		private System.Xml.Linq.XElement _TitreCouverture;
		
		private System.Xml.Linq.XElement _TitreDos;
		
		private byte _IdCategorie;
		
		private byte _IdTypeNumerotation;
		
		private short _IdPeriodicite;
		
		private string _ISSN;
		
		private System.Xml.Linq.XElement _Adresses;
		
		private System.Xml.Linq.XElement _Collation;
		
		private string _NiveauBiblio;
		
		private System.Nullable<System.DateTime> _QuandCreation;
		
		private byte _IdStatut;
		
		private System.Xml.Linq.XElement _IdLangues;
		
		/// <summary>
		/// A default EntityRef holds no entity and reports HasLoadedOrAssignedValue as false until
		/// a row is loaded into it or something is assigned; both the key setters and the
		/// association setters test this flag.
		/// </summary>
		private EntityRef<Serie_Categorie> _Serie_Categorie;
		
		private EntityRef<ObvoLio_NoticeSerie> _ObvoLio_NoticeSerie;
		
		private EntityRef<Serie_Periodicite> _Serie_Periodicite;
		
		private EntityRef<Serie_TypeNumerotation> _Serie_TypeNumerotation;
		
		/// <summary>
		/// Unlike the references, the collection needs a constructed EntitySet, which calls back
		/// attach_ObvoLio_SerieLiaison and detach_ObvoLio_SerieLiaison as items are added or
		/// removed.
		/// </summary>
		private EntitySet<ObvoLio_SerieLiaison> _ObvoLio_SerieLiaison;
		
		private EntityRef<ObvoLio_SerieLiaisonMarque> _ObvoLio_SerieLiaisonMarque;
		
		private EntityRef<Serie_LiaisonObvoLio> _Serie_LiaisonObvoLio;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// A partial hook with no implementing declaration does nothing, and calls to it are dropped.
    /// Each Changing hook receives the new value before the field is touched, and each Changed hook
    /// runs after PropertyChanged.
    /// </summary>
    partial void OnCreated();
    partial void OnIdNoticeSerieChanging(string value);
    partial void OnIdNoticeSerieChanged();
    partial void OnTitreCleChanging(System.Xml.Linq.XElement value);
    partial void OnTitreCleChanged();
    partial void OnTitreChanging(System.Xml.Linq.XElement value);
    partial void OnTitreChanged();
    partial void OnTitrePrecedentChanging(System.Xml.Linq.XElement value);
    partial void OnTitrePrecedentChanged();
    partial void OnTitreCleAbregeChanging(System.Xml.Linq.XElement value);
    partial void OnTitreCleAbregeChanged();
    partial void OnVariantesChanging(System.Xml.Linq.XElement value);
    partial void OnVariantesChanged();
    partial void OnTitreCouvertureChanging(System.Xml.Linq.XElement value);
    partial void OnTitreCouvertureChanged();
    partial void OnTitreDosChanging(System.Xml.Linq.XElement value);
    partial void OnTitreDosChanged();
    partial void OnIdCategorieChanging(byte value);
    partial void OnIdCategorieChanged();
    partial void OnIdTypeNumerotationChanging(byte value);
    partial void OnIdTypeNumerotationChanged();
    partial void OnIdPeriodiciteChanging(short value);
    partial void OnIdPeriodiciteChanged();
    partial void OnISSNChanging(string value);
    partial void OnISSNChanged();
    partial void OnAdressesChanging(System.Xml.Linq.XElement value);
    partial void OnAdressesChanged();
    partial void OnCollationChanging(System.Xml.Linq.XElement value);
    partial void OnCollationChanged();
    partial void OnNiveauBiblioChanging(string value);
    partial void OnNiveauBiblioChanged();
    partial void OnQuandCreationChanging(System.Nullable<System.DateTime> value);
    partial void OnQuandCreationChanged();
    partial void OnIdStatutChanging(byte value);
    partial void OnIdStatutChanged();
    partial void OnIdLanguesChanging(System.Xml.Linq.XElement value);
    partial void OnIdLanguesChanged();
    #endregion


		#region Custom properties
		/// <summary>
		/// Passes the whole TitreCle element, possibly null, to the helper. Unlike TitreNorme, it
		/// selects no "t" child and makes no null check here.
		/// </summary>
		public string TitreCleNorme {
			get {
				return Services.ObvoLioHelpers.ObvoLioFormeUtils.TitreCleFromObvoLioTitreXml(this.TitreCle);
			}
		}

		/// <summary>
		/// Returns an empty string when there is no title XML. Otherwise only the "t" child is
		/// handed on, and if that child is missing the helper receives null.
		/// </summary>
		public string TitreNorme(TitreFormat titreFormat)
		{
			if (this.Titre == null)
				return String.Empty;

			return Services.ObvoLioHelpers.ObvoLioFormeUtils.TitreFromObvoLioTitreXml(this.Titre.Element("t"));
		}

		/// <summary>
		/// The element tests as significant only when its "s" attribute is exactly "1". A title
		/// with no "t" element, or a "t" element without "s", gives false.
		/// </summary>
		public bool IsTitreSignificatif {
			get {
				if (this.Titre == null)
					return false;
				
				var titreElement = this.Titre.Element("t");
				var attribute = titreElement == null ? null : titreElement.Attribute("s");
				return attribute != null && attribute.Value == "1";
			}
		}

		/// <summary>
		/// This returns the "f" mention first, if there is one, followed by each "g" element in
		/// document order. The result is an empty list when there is no title XML or no "t" element,
		/// and it is never null.
		/// </summary>
		public IList<string> Mentions()
		{
			var list = new List<string>();

			var titreM = this.Titre == null ? null : this.Titre.Element("t");
			if (titreM != null)
			{
				// Element("f") takes only the first "f" child; any later ones are ignored.
				var mentionOrdre = titreM.Element("f");
				if (mentionOrdre != null)
					list.Add(mentionOrdre.Value);

				// The Value of each "g" element concatenates all of its descendant text, so nested
				// markup inside a mention comes out flattened.
				var listeVariantes = titreM.Elements("g");
				foreach (var variante in listeVariantes)
				{
					list.Add(variante.Value);
				}
			}

			return list;
		}
		
		/// <summary>
		/// Uses the current IdNoticeSerie, so it reflects any key copied in by the
		/// ObvoLio_NoticeSerie association setter.
		/// </summary>
		public string NoObvoLioComplet()
		{
			return NoObvoLioComplet(this.IdNoticeSerie);
		}
		
		/// <summary>
		/// Appends six zeros before delegating; for example, "12345678" becomes "12345678000000". A
		/// null id concatenates as an empty string, giving just "000000".
		/// </summary>
		public static string NoObvoLioComplet(string id)
		{
			return ObvoLio_Notice.NoObvoLioComplet(id + "000000");
		}
		#endregion
		
		/// <summary>
		/// The EntityRef assignments restate the field defaults, and only the EntitySet needs real
		/// construction. OnCreated runs last, so a hook sees every association field in place.
		/// </summary>
		public ObvoLio_Serie()
		{
			this._Serie_Categorie = default(EntityRef<Serie_Categorie>);
			this._ObvoLio_NoticeSerie = default(EntityRef<ObvoLio_NoticeSerie>);
			this._Serie_Periodicite = default(EntityRef<Serie_Periodicite>);
			this._Serie_TypeNumerotation = default(EntityRef<Serie_TypeNumerotation>);
			this._ObvoLio_SerieLiaison = new EntitySet<ObvoLio_SerieLiaison>(new Action<ObvoLio_SerieLiaison>(this.attach_ObvoLio_SerieLiaison), new Action<ObvoLio_SerieLiaison>(this.detach_ObvoLio_SerieLiaison));
			this._ObvoLio_SerieLiaisonMarque = default(EntityRef<ObvoLio_SerieLiaisonMarque>);
			this._Serie_LiaisonObvoLio = default(EntityRef<Serie_LiaisonObvoLio>);
			OnCreated();
		}
		
		/// <summary>
		/// This is the primary key and also the foreign key to ObvoLio_NoticeSerie. It cannot be
		/// changed once that notice has been loaded or assigned; in that case, set the association
		/// instead.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdNoticeSerie", DbType="Char(8) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string IdNoticeSerie
		{
			get
			{
				return this._IdNoticeSerie;
			}
			set
			{
				// Strings compare by value here, so assigning an equal key raises no events and
				// skips the association check below.
				if ((this._IdNoticeSerie != value))
				{
					// Changing the key while the notice reference is loaded would leave the key
					// and the reference pointing at different rows, so the exception is thrown
					// before any hook or event runs.
					if (this._ObvoLio_NoticeSerie.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					// The Changing hook and event fire while the old value is still in the field,
					// so a tracker can capture the original before it is overwritten.
					this.OnIdNoticeSerieChanging(value);
					this.SendPropertyChanging();
					this._IdNoticeSerie = value;
					this.SendPropertyChanged("IdNoticeSerie");
					this.OnIdNoticeSerieChanged();
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never leaves this XML column out of the optimistic concurrency check, so
		/// only the other columns are compared when the row is updated.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TitreCle", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement TitreCle
		{
			get
			{
				return this._TitreCle;
			}
			set
			{
				// XElement does not overload the equality operators, so this is a reference test:
				// a different tree with identical content still counts as a change, while
				// reassigning the same instance never does.
				if ((this._TitreCle != value))
				{
					this.OnTitreCleChanging(value);
					this.SendPropertyChanging();
					this._TitreCle = value;
					this.SendPropertyChanged("TitreCle");
					this.OnTitreCleChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Titre", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement Titre
		{
			get
			{
				return this._Titre;
			}
			set
			{
				if ((this._Titre != value))
				{
					this.OnTitreChanging(value);
					this.SendPropertyChanging();
					this._Titre = value;
					this.SendPropertyChanged("Titre");
					this.OnTitreChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TitrePrecedent", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement TitrePrecedent
		{
			get
			{
				return this._TitrePrecedent;
			}
			set
			{
				if ((this._TitrePrecedent != value))
				{
					this.OnTitrePrecedentChanging(value);
					this.SendPropertyChanging();
					this._TitrePrecedent = value;
					this.SendPropertyChanged("TitrePrecedent");
					this.OnTitrePrecedentChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TitreCleAbrege", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement TitreCleAbrege
		{
			get
			{
				return this._TitreCleAbrege;
			}
			set
			{
				if ((this._TitreCleAbrege != value))
				{
					this.OnTitreCleAbregeChanging(value);
					this.SendPropertyChanging();
					this._TitreCleAbrege = value;
					this.SendPropertyChanged("TitreCleAbrege");
					this.OnTitreCleAbregeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Variantes", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement Variantes
		{
			get
			{
				return this._Variantes;
			}
			set
			{
				if ((this._Variantes != value))
				{
					this.OnVariantesChanging(value);
					this.SendPropertyChanging();
					this._Variantes = value;
					this.SendPropertyChanged("Variantes");
					this.OnVariantesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TitreCouverture", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement TitreCouverture
		{
			get
			{
				return this._TitreCouverture;
			}
			set
			{
				if ((this._TitreCouverture != value))
				{
					this.OnTitreCouvertureChanging(value);
					this.SendPropertyChanging();
					this._TitreCouverture = value;
					this.SendPropertyChanged("TitreCouverture");
					this.OnTitreCouvertureChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TitreDos", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement TitreDos
		{
			get
			{
				return this._TitreDos;
			}
			set
			{
				if ((this._TitreDos != value))
				{
					this.OnTitreDosChanging(value);
					this.SendPropertyChanging();
					this._TitreDos = value;
					this.SendPropertyChanged("TitreDos");
					this.OnTitreDosChanged();
				}
			}
		}
		
		/// <summary>
		/// This key is not nullable, so clearing the Serie_Categorie association writes 0 into it
		/// rather than null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCategorie", DbType="TinyInt NOT NULL")]
		public byte IdCategorie
		{
			get
			{
				return this._IdCategorie;
			}
			set
			{
				if ((this._IdCategorie != value))
				{
					// The same rule applies as for IdNoticeSerie: once the category reference is
					// loaded or assigned, set Serie_Categorie instead so the key and the reference
					// change together.
					if (this._Serie_Categorie.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdCategorieChanging(value);
					this.SendPropertyChanging();
					this._IdCategorie = value;
					this.SendPropertyChanged("IdCategorie");
					this.OnIdCategorieChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeNumerotation", DbType="TinyInt NOT NULL")]
		public byte IdTypeNumerotation
		{
			get
			{
				return this._IdTypeNumerotation;
			}
			set
			{
				if ((this._IdTypeNumerotation != value))
				{
					if (this._Serie_TypeNumerotation.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdTypeNumerotationChanging(value);
					this.SendPropertyChanging();
					this._IdTypeNumerotation = value;
					this.SendPropertyChanged("IdTypeNumerotation");
					this.OnIdTypeNumerotationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdPeriodicite", DbType="SmallInt NOT NULL")]
		public short IdPeriodicite
		{
			get
			{
				return this._IdPeriodicite;
			}
			set
			{
				if ((this._IdPeriodicite != value))
				{
					if (this._Serie_Periodicite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdPeriodiciteChanging(value);
					this.SendPropertyChanging();
					this._IdPeriodicite = value;
					this.SendPropertyChanged("IdPeriodicite");
					this.OnIdPeriodiciteChanged();
				}
			}
		}
		
		/// <summary>
		/// ISSN, NiveauBiblio and IdStatut have no association check, and this setter enforces none
		/// of the declared column lengths of nine or one characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ISSN", DbType="VarChar(9) NOT NULL", CanBeNull=false)]
		public string ISSN
		{
			get
			{
				return this._ISSN;
			}
			set
			{
				if ((this._ISSN != value))
				{
					this.OnISSNChanging(value);
					this.SendPropertyChanging();
					this._ISSN = value;
					this.SendPropertyChanged("ISSN");
					this.OnISSNChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Adresses", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement Adresses
		{
			get
			{
				return this._Adresses;
			}
			set
			{
				if ((this._Adresses != value))
				{
					this.OnAdressesChanging(value);
					this.SendPropertyChanging();
					this._Adresses = value;
					this.SendPropertyChanged("Adresses");
					this.OnAdressesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Collation", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement Collation
		{
			get
			{
				return this._Collation;
			}
			set
			{
				if ((this._Collation != value))
				{
					this.OnCollationChanging(value);
					this.SendPropertyChanging();
					this._Collation = value;
					this.SendPropertyChanged("Collation");
					this.OnCollationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NiveauBiblio", DbType="Char(1) NOT NULL", CanBeNull=false)]
		public string NiveauBiblio
		{
			get
			{
				return this._NiveauBiblio;
			}
			set
			{
				if ((this._NiveauBiblio != value))
				{
					this.OnNiveauBiblioChanging(value);
					this.SendPropertyChanging();
					this._NiveauBiblio = value;
					this.SendPropertyChanged("NiveauBiblio");
					this.OnNiveauBiblioChanged();
				}
			}
		}
		
		/// <summary>
		/// The lifted != on the nullable date treats two nulls as equal and a null against any date
		/// as different, so moving between null and a value raises events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandCreation", DbType="DateTime")]
		public System.Nullable<System.DateTime> QuandCreation
		{
			get
			{
				return this._QuandCreation;
			}
			set
			{
				if ((this._QuandCreation != value))
				{
					this.OnQuandCreationChanging(value);
					this.SendPropertyChanging();
					this._QuandCreation = value;
					this.SendPropertyChanged("QuandCreation");
					this.OnQuandCreationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdStatut", DbType="TinyInt NOT NULL")]
		public byte IdStatut
		{
			get
			{
				return this._IdStatut;
			}
			set
			{
				if ((this._IdStatut != value))
				{
					this.OnIdStatutChanging(value);
					this.SendPropertyChanging();
					this._IdStatut = value;
					this.SendPropertyChanged("IdStatut");
					this.OnIdStatutChanged();
				}
			}
		}
		
		/// <summary>
		/// Like the other XML columns, IdLangues is compared by reference, so replacing it with an
		/// equal tree still notifies.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdLangues", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement IdLangues
		{
			get
			{
				return this._IdLangues;
			}
			set
			{
				if ((this._IdLangues != value))
				{
					this.OnIdLanguesChanging(value);
					this.SendPropertyChanging();
					this._IdLangues = value;
					this.SendPropertyChanged("IdLangues");
					this.OnIdLanguesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Serie_Categorie", Storage="_Serie_Categorie", ThisKey="IdCategorie", OtherKey="Id", IsForeignKey=true)]
		public Serie_Categorie Serie_Categorie
		{
			get
			{
				return this._Serie_Categorie.Entity;
			}
			set
			{
				Serie_Categorie previousValue = this._Serie_Categorie.Entity;
				// The block also runs when the reference has never been loaded or assigned, even
				// if the value matches. Assigning null to a never-loaded reference therefore still
				// marks it assigned and resets IdCategorie to 0.
				if (((previousValue != value) 
							|| (this._Serie_Categorie.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old category's collection is
						// updated, so if that update reaches back into this setter, it finds no
						// previous value left to detach.
						this._Serie_Categorie.Entity = null;
						previousValue.ObvoLio_Serie.Remove(this);
					}
					this._Serie_Categorie.Entity = value;
					if ((value != null))
					{
						value.ObvoLio_Serie.Add(this);
						// The key is written straight to the field, which skips IdCategorie's own
						// check and events; only "Serie_Categorie" is announced. For example,
						// assigning a category whose Id is 3 leaves IdCategorie at 3.
						this._IdCategorie = value.Id;
					}
					else
					{
						// Clearing the reference resets the key to 0, the byte default.
						this._IdCategorie = default(byte);
					}
					this.SendPropertyChanged("Serie_Categorie");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Serie_NoticeSerie", Storage="_ObvoLio_NoticeSerie", ThisKey="IdNoticeSerie", OtherKey="Id", IsForeignKey=true)]
		public ObvoLio_NoticeSerie ObvoLio_NoticeSerie
		{
			get
			{
				return this._ObvoLio_NoticeSerie.Entity;
			}
			set
			{
				// This is the one-to-one side. The notice's own ObvoLio_Serie reference is set, or
				// cleared, instead of a collection being changed.
				ObvoLio_NoticeSerie previousValue = this._ObvoLio_NoticeSerie.Entity;
				if (((previousValue != value) 
							|| (this._ObvoLio_NoticeSerie.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ObvoLio_NoticeSerie.Entity = null;
						previousValue.ObvoLio_Serie = null;
					}
					this._ObvoLio_NoticeSerie.Entity = value;
					if ((value != null))
					{
						value.ObvoLio_Serie = this;
						// Assigning a notice overwrites the primary key itself with the notice's
						// Id. This bypasses the exception that the IdNoticeSerie setter would now
						// throw, because the reference has just been assigned.
						this._IdNoticeSerie = value.Id;
					}
					else
					{
						// Clearing the notice sets the primary key to null.
						this._IdNoticeSerie = default(string);
					}
					this.SendPropertyChanged("ObvoLio_NoticeSerie");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Serie_Periodicite", Storage="_Serie_Periodicite", ThisKey="IdPeriodicite", OtherKey="Id", IsForeignKey=true)]
		public Serie_Periodicite Serie_Periodicite
		{
			get
			{
				return this._Serie_Periodicite.Entity;
			}
			set
			{
				// Follows the same steps as Serie_Categorie; when the periodicity is cleared,
				// IdPeriodicite is reset to 0 as a short.
				Serie_Periodicite previousValue = this._Serie_Periodicite.Entity;
				if (((previousValue != value) 
							|| (this._Serie_Periodicite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Serie_Periodicite.Entity = null;
						previousValue.ObvoLio_Serie.Remove(this);
					}
					this._Serie_Periodicite.Entity = value;
					if ((value != null))
					{
						value.ObvoLio_Serie.Add(this);
						this._IdPeriodicite = value.Id;
					}
					else
					{
						this._IdPeriodicite = default(short);
					}
					this.SendPropertyChanged("Serie_Periodicite");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Serie_TypeNumerotation", Storage="_Serie_TypeNumerotation", ThisKey="IdTypeNumerotation", OtherKey="Id", IsForeignKey=true)]
		public Serie_TypeNumerotation Serie_TypeNumerotation
		{
			get
			{
				return this._Serie_TypeNumerotation.Entity;
			}
			set
			{
				// Follows the same steps again for the numbering type, resetting
				// IdTypeNumerotation to 0 when the reference is cleared.
				Serie_TypeNumerotation previousValue = this._Serie_TypeNumerotation.Entity;
				if (((previousValue != value) 
							|| (this._Serie_TypeNumerotation.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Serie_TypeNumerotation.Entity = null;
						previousValue.ObvoLio_Serie.Remove(this);
					}
					this._Serie_TypeNumerotation.Entity = value;
					if ((value != null))
					{
						value.ObvoLio_Serie.Add(this);
						this._IdTypeNumerotation = value.Id;
					}
					else
					{
						this._IdTypeNumerotation = default(byte);
					}
					this.SendPropertyChanged("Serie_TypeNumerotation");
				}
			}
		}
		
		/// <summary>
		/// Holds the rows whose IdObvoLioSerie equals this IdNoticeSerie. Each member's back
		/// reference is kept by the attach and detach callbacks.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SerieLiaison_ObvoLioSerie", Storage="_ObvoLio_SerieLiaison", ThisKey="IdNoticeSerie", OtherKey="IdObvoLioSerie", DeleteRule="NO ACTION")]
		public EntitySet<ObvoLio_SerieLiaison> ObvoLio_SerieLiaison
		{
			get
			{
				return this._ObvoLio_SerieLiaison;
			}
			set
			{
				// Assign replaces the set's contents with the given items, and the detach and
				// attach callbacks run as items leave and enter the set.
				this._ObvoLio_SerieLiaison.Assign(value);
			}
		}
		
		/// <summary>
		/// IsForeignKey is false here because the key lives on the other row, whose IdNoticeSerie
		/// matches this one. The setter therefore writes no local key and only links the two
		/// objects.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SerieLiaisonMarque_NoticeSerie", Storage="_ObvoLio_SerieLiaisonMarque", ThisKey="IdNoticeSerie", OtherKey="IdNoticeSerie", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public ObvoLio_SerieLiaisonMarque ObvoLio_SerieLiaisonMarque
		{
			get
			{
				return this._ObvoLio_SerieLiaisonMarque.Entity;
			}
			set
			{
				ObvoLio_SerieLiaisonMarque previousValue = this._ObvoLio_SerieLiaisonMarque.Entity;
				if (((previousValue != value) 
							|| (this._ObvoLio_SerieLiaisonMarque.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ObvoLio_SerieLiaisonMarque.Entity = null;
						previousValue.ObvoLio_Serie = null;
					}
					this._ObvoLio_SerieLiaisonMarque.Entity = value;
					// Linking goes through the other entity's ObvoLio_Serie property; no field of
					// this entity changes except the reference.
					if ((value != null))
					{
						value.ObvoLio_Serie = this;
					}
					this.SendPropertyChanged("ObvoLio_SerieLiaisonMarque");
				}
			}
		}
		
		/// <summary>
		/// Has the same shape as ObvoLio_SerieLiaisonMarque, but the other row matches on
		/// IdObvoLio, and IsUnique marks at most one such row per series.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonObvoLio_ObvoLio", Storage="_Serie_LiaisonObvoLio", ThisKey="IdNoticeSerie", OtherKey="IdObvoLio", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Serie_LiaisonObvoLio Serie_LiaisonObvoLio
		{
			get
			{
				return this._Serie_LiaisonObvoLio.Entity;
			}
			set
			{
				Serie_LiaisonObvoLio previousValue = this._Serie_LiaisonObvoLio.Entity;
				if (((previousValue != value) 
							|| (this._Serie_LiaisonObvoLio.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Serie_LiaisonObvoLio.Entity = null;
						previousValue.ObvoLio_Serie = null;
					}
					this._Serie_LiaisonObvoLio.Entity = value;
					if ((value != null))
					{
						value.ObvoLio_Serie = this;
					}
					this.SendPropertyChanged("Serie_LiaisonObvoLio");
				}
			}
		}
		
		/// <summary>
		/// Change-tracking subscribers attach here; the event carries no property name.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Does nothing when no handler is attached. Every caller passes the same shared, nameless
		/// event arguments.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Creates a new argument object on each call, carrying the property or association name;
		/// for example, "Serie_Categorie" after a category is assigned.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Runs when an item enters the set: PropertyChanging marks this series as changing, and
		/// then the item's back reference is pointed here.
		/// </summary>
		private void attach_ObvoLio_SerieLiaison(ObvoLio_SerieLiaison entity)
		{
			this.SendPropertyChanging();
			entity.ObvoLio_Serie = this;
		}
		
		/// <summary>
		/// Runs when an item leaves the set: the series is marked as changing, and the item's back
		/// reference is cleared so it no longer points to this series.
		/// </summary>
		private void detach_ObvoLio_SerieLiaison(ObvoLio_SerieLiaison entity)
		{
			this.SendPropertyChanging();
			entity.ObvoLio_Serie = null;
		}
	}
}
#pragma warning restore 1591
