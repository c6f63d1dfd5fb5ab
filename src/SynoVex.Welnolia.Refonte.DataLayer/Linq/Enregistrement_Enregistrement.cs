/*
 * Maps each row of the Enregistrement.Enregistrement table to an object that LINQ to SQL can
 * query, track and save, with CS1591 missing-XML-comment warnings switched off for the whole file.
 * Scalar columns sit in private fields behind properties that raise PropertyChanging before and
 * PropertyChanged after a real change, so a DataContext can record original values. Single-parent
 * references (lot, basket, type, validating user, linked fiche) keep the parent's child collection
 * and this row's key column in step. Child collections are EntitySets whose attach and detach
 * callbacks set the back-reference on each child added or removed, so a link can be edited from
 * either side.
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

	/// <summary>
	/// The class is a mapped entity: the table attribute binds it to one table, and the two
	/// notification interfaces are what change tracking subscribes to; the debugger display string
	/// only shapes how an instance appears in a watch window.
	/// </summary>
	[global::System.Diagnostics.DebuggerDisplayAttribute("ISU{Id}/E{Fiche ? Id : IdEnregistrementLie}")]
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.Enregistrement")]
	public class Enregistrement_Enregistrement : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every instance and every property, so raising PropertyChanging allocates
		/// nothing; its property name is empty, so a PropertyChanging listener learns that this
		/// entity is about to change but not which member.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Primary key filled by the database identity column; on a new object it stays 0 until the
		/// insert is submitted and the generated value is read back.
		/// </summary>
		private int _Id;
		
		/// <summary>
		/// Foreign key fields like this one are written two ways: through their own property
		/// setter, which refuses while the matching reference is loaded or assigned, or directly by
		/// the reference setter, which copies the parent's key here.
		/// </summary>
		private System.Nullable<int> _IdLot;
		
		private System.Nullable<int> _IdPanier;
		
		/// <summary>
		/// Key of the linked fiche, paired with _Enregistrement_Fiche below, not with
		/// _Fiche_Enregistrement, which joins on this row's Id instead.
		/// </summary>
		private System.Nullable<int> _IdEnregistrementLie;
		
		private System.Nullable<System.DateTime> _QuandValidationRED;
		
		private System.Nullable<int> _IdUtilisateurValidationRED;
		
		private bool _FicheSupprime;
		
		private bool _EnregistrementLieSupprime;
		
		/// <summary>
		/// Row version bytes that SQL Server changes on every write to the row; the mapping marks
		/// this as the version column, so it is what detects concurrent edits.
		/// </summary>
		private System.Data.Linq.Binary _Version;
		
		private System.Nullable<double> _UO;
		
		/// <summary>
		/// Byte-sized because the column is TinyInt, so type keys range from 0 to 255.
		/// </summary>
		private System.Nullable<byte> _IdTypeEnregistrement;
		
		/// <summary>
		/// Child collections are created in the constructor, so these fields are not null on a
		/// constructed instance; each holds the rows of one child table whose key column points at
		/// this row's Id.
		/// </summary>
		private EntitySet<Enregistrement_FicheDialogue> _Enregistrement_FicheDialogue;
		
		private EntitySet<Enregistrement_ControleAction> _Enregistrement_ControleAction;
		
		private EntitySet<Enregistrement_ElementContenu> _Enregistrement_ElementContenu;
		
		/// <summary>
		/// EntityRef fields start as default structs: no entity and HasLoadedOrAssignedValue false,
		/// a flag that both the key setters and the reference setters test.
		/// </summary>
		private EntityRef<Enregistrement_Fiche> _Enregistrement_Fiche;
		
		private EntityRef<Lot_Lot> _Lot_Lot;
		
		private EntityRef<Lot_Panier> _Lot_Panier;
		
		private EntityRef<Enregistrement_Type> _Enregistrement_Type;
		
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;
		
		/// <summary>
		/// Second reference to the fiche type, in the opposite direction: here the fiche holds this
		/// row's Id in its IdEnregistrement column, and the association is marked unique, so it
		/// yields at most one fiche.
		/// </summary>
		private EntityRef<Enregistrement_Fiche> _Fiche_Enregistrement;
		
		private EntityRef<Enregistrement_FicheSupprime> _Enregistrement_FicheSupprime;
		
		private EntitySet<Enregistrement_Gestion> _Enregistrement_Gestion;
		
		private EntitySet<Enregistrement_GestionLock> _Enregistrement_GestionLock;
		
		private EntitySet<Enregistrement_Historique> _Enregistrement_Historique;
		
		/// <summary>
		/// Two collections of the same child type, because Enregistrement_HistoriqueUO points here
		/// through two columns: this one gathers rows whose IdEnregistrement equals Id,
		/// _HistoriqueUO_IdISU those whose IdISU equals Id.
		/// </summary>
		private EntitySet<Enregistrement_HistoriqueUO> _Enregistrement_HistoriqueUO;
		
		private EntitySet<Enregistrement_HistoriqueUO> _HistoriqueUO_IdISU;
		
		private EntityRef<Enregistrement_Redaction> _Enregistrement_Redaction;
		
		private EntitySet<FluxAuto_FluxAutoAttenteMouvement> _FluxAuto_FluxAutoAttenteMouvement;
		
		private EntitySet<FluxAuto_FluxAutoMouvement> _FluxAuto_FluxAutoMouvement;
		
		private EntitySet<FluxAuto_FluxAutoPapierMouvement> _FluxAuto_FluxAutoPapierMouvement;
		
		private EntitySet<ImportsFichiers_FichierClientMouvement> _ImportsFichiers_FichierClientMouvement;
		
		private EntitySet<ImportsFichiers_FichierCopiesNumeriques> _ImportsFichiers_FichierCopiesNumeriques;
		
		private EntitySet<ImportsFichiers_FichierCouvertures> _ImportsFichiers_FichierCouvertures;
		
		private EntitySet<ImportsFichiers_FichierONIXMouvement> _ImportsFichiers_FichierONIXMouvement;
		
		private EntitySet<ImportsFichiers_FichierONIXPapierMouvement> _ImportsFichiers_FichierONIXPapierMouvement;
		
		private EntitySet<ImportsFichiers_FichierPeterLangMouvement> _ImportsFichiers_FichierPeterLangMouvement;
		
		private EntitySet<ImportsFichiers_FichierTextes> _ImportsFichiers_FichierTextes;
		
		private EntitySet<ImportsFichiers_MiniNoticeMouvement> _ImportsFichiers_MiniNoticeMouvement;
		
    	/// <summary>
    	/// Each collection gets this entity's own attach and detach methods as callbacks, so adding
    	/// a child to a set also points that child back at this row; references need nothing beyond
    	/// their default, which means not loaded yet.
    	/// </summary>
    	public Enregistrement_Enregistrement()
		{
			this._Enregistrement_FicheDialogue = new EntitySet<Enregistrement_FicheDialogue>(new Action<Enregistrement_FicheDialogue>(this.attach_Enregistrement_FicheDialogue), new Action<Enregistrement_FicheDialogue>(this.detach_Enregistrement_FicheDialogue));
			this._Enregistrement_ControleAction = new EntitySet<Enregistrement_ControleAction>(new Action<Enregistrement_ControleAction>(this.attach_Enregistrement_ControleAction), new Action<Enregistrement_ControleAction>(this.detach_Enregistrement_ControleAction));
			this._Enregistrement_ElementContenu = new EntitySet<Enregistrement_ElementContenu>(new Action<Enregistrement_ElementContenu>(this.attach_Enregistrement_ElementContenu), new Action<Enregistrement_ElementContenu>(this.detach_Enregistrement_ElementContenu));
			// These explicit defaults equal what the fields already hold; they leave every
			// reference unassigned, so the first write through a reference setter always goes
			// ahead.
			this._Enregistrement_Fiche = default(EntityRef<Enregistrement_Fiche>);
			this._Lot_Lot = default(EntityRef<Lot_Lot>);
			this._Lot_Panier = default(EntityRef<Lot_Panier>);
			this._Enregistrement_Type = default(EntityRef<Enregistrement_Type>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._Fiche_Enregistrement = default(EntityRef<Enregistrement_Fiche>);
			this._Enregistrement_FicheSupprime = default(EntityRef<Enregistrement_FicheSupprime>);
			this._Enregistrement_Gestion = new EntitySet<Enregistrement_Gestion>(new Action<Enregistrement_Gestion>(this.attach_Enregistrement_Gestion), new Action<Enregistrement_Gestion>(this.detach_Enregistrement_Gestion));
			this._Enregistrement_GestionLock = new EntitySet<Enregistrement_GestionLock>(new Action<Enregistrement_GestionLock>(this.attach_Enregistrement_GestionLock), new Action<Enregistrement_GestionLock>(this.detach_Enregistrement_GestionLock));
			this._Enregistrement_Historique = new EntitySet<Enregistrement_Historique>(new Action<Enregistrement_Historique>(this.attach_Enregistrement_Historique), new Action<Enregistrement_Historique>(this.detach_Enregistrement_Historique));
			this._Enregistrement_HistoriqueUO = new EntitySet<Enregistrement_HistoriqueUO>(new Action<Enregistrement_HistoriqueUO>(this.attach_Enregistrement_HistoriqueUO), new Action<Enregistrement_HistoriqueUO>(this.detach_Enregistrement_HistoriqueUO));
			this._HistoriqueUO_IdISU = new EntitySet<Enregistrement_HistoriqueUO>(new Action<Enregistrement_HistoriqueUO>(this.attach_HistoriqueUO_IdISU), new Action<Enregistrement_HistoriqueUO>(this.detach_HistoriqueUO_IdISU));
			this._Enregistrement_Redaction = default(EntityRef<Enregistrement_Redaction>);
			this._FluxAuto_FluxAutoAttenteMouvement = new EntitySet<FluxAuto_FluxAutoAttenteMouvement>(new Action<FluxAuto_FluxAutoAttenteMouvement>(this.attach_FluxAuto_FluxAutoAttenteMouvement), new Action<FluxAuto_FluxAutoAttenteMouvement>(this.detach_FluxAuto_FluxAutoAttenteMouvement));
			this._FluxAuto_FluxAutoMouvement = new EntitySet<FluxAuto_FluxAutoMouvement>(new Action<FluxAuto_FluxAutoMouvement>(this.attach_FluxAuto_FluxAutoMouvement), new Action<FluxAuto_FluxAutoMouvement>(this.detach_FluxAuto_FluxAutoMouvement));
			this._FluxAuto_FluxAutoPapierMouvement = new EntitySet<FluxAuto_FluxAutoPapierMouvement>(new Action<FluxAuto_FluxAutoPapierMouvement>(this.attach_FluxAuto_FluxAutoPapierMouvement), new Action<FluxAuto_FluxAutoPapierMouvement>(this.detach_FluxAuto_FluxAutoPapierMouvement));
			this._ImportsFichiers_FichierClientMouvement = new EntitySet<ImportsFichiers_FichierClientMouvement>(new Action<ImportsFichiers_FichierClientMouvement>(this.attach_ImportsFichiers_FichierClientMouvement), new Action<ImportsFichiers_FichierClientMouvement>(this.detach_ImportsFichiers_FichierClientMouvement));
			this._ImportsFichiers_FichierCopiesNumeriques = new EntitySet<ImportsFichiers_FichierCopiesNumeriques>(new Action<ImportsFichiers_FichierCopiesNumeriques>(this.attach_ImportsFichiers_FichierCopiesNumeriques), new Action<ImportsFichiers_FichierCopiesNumeriques>(this.detach_ImportsFichiers_FichierCopiesNumeriques));
			this._ImportsFichiers_FichierCouvertures = new EntitySet<ImportsFichiers_FichierCouvertures>(new Action<ImportsFichiers_FichierCouvertures>(this.attach_ImportsFichiers_FichierCouvertures), new Action<ImportsFichiers_FichierCouvertures>(this.detach_ImportsFichiers_FichierCouvertures));
			this._ImportsFichiers_FichierONIXMouvement = new EntitySet<ImportsFichiers_FichierONIXMouvement>(new Action<ImportsFichiers_FichierONIXMouvement>(this.attach_ImportsFichiers_FichierONIXMouvement), new Action<ImportsFichiers_FichierONIXMouvement>(this.detach_ImportsFichiers_FichierONIXMouvement));
			this._ImportsFichiers_FichierONIXPapierMouvement = new EntitySet<ImportsFichiers_FichierONIXPapierMouvement>(new Action<ImportsFichiers_FichierONIXPapierMouvement>(this.attach_ImportsFichiers_FichierONIXPapierMouvement), new Action<ImportsFichiers_FichierONIXPapierMouvement>(this.detach_ImportsFichiers_FichierONIXPapierMouvement));
			this._ImportsFichiers_FichierPeterLangMouvement = new EntitySet<ImportsFichiers_FichierPeterLangMouvement>(new Action<ImportsFichiers_FichierPeterLangMouvement>(this.attach_ImportsFichiers_FichierPeterLangMouvement), new Action<ImportsFichiers_FichierPeterLangMouvement>(this.detach_ImportsFichiers_FichierPeterLangMouvement));
			this._ImportsFichiers_FichierTextes = new EntitySet<ImportsFichiers_FichierTextes>(new Action<ImportsFichiers_FichierTextes>(this.attach_ImportsFichiers_FichierTextes), new Action<ImportsFichiers_FichierTextes>(this.detach_ImportsFichiers_FichierTextes));
			this._ImportsFichiers_MiniNoticeMouvement = new EntitySet<ImportsFichiers_MiniNoticeMouvement>(new Action<ImportsFichiers_MiniNoticeMouvement>(this.attach_ImportsFichiers_MiniNoticeMouvement), new Action<ImportsFichiers_MiniNoticeMouvement>(this.detach_ImportsFichiers_MiniNoticeMouvement));
		}
		
		
		/// <summary>
		/// AutoSync.OnInsert makes the context read the identity back after INSERT, and
		/// UpdateCheck.Never keeps this column, like every column in this class, out of the WHERE
		/// clause of updates; the Version column alone guards concurrency.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// The equality test makes assigning the value already held silent: neither event
				// fires and nothing is written.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdLot", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdLot
		{
			get
			{
				return this._IdLot;
			}
			set
			{
				if ((this._IdLot != value))
				{
					// Changing the key while Lot_Lot holds a value would leave the two
					// disagreeing, so it throws; for example, with a lot of Id 5 loaded, setting
					// IdLot to 7 throws, while setting it to 5 fails the inequality test above and
					// does nothing. Change the lot through Lot_Lot instead.
					if (this._Lot_Lot.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdLot = value;
					this.SendPropertyChanged("IdLot");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdPanier", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdPanier
		{
			get
			{
				return this._IdPanier;
			}
			set
			{
				if ((this._IdPanier != value))
				{
					// Same guard for the basket: once Lot_Panier has been loaded or assigned, even
					// to null, only the Lot_Panier setter can change this key.
					if (this._Lot_Panier.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdPanier = value;
					this.SendPropertyChanged("IdPanier");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEnregistrementLie", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdEnregistrementLie
		{
			get
			{
				return this._IdEnregistrementLie;
			}
			set
			{
				if ((this._IdEnregistrementLie != value))
				{
					// Guarded by _Enregistrement_Fiche, the reference that reads this column, not
					// by _Fiche_Enregistrement.
					if (this._Enregistrement_Fiche.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdEnregistrementLie = value;
					this.SendPropertyChanged("IdEnregistrementLie");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandValidationRED", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> QuandValidationRED
		{
			get
			{
				return this._QuandValidationRED;
			}
			set
			{
				// Nullable comparison: null against null counts as equal and null against a date
				// as different, so clearing an already empty value fires no events.
				if ((this._QuandValidationRED != value))
				{
					this.SendPropertyChanging();
					this._QuandValidationRED = value;
					this.SendPropertyChanged("QuandValidationRED");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateurValidationRED", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdUtilisateurValidationRED
		{
			get
			{
				return this._IdUtilisateurValidationRED;
			}
			set
			{
				if ((this._IdUtilisateurValidationRED != value))
				{
					// The guard is tied to Systeme_Utilisateur, the reference whose Id fills this
					// column.
					if (this._Systeme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdUtilisateurValidationRED = value;
					this.SendPropertyChanged("IdUtilisateurValidationRED");
				}
			}
		}
		
		/// <summary>
		/// A NOT NULL bit, so unlike the nullable columns it has no unset state: a new object
		/// starts with false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FicheSupprime", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool FicheSupprime
		{
			get
			{
				return this._FicheSupprime;
			}
			set
			{
				if ((this._FicheSupprime != value))
				{
					this.SendPropertyChanging();
					this._FicheSupprime = value;
					this.SendPropertyChanged("FicheSupprime");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EnregistrementLieSupprime", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool EnregistrementLieSupprime
		{
			get
			{
				return this._EnregistrementLieSupprime;
			}
			set
			{
				if ((this._EnregistrementLieSupprime != value))
				{
					this.SendPropertyChanging();
					this._EnregistrementLieSupprime = value;
					this.SendPropertyChanged("EnregistrementLieSupprime");
				}
			}
		}
		
		/// <summary>
		/// AutoSync.Always reads the row version back after each insert and update, so a later
		/// SubmitChanges on the same object sends the current value; IsVersion makes updates and
		/// deletes match on it and raise a change conflict when the stored version has moved on.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Version", AutoSync=AutoSync.Always, DbType="rowversion NOT NULL", CanBeNull=false, IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary Version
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UO", DbType="Float", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<double> UO
		{
			get
			{
				return this._UO;
			}
			set
			{
				// Nullable double comparison: NaN never equals itself, so assigning NaN while NaN
				// is stored still raises both events.
				if ((this._UO != value))
				{
					this.SendPropertyChanging();
					this._UO = value;
					this.SendPropertyChanged("UO");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeEnregistrement", DbType="TinyInt", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<byte> IdTypeEnregistrement
		{
			get
			{
				return this._IdTypeEnregistrement;
			}
			set
			{
				if ((this._IdTypeEnregistrement != value))
				{
					// Same guard as the other keys, here against Enregistrement_Type.
					if (this._Enregistrement_Type.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTypeEnregistrement = value;
					this.SendPropertyChanged("IdTypeEnregistrement");
				}
			}
		}
		
		/// <summary>
		/// Children whose IdEnregistrement equals this Id. The setter keeps the same EntitySet
		/// object and calls Assign, which replaces its contents, so removed and added children go
		/// through the detach and attach callbacks below.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Enregistrement.FK_FicheDialogue_Enregistrement", Storage="_Enregistrement_FicheDialogue", ThisKey="Id", OtherKey="IdEnregistrement", DeleteRule="CASCADE")]
		public EntitySet<Enregistrement_FicheDialogue> Enregistrement_FicheDialogue
		{
			get
			{
				return this._Enregistrement_FicheDialogue;
			}
			set
			{
				this._Enregistrement_FicheDialogue.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ControleAction_Enregistrement", Storage="_Enregistrement_ControleAction", ThisKey="Id", OtherKey="IdEnregistrement", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_ControleAction> Enregistrement_ControleAction
		{
			get
			{
				return this._Enregistrement_ControleAction;
			}
			set
			{
				this._Enregistrement_ControleAction.Assign(value);
			}
		}
		
		/// <summary>
		/// Joined on the child's IdEnregistrementContenu rather than IdEnregistrement, so these are
		/// elements whose content record is this row.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ElementContenu_EnregistrementContenu", Storage="_Enregistrement_ElementContenu", ThisKey="Id", OtherKey="IdEnregistrementContenu", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_ElementContenu> Enregistrement_ElementContenu
		{
			get
			{
				return this._Enregistrement_ElementContenu;
			}
			set
			{
				this._Enregistrement_ElementContenu.Assign(value);
			}
		}
		
		/// <summary>
		/// Reference to the fiche named by IdEnregistrementLie. The setter runs when the value
		/// differs or when the reference was never loaded or assigned, so the first assignment
		/// always takes effect, even an assignment of null.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Enregistrement_Fiche_Lie", Storage="_Enregistrement_Fiche", ThisKey="IdEnregistrementLie", OtherKey="IdEnregistrement", IsForeignKey=true)]
		public Enregistrement_Fiche Enregistrement_Fiche
		{
			get
			{
				return this._Enregistrement_Fiche.Entity;
			}
			set
			{
				Enregistrement_Fiche previousValue = this._Enregistrement_Fiche.Entity;
				if (((previousValue != value) 
							|| (this._Enregistrement_Fiche.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before this row is removed from the old fiche's
						// collection, so any callback from that removal that sets this property to
						// null finds no change and returns at once.
						this._Enregistrement_Fiche.Entity = null;
						previousValue.Enregistrement_Enregistrement.Remove(this);
					}
					this._Enregistrement_Fiche.Entity = value;
					if ((value != null))
					{
						// Adding to the new fiche's collection can lead back into this setter with
						// the same value; because _Enregistrement_Fiche already holds it, such a
						// call changes nothing.
						value.Enregistrement_Enregistrement.Add(this);
						// The key is written to the field rather than through IdEnregistrementLie,
						// whose guard would throw now that the reference is assigned; no
						// PropertyChanged fires for the key itself.
						this._IdEnregistrementLie = value.IdEnregistrement;
					}
					else
					{
						// Clearing the reference also clears the key, so the column is saved as
						// NULL.
						this._IdEnregistrementLie = default(Nullable<int>);
					}
					this.SendPropertyChanged("Enregistrement_Fiche");
				}
			}
		}
		
		/// <summary>
		/// Reference to the lot named by IdLot, kept in step with that lot's
		/// Enregistrement_Enregistrement collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Enregistrement_Lot", Storage="_Lot_Lot", ThisKey="IdLot", OtherKey="Id", IsForeignKey=true)]
		public Lot_Lot Lot_Lot
		{
			get
			{
				return this._Lot_Lot.Entity;
			}
			set
			{
				Lot_Lot previousValue = this._Lot_Lot.Entity;
				if (((previousValue != value) 
							|| (this._Lot_Lot.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Lot_Lot.Entity = null;
						previousValue.Enregistrement_Enregistrement.Remove(this);
					}
					this._Lot_Lot.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_Enregistrement.Add(this);
						// Example: assigning a lot whose Id is 12 sets IdLot to 12 and adds this
						// row to that lot's collection; assigning null afterwards removes it there
						// and sets IdLot back to null.
						this._IdLot = value.Id;
					}
					else
					{
						this._IdLot = default(Nullable<int>);
					}
					this.SendPropertyChanged("Lot_Lot");
				}
			}
		}
		
		/// <summary>
		/// Reference to the basket named by IdPanier, with the same remove-then-add sequence as
		/// Lot_Lot.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Enregistrement_Panier", Storage="_Lot_Panier", ThisKey="IdPanier", OtherKey="Id", IsForeignKey=true)]
		public Lot_Panier Lot_Panier
		{
			get
			{
				return this._Lot_Panier.Entity;
			}
			set
			{
				Lot_Panier previousValue = this._Lot_Panier.Entity;
				if (((previousValue != value) 
							|| (this._Lot_Panier.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Lot_Panier.Entity = null;
						previousValue.Enregistrement_Enregistrement.Remove(this);
					}
					this._Lot_Panier.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_Enregistrement.Add(this);
						// The basket's Id is copied at the moment of assignment; this setter does
						// not pick up a later change to the basket's Id.
						this._IdPanier = value.Id;
					}
					else
					{
						this._IdPanier = default(Nullable<int>);
					}
					this.SendPropertyChanged("Lot_Panier");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Enregistrement_TypeEnregistrement", Storage="_Enregistrement_Type", ThisKey="IdTypeEnregistrement", OtherKey="Id", IsForeignKey=true)]
		public Enregistrement_Type Enregistrement_Type
		{
			get
			{
				return this._Enregistrement_Type.Entity;
			}
			set
			{
				Enregistrement_Type previousValue = this._Enregistrement_Type.Entity;
				if (((previousValue != value) 
							|| (this._Enregistrement_Type.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Enregistrement_Type.Entity = null;
						previousValue.Enregistrement_Enregistrement.Remove(this);
					}
					this._Enregistrement_Type.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_Enregistrement.Add(this);
						// Byte key copied from the type; in the else branch
						// default(Nullable<byte>) is null, not zero.
						this._IdTypeEnregistrement = value.Id;
					}
					else
					{
						this._IdTypeEnregistrement = default(Nullable<byte>);
					}
					this.SendPropertyChanged("Enregistrement_Type");
				}
			}
		}
		
		/// <summary>
		/// The property is named after the user type, but the key it fills is
		/// IdUtilisateurValidationRED.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Enregistrement_UtilisateurValidationRED", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateurValidationRED", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Utilisateur Systeme_Utilisateur
		{
			get
			{
				return this._Systeme_Utilisateur.Entity;
			}
			set
			{
				Systeme_Utilisateur previousValue = this._Systeme_Utilisateur.Entity;
				if (((previousValue != value) 
							|| (this._Systeme_Utilisateur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Systeme_Utilisateur.Entity = null;
						previousValue.Enregistrement_Enregistrement.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_Enregistrement.Add(this);
						this._IdUtilisateurValidationRED = value.Id;
					}
					else
					{
						this._IdUtilisateurValidationRED = default(Nullable<int>);
					}
					this.SendPropertyChanged("Systeme_Utilisateur");
				}
			}
		}
		
		/// <summary>
		/// Non-owning side of a one-to-one link: no key is copied here because the fiche carries
		/// it, so the setter only moves the fiche's back-reference.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_Enregistrement", Storage="_Fiche_Enregistrement", ThisKey="Id", OtherKey="IdEnregistrement", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Enregistrement_Fiche Fiche_Enregistrement
		{
			get
			{
				return this._Fiche_Enregistrement.Entity;
			}
			set
			{
				Enregistrement_Fiche previousValue = this._Fiche_Enregistrement.Entity;
				if (((previousValue != value) 
							|| (this._Fiche_Enregistrement.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Fiche_Enregistrement.Entity = null;
						// This side is nulled first, so if clearing the old fiche's back-reference
						// leads back here, the nested call sees no change.
						previousValue.IdEnregistrementEnregistrement_Enregistrement = null;
					}
					this._Fiche_Enregistrement.Entity = value;
					if ((value != null))
					{
						// Points the new fiche back at this row; the fiche side holds the
						// IdEnregistrement key for this link.
						value.IdEnregistrementEnregistrement_Enregistrement = this;
					}
					this.SendPropertyChanged("Fiche_Enregistrement");
				}
			}
		}
		
		/// <summary>
		/// Same one-to-one pattern as Fiche_Enregistrement, for the deleted-fiche table; the unique
		/// association yields at most one row there for this Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FicheSupprime_Enregistrement", Storage="_Enregistrement_FicheSupprime", ThisKey="Id", OtherKey="IdEnregistrement", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Enregistrement_FicheSupprime Enregistrement_FicheSupprime
		{
			get
			{
				return this._Enregistrement_FicheSupprime.Entity;
			}
			set
			{
				Enregistrement_FicheSupprime previousValue = this._Enregistrement_FicheSupprime.Entity;
				if (((previousValue != value) 
							|| (this._Enregistrement_FicheSupprime.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Enregistrement_FicheSupprime.Entity = null;
						previousValue.Enregistrement_Enregistrement = null;
					}
					this._Enregistrement_FicheSupprime.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_Enregistrement = this;
					}
					this.SendPropertyChanged("Enregistrement_FicheSupprime");
				}
			}
		}
		
		/// <summary>
		/// Management rows whose IdEnregistrement equals this Id; Assign routes each change through
		/// the Gestion callbacks.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Gestion_Enregistrement", Storage="_Enregistrement_Gestion", ThisKey="Id", OtherKey="IdEnregistrement", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_Gestion> Enregistrement_Gestion
		{
			get
			{
				return this._Enregistrement_Gestion;
			}
			set
			{
				this._Enregistrement_Gestion.Assign(value);
			}
		}
		
		/// <summary>
		/// Lock rows joined the same way as Enregistrement_Gestion, through their IdEnregistrement
		/// column.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionLock_Enregistrement", Storage="_Enregistrement_GestionLock", ThisKey="Id", OtherKey="IdEnregistrement", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_GestionLock> Enregistrement_GestionLock
		{
			get
			{
				return this._Enregistrement_GestionLock;
			}
			set
			{
				this._Enregistrement_GestionLock.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Historique_Enregistrement", Storage="_Enregistrement_Historique", ThisKey="Id", OtherKey="IdEnregistrement", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_Historique> Enregistrement_Historique
		{
			get
			{
				return this._Enregistrement_Historique;
			}
			set
			{
				this._Enregistrement_Historique.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_HistoriqueUO_IdIdEnregistrement", Storage="_Enregistrement_HistoriqueUO", ThisKey="Id", OtherKey="IdEnregistrement", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_HistoriqueUO> Enregistrement_HistoriqueUO
		{
			get
			{
				return this._Enregistrement_HistoriqueUO;
			}
			set
			{
				this._Enregistrement_HistoriqueUO.Assign(value);
			}
		}
		
		/// <summary>
		/// Joined on the child's IdISU, so its callbacks use the child's IdISU-side reference
		/// rather than Enregistrement_Enregistrement, which belongs to the
		/// Enregistrement_HistoriqueUO set.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_HistoriqueUO_IdISU", Storage="_HistoriqueUO_IdISU", ThisKey="Id", OtherKey="IdISU", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_HistoriqueUO> HistoriqueUO_IdISU
		{
			get
			{
				return this._HistoriqueUO_IdISU;
			}
			set
			{
				this._HistoriqueUO_IdISU.Assign(value);
			}
		}
		
		/// <summary>
		/// One-to-one with the redaction table, the same pattern as Enregistrement_FicheSupprime:
		/// this side stores only the entity, the redaction row holds the key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Redaction_Enregistrement", Storage="_Enregistrement_Redaction", ThisKey="Id", OtherKey="IdEnregistrement", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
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
						previousValue.Enregistrement_Enregistrement = null;
					}
					this._Enregistrement_Redaction.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_Enregistrement = this;
					}
					this.SendPropertyChanged("Enregistrement_Redaction");
				}
			}
		}
		
		/// <summary>
		/// The three FluxAuto sets all join on the child's IdEnregistrement and differ only in
		/// child type.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FluxAutoAttenteMouvement_Enregistrement", Storage="_FluxAuto_FluxAutoAttenteMouvement", ThisKey="Id", OtherKey="IdEnregistrement", DeleteRule="NO ACTION")]
		public EntitySet<FluxAuto_FluxAutoAttenteMouvement> FluxAuto_FluxAutoAttenteMouvement
		{
			get
			{
				return this._FluxAuto_FluxAutoAttenteMouvement;
			}
			set
			{
				this._FluxAuto_FluxAutoAttenteMouvement.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FluxAutoMouvement_Enregistrement", Storage="_FluxAuto_FluxAutoMouvement", ThisKey="Id", OtherKey="IdEnregistrement", DeleteRule="NO ACTION")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FluxAutoPapierMouvement_Enregistrement", Storage="_FluxAuto_FluxAutoPapierMouvement", ThisKey="Id", OtherKey="IdEnregistrement", DeleteRule="NO ACTION")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierClientMouvement_Enregistrement", Storage="_ImportsFichiers_FichierClientMouvement", ThisKey="Id", OtherKey="IdEnregistrement", DeleteRule="NO ACTION")]
		public EntitySet<ImportsFichiers_FichierClientMouvement> ImportsFichiers_FichierClientMouvement
		{
			get
			{
				return this._ImportsFichiers_FichierClientMouvement;
			}
			set
			{
				this._ImportsFichiers_FichierClientMouvement.Assign(value);
			}
		}
		
		/// <summary>
		/// Joined on the child's IdIsuLie column, as are the cover and text file sets below; the
		/// other import sets use IdEnregistrement.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierCopiesNumeriques_Enregistrement", Storage="_ImportsFichiers_FichierCopiesNumeriques", ThisKey="Id", OtherKey="IdIsuLie", DeleteRule="NO ACTION")]
		public EntitySet<ImportsFichiers_FichierCopiesNumeriques> ImportsFichiers_FichierCopiesNumeriques
		{
			get
			{
				return this._ImportsFichiers_FichierCopiesNumeriques;
			}
			set
			{
				this._ImportsFichiers_FichierCopiesNumeriques.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierCouvertures_Enregistrement", Storage="_ImportsFichiers_FichierCouvertures", ThisKey="Id", OtherKey="IdIsuLie", DeleteRule="NO ACTION")]
		public EntitySet<ImportsFichiers_FichierCouvertures> ImportsFichiers_FichierCouvertures
		{
			get
			{
				return this._ImportsFichiers_FichierCouvertures;
			}
			set
			{
				this._ImportsFichiers_FichierCouvertures.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierONIXMouvement_Enregistrement", Storage="_ImportsFichiers_FichierONIXMouvement", ThisKey="Id", OtherKey="IdEnregistrement", DeleteRule="NO ACTION")]
		public EntitySet<ImportsFichiers_FichierONIXMouvement> ImportsFichiers_FichierONIXMouvement
		{
			get
			{
				return this._ImportsFichiers_FichierONIXMouvement;
			}
			set
			{
				this._ImportsFichiers_FichierONIXMouvement.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierONIXPapierMouvement_Enregistrement", Storage="_ImportsFichiers_FichierONIXPapierMouvement", ThisKey="Id", OtherKey="IdEnregistrement", DeleteRule="NO ACTION")]
		public EntitySet<ImportsFichiers_FichierONIXPapierMouvement> ImportsFichiers_FichierONIXPapierMouvement
		{
			get
			{
				return this._ImportsFichiers_FichierONIXPapierMouvement;
			}
			set
			{
				this._ImportsFichiers_FichierONIXPapierMouvement.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierPeterLangMouvement_Enregistrement", Storage="_ImportsFichiers_FichierPeterLangMouvement", ThisKey="Id", OtherKey="IdEnregistrement", DeleteRule="NO ACTION")]
		public EntitySet<ImportsFichiers_FichierPeterLangMouvement> ImportsFichiers_FichierPeterLangMouvement
		{
			get
			{
				return this._ImportsFichiers_FichierPeterLangMouvement;
			}
			set
			{
				this._ImportsFichiers_FichierPeterLangMouvement.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierTextes_Enregistrement", Storage="_ImportsFichiers_FichierTextes", ThisKey="Id", OtherKey="IdIsuLie", DeleteRule="NO ACTION")]
		public EntitySet<ImportsFichiers_FichierTextes> ImportsFichiers_FichierTextes
		{
			get
			{
				return this._ImportsFichiers_FichierTextes;
			}
			set
			{
				this._ImportsFichiers_FichierTextes.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_MiniNoticeMouvement_Enregistrement", Storage="_ImportsFichiers_MiniNoticeMouvement", ThisKey="Id", OtherKey="IdEnregistrement", DeleteRule="NO ACTION")]
		public EntitySet<ImportsFichiers_MiniNoticeMouvement> ImportsFichiers_MiniNoticeMouvement
		{
			get
			{
				return this._ImportsFichiers_MiniNoticeMouvement;
			}
			set
			{
				this._ImportsFichiers_MiniNoticeMouvement.Assign(value);
			}
		}
		
		/// <summary>
		/// Raised with an empty name before a mapped value, a reference or a child collection
		/// changes; this is the event a DataContext listens to so it can keep the original values.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after the change, carrying the name of the property that changed; the key fields
		/// written by reference setters do not raise it under their own names.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual so a derived type can add to or replace the notification; the null check skips
		/// the call when nothing has subscribed.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Allocates new arguments naming the property each time, unlike the changing side, which
		/// reuses one shared instance.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		/// <summary>
		/// Called by the EntitySet when a dialogue is added: first raises this row's
		/// PropertyChanging, since its collection is changing, then points the child at this row
		/// through the child's reference property.
		/// </summary>
		private void attach_Enregistrement_FicheDialogue(Enregistrement_FicheDialogue entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Enregistrement = this;
		}
		
		/// <summary>
		/// Called on removal; mirrors attach by clearing the child's reference on this association,
		/// after raising PropertyChanging for this row.
		/// </summary>
		private void detach_Enregistrement_FicheDialogue(Enregistrement_FicheDialogue entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Enregistrement = null;
		}
		
		private void attach_Enregistrement_ControleAction(Enregistrement_ControleAction entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Enregistrement = this;
		}
		
		private void detach_Enregistrement_ControleAction(Enregistrement_ControleAction entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Enregistrement = null;
		}
		
		private void attach_Enregistrement_ElementContenu(Enregistrement_ElementContenu entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Enregistrement = this;
		}
		
		private void detach_Enregistrement_ElementContenu(Enregistrement_ElementContenu entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Enregistrement = null;
		}
		
		/// <summary>
		/// Each attach and detach pair below follows the same order: notify this row first, then
		/// set or clear the child's reference, so the tracker sees this row as changing before the
		/// child moves.
		/// </summary>
		private void attach_Enregistrement_Gestion(Enregistrement_Gestion entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Enregistrement = this;
		}
		
		private void detach_Enregistrement_Gestion(Enregistrement_Gestion entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Enregistrement = null;
		}
		
		private void attach_Enregistrement_GestionLock(Enregistrement_GestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Enregistrement = this;
		}
		
		private void detach_Enregistrement_GestionLock(Enregistrement_GestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Enregistrement = null;
		}
		
		private void attach_Enregistrement_Historique(Enregistrement_Historique entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Enregistrement = this;
		}
		
		private void detach_Enregistrement_Historique(Enregistrement_Historique entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Enregistrement = null;
		}
		
		private void attach_Enregistrement_HistoriqueUO(Enregistrement_HistoriqueUO entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Enregistrement = this;
		}
		
		private void detach_Enregistrement_HistoriqueUO(Enregistrement_HistoriqueUO entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Enregistrement = null;
		}
		
		/// <summary>
		/// Because this set joins on IdISU, the callback sets IdISUEnregistrement_Enregistrement,
		/// the child's second reference to this type; using Enregistrement_Enregistrement here
		/// would move the child in the other collection instead.
		/// </summary>
		private void attach_HistoriqueUO_IdISU(Enregistrement_HistoriqueUO entity)
		{
			this.SendPropertyChanging();
			entity.IdISUEnregistrement_Enregistrement = this;
		}
		
		/// <summary>
		/// Clears only the IdISU-side reference, leaving the child's IdEnregistrement-side link to
		/// this or another row untouched.
		/// </summary>
		private void detach_HistoriqueUO_IdISU(Enregistrement_HistoriqueUO entity)
		{
			this.SendPropertyChanging();
			entity.IdISUEnregistrement_Enregistrement = null;
		}
		
		private void attach_FluxAuto_FluxAutoAttenteMouvement(FluxAuto_FluxAutoAttenteMouvement entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Enregistrement = this;
		}
		
		private void detach_FluxAuto_FluxAutoAttenteMouvement(FluxAuto_FluxAutoAttenteMouvement entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Enregistrement = null;
		}
		
		private void attach_FluxAuto_FluxAutoMouvement(FluxAuto_FluxAutoMouvement entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Enregistrement = this;
		}
		
		private void detach_FluxAuto_FluxAutoMouvement(FluxAuto_FluxAutoMouvement entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Enregistrement = null;
		}
		
		private void attach_FluxAuto_FluxAutoPapierMouvement(FluxAuto_FluxAutoPapierMouvement entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Enregistrement = this;
		}
		
		private void detach_FluxAuto_FluxAutoPapierMouvement(FluxAuto_FluxAutoPapierMouvement entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Enregistrement = null;
		}
		
		private void attach_ImportsFichiers_FichierClientMouvement(ImportsFichiers_FichierClientMouvement entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Enregistrement = this;
		}
		
		private void detach_ImportsFichiers_FichierClientMouvement(ImportsFichiers_FichierClientMouvement entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Enregistrement = null;
		}
		
		/// <summary>
		/// Although this set joins on IdIsuLie, the child's reference property is still named
		/// Enregistrement_Enregistrement.
		/// </summary>
		private void attach_ImportsFichiers_FichierCopiesNumeriques(ImportsFichiers_FichierCopiesNumeriques entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Enregistrement = this;
		}
		
		private void detach_ImportsFichiers_FichierCopiesNumeriques(ImportsFichiers_FichierCopiesNumeriques entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Enregistrement = null;
		}
		
		private void attach_ImportsFichiers_FichierCouvertures(ImportsFichiers_FichierCouvertures entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Enregistrement = this;
		}
		
		private void detach_ImportsFichiers_FichierCouvertures(ImportsFichiers_FichierCouvertures entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Enregistrement = null;
		}
		
		private void attach_ImportsFichiers_FichierONIXMouvement(ImportsFichiers_FichierONIXMouvement entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Enregistrement = this;
		}
		
		private void detach_ImportsFichiers_FichierONIXMouvement(ImportsFichiers_FichierONIXMouvement entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Enregistrement = null;
		}
		
		private void attach_ImportsFichiers_FichierONIXPapierMouvement(ImportsFichiers_FichierONIXPapierMouvement entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Enregistrement = this;
		}
		
		private void detach_ImportsFichiers_FichierONIXPapierMouvement(ImportsFichiers_FichierONIXPapierMouvement entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Enregistrement = null;
		}
		
		/// <summary>
		/// Attach and detach for PeterLang import rows, joined on IdEnregistrement like the ONIX
		/// sets above.
		/// </summary>
		private void attach_ImportsFichiers_FichierPeterLangMouvement(ImportsFichiers_FichierPeterLangMouvement entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Enregistrement = this;
		}
		
		private void detach_ImportsFichiers_FichierPeterLangMouvement(ImportsFichiers_FichierPeterLangMouvement entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Enregistrement = null;
		}
		
		private void attach_ImportsFichiers_FichierTextes(ImportsFichiers_FichierTextes entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Enregistrement = this;
		}
		
		private void detach_ImportsFichiers_FichierTextes(ImportsFichiers_FichierTextes entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Enregistrement = null;
		}
		
		/// <summary>
		/// Last pair, for mini-notice import rows; wired in the constructor like every other set,
		/// so Add and Remove on ImportsFichiers_MiniNoticeMouvement reach it.
		/// </summary>
		private void attach_ImportsFichiers_MiniNoticeMouvement(ImportsFichiers_MiniNoticeMouvement entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Enregistrement = this;
		}
		
		/// <summary>
		/// Leaves the removed mini-notice row with no reference to this record on this association.
		/// </summary>
		private void detach_ImportsFichiers_MiniNoticeMouvement(ImportsFichiers_MiniNoticeMouvement entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Enregistrement = null;
		}
	}
}
#pragma warning restore 1591
