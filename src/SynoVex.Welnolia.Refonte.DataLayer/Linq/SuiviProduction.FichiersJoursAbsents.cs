/*
 * Maps LINQ to SQL entity classes onto tables of the SuiviProduction schema. Three of the classes
 * share the same six columns: an identity Id, a name, a VarBinary payload, two dates and a bit
 * flag. The other two map Parametre_Absent_Raison and Parametre_Jour_Ferie. Column and association
 * attributes tell the DataContext how each property maps to SQL types, keys and relationships. In
 * the notifying classes, setters write only changed values, raising PropertyChanging before the
 * write and PropertyChanged after it. The two parameter classes keep a foreign-key field and an
 * EntityRef to Systeme_Utilisateur in step, and their EntitySet callbacks set the back-reference
 * on child planning rows as they are added or removed.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System;
	using System.CodeDom.Compiler;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Data.Common;
	using System.Data;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data.SqlClient;
	using System.Runtime.CompilerServices;
	
	
	/// <summary>
	/// Database Table: [SuiviProduction].[Fichiers]
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="SuiviProduction.Fichiers")]
	public class SuiviProduction_Fichiers : EntityBase, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
	{
		
		#region Private fields
		
		/// <summary>
		/// The Storage names in the column attributes point LINQ to SQL at these fields directly,
		/// so rows loaded from the database fill them without going through the setters or raising
		/// change events.
		/// </summary>
		private int _Id;
		
		private string _Nom;
		
		/// <summary>
		/// Holds the VarBinary(MAX) payload; the column is NOT NULL and mapped with
		/// CanBeNull=false, so it needs a value before the row is inserted.
		/// </summary>
		private global::System.Data.Linq.Binary _Data;
		
		private System.DateTime _DateCreation;
		
		/// <summary>
		/// Nullable to match the nullable DateTime column; null is stored as SQL NULL.
		/// </summary>
		private System.Nullable<System.DateTime> _DateMiseAJour;
		
		private bool _Temporaire;
        #endregion

        #region Default constructor
        /// <summary>
        /// LINQ to SQL creates entities through this parameterless constructor when materializing
        /// rows; until then Id is 0, Nom and Data are null and Temporaire is false.
        /// </summary>
        public SuiviProduction_Fichiers()
		{
		}
		#endregion
		
		#region Public properties

		/// <summary>
		/// IsDbGenerated leaves Id out of the INSERT, and AutoSync.OnInsert copies the identity
		/// value SQL Server assigns back into _Id after SubmitChanges inserts the row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=global::System.Data.Linq.Mapping.AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Id
		{
			get
			{
				return this._Id;
			}

			set
			{
				// Reassigning the current value raises no events, so the entity is not marked as
				// modified.
				if ((this._Id != value))
				{
					// PropertyChanging must fire before the field is written, because a listening
					// DataContext copies the original values at that point; writing first would
					// lose the old value used for the UPDATE's concurrency check.
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Nom", DbType="NVarChar(255) NOT NULL", CanBeNull=false)]
		public string Nom
		{
			get
			{
				return this._Nom;
			}

			set
			{
				// String inequality compares contents, so assigning an equal string from another
				// source changes nothing and raises no events.
				if ((this._Nom != value))
				{
					this.SendPropertyChanging();
					this._Nom = value;
					this.SendPropertyChanged("Nom");
				}
			}
		}

		/// <summary>
		/// UpdateCheck.Never keeps this blob out of the WHERE clause of optimistic-concurrency
		/// checks on update and delete, so the stored payload is never compared; a concurrent
		/// change to this column alone goes undetected.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Data", DbType="VarBinary(MAX) NOT NULL", CanBeNull=false, UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public global::System.Data.Linq.Binary Data
		{
			get
			{
				return this._Data;
			}

			set
			{
				// Binary's != operator compares byte contents, not references, so a new Binary
				// holding the same bytes counts as unchanged.
				if ((this._Data != value))
				{
					this.SendPropertyChanging();
					this._Data = value;
					this.SendPropertyChanged("Data");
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateMiseAJour", DbType="DateTime")]
		public System.Nullable<System.DateTime> DateMiseAJour
		{
			get
			{
				return this._DateMiseAJour;
			}

			set
			{
				// Nullable comparison treats null versus a date as different and null versus null
				// as equal, so clearing an already empty value raises nothing.
				if ((this._DateMiseAJour != value))
				{
					this.SendPropertyChanging();
					this._DateMiseAJour = value;
					this.SendPropertyChanged("DateMiseAJour");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Temporaire", DbType="Bit NOT NULL")]
		public bool Temporaire
		{
			get
			{
				return this._Temporaire;
			}

			set
			{
				if ((this._Temporaire != value))
				{
					this.SendPropertyChanging();
					this._Temporaire = value;
					this.SendPropertyChanged("Temporaire");
				}
			}
		}
		#endregion
		
		#region PropertyChanging/Changed
		/// <summary>
		/// One shared args object with an empty property name serves every PropertyChanging call;
		/// subscribers learn that this entity is about to change, not which property.
		/// </summary>
		private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		
		public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// With no subscriber this does nothing, so setters on a detached entity only write the
		/// field.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
                this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Builds a new args object per call carrying the name passed by the setter, e.g. "Nom";
		/// the string must match the property name for listeners that filter on it.
		/// </summary>
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}

		#endregion
	}
}

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Linq.Expressions;

    /// <summary>
    /// Database Table: [SuiviProduction].[Fichiers_20260115]
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name = "SuiviProduction.Fichiers_20260115")]
    public class SuiviProduction_Fichiers_20260115 : EntityBase
    {

        #region Private fields

        /// <summary>
        /// Fields mirror SuiviProduction_Fichiers, but this class implements neither
        /// change-notification interface, so LINQ to SQL tracks its changes by comparing against a
        /// copy of the original values instead of listening for events.
        /// </summary>
        private int _Id;

        private string _Nom;

        private global::System.Data.Linq.Binary _Data;

        private System.DateTime _DateCreation;

        private System.Nullable<System.DateTime> _DateMiseAJour;

        private bool _Temporaire;
        #endregion

        #region Default constructor
        /// <summary>
        /// Only field defaults apply here; Id stays 0 until the database supplies it.
        /// </summary>
        public SuiviProduction_Fichiers_20260115()
        {
        }
        #endregion

        #region Public properties

        /// <summary>
        /// AutoSync.Always re-reads Id from the database after both inserts and updates; unlike the
        /// other classes, this attribute sets no IsPrimaryKey.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Id", AutoSync = global::System.Data.Linq.Mapping.AutoSync.Always, DbType = "Int NOT NULL IDENTITY", IsDbGenerated = true)]
        public int Id
        {
            get
            {
                return this._Id;
            }

            set
            {
                // The guard only skips a redundant write; no events exist here, so the context
                // finds changes by snapshot comparison.
                if ((this._Id != value))
                {
                    this._Id = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Nom", DbType = "NVarChar(255) NOT NULL", CanBeNull = false)]
        public string Nom
        {
            get
            {
                return this._Nom;
            }

            set
            {
                if ((this._Nom != value))
                {
                    this._Nom = value;
                }
            }
        }

        /// <summary>
        /// As in SuiviProduction_Fichiers, the payload is excluded from concurrency checks on
        /// update and delete.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Data", DbType = "VarBinary(MAX) NOT NULL", CanBeNull = false, UpdateCheck = global::System.Data.Linq.Mapping.UpdateCheck.Never)]
        public global::System.Data.Linq.Binary Data
        {
            get
            {
                return this._Data;
            }

            set
            {
                // Binary compares byte contents, so equal bytes in a new instance are not written.
                if ((this._Data != value))
                {
                    this._Data = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_DateCreation", DbType = "DateTime NOT NULL")]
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
                    this._DateCreation = value;
                }
            }
        }

        /// <summary>
        /// Nullable DateTime mapped to a nullable column; null is stored as SQL NULL.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_DateMiseAJour", DbType = "DateTime")]
        public System.Nullable<System.DateTime> DateMiseAJour
        {
            get
            {
                return this._DateMiseAJour;
            }

            set
            {
                if ((this._DateMiseAJour != value))
                {
                    this._DateMiseAJour = value;
                }
            }
        }

        /// <summary>
        /// Bit NOT NULL column; a new instance holds false until set.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Temporaire", DbType = "Bit NOT NULL")]
        public bool Temporaire
        {
            get
            {
                return this._Temporaire;
            }

            set
            {
                if ((this._Temporaire != value))
                {
                    this._Temporaire = value;
                }
            }
        }
        #endregion
    }
}

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Data;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Linq.Expressions;
	
	/// <summary>
	/// Database Table: [SuiviProduction].[Fichiersold]
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="SuiviProduction.Fichiersold")]
	public class SuiviProduction_Fichiersold : EntityBase, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
	{
		
		#region Private fields
		
		/// <summary>
		/// Fields mirror SuiviProduction_Fichiers one for one; only the table name in the attribute
		/// differs.
		/// </summary>
		private int _Id;
		
		private string _Nom;
		
		private global::System.Data.Linq.Binary _Data;
		
		private System.DateTime _DateCreation;
		
		private System.Nullable<System.DateTime> _DateMiseAJour;
		
		private bool _Temporaire;
		#endregion

		#region Default constructor
		/// <summary>
		/// Parameterless constructor used by LINQ to SQL to materialize rows; fields keep their
		/// defaults.
		/// </summary>
		public SuiviProduction_Fichiersold()
		{
		}
		#endregion
		
		#region Public properties

		/// <summary>
		/// The identity value is generated by SQL Server and copied back into _Id after insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=global::System.Data.Linq.Mapping.AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Id
		{
			get
			{
				return this._Id;
			}

			set
			{
				// No events when the value is unchanged.
				if ((this._Id != value))
				{
					// Fired before the write so a listening context can save the original value.
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Nom", DbType="NVarChar(255) NOT NULL", CanBeNull=false)]
		public string Nom
		{
			get
			{
				return this._Nom;
			}

			set
			{
				if ((this._Nom != value))
				{
					this.SendPropertyChanging();
					this._Nom = value;
					this.SendPropertyChanged("Nom");
				}
			}
		}

		/// <summary>
		/// Payload excluded from concurrency checks, as in the other file tables.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Data", DbType="VarBinary(MAX) NOT NULL", CanBeNull=false, UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public global::System.Data.Linq.Binary Data
		{
			get
			{
				return this._Data;
			}

			set
			{
				// Byte-content comparison via Binary's operator.
				if ((this._Data != value))
				{
					this.SendPropertyChanging();
					this._Data = value;
					this.SendPropertyChanged("Data");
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateMiseAJour", DbType="DateTime")]
		public System.Nullable<System.DateTime> DateMiseAJour
		{
			get
			{
				return this._DateMiseAJour;
			}

			set
			{
				// Null versus null counts as equal, so no events fire.
				if ((this._DateMiseAJour != value))
				{
					this.SendPropertyChanging();
					this._DateMiseAJour = value;
					this.SendPropertyChanged("DateMiseAJour");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Temporaire", DbType="Bit NOT NULL")]
		public bool Temporaire
		{
			get
			{
				return this._Temporaire;
			}

			set
			{
				if ((this._Temporaire != value))
				{
					this.SendPropertyChanging();
					this._Temporaire = value;
					this.SendPropertyChanged("Temporaire");
				}
			}
		}
		#endregion
		
		#region PropertyChanging/Changed
		/// <summary>
		/// Shared, property-less args reused for every PropertyChanging notification of this class.
		/// </summary>
		private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		
		public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// No-op when nobody is subscribed.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
                this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Passes the changed property's name to listeners.
		/// </summary>
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}

		#endregion
	}
}

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
    using System.Data;
    using System.Linq.Expressions;

    /// <summary>
    /// Database Table: [SuiviProduction].[Parametre_Absent_Raison]
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="SuiviProduction.Parametre_Absent_Raison")]
	public class SuiviProduction_Parametre_Absent_Raison : EntityBase, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
	{
		/// <summary>
		/// Declared before the fields but used the same way: one empty-name args instance shared by
		/// all PropertyChanging calls.
		/// </summary>
		private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		
		#region Private fields
		
		private int _Id;
		
		private string _Libelle;
		
		private System.DateTime _DateCreation;
		
		private System.Nullable<System.DateTime> _DateModification;
		
		private System.Nullable<int> _IdUtilisateurModification;
		
		/// <summary>
		/// Holds the deferred or assigned Systeme_Utilisateur; its HasLoadedOrAssignedValue flag
		/// decides whether the raw IdUtilisateurModification key may still be set directly.
		/// </summary>
		private global::System.Data.Linq.EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;
		
		/// <summary>
		/// Child rows whose AbsentApresMidi_IdRaison equals this Id, per the association on the
		/// SuiviProduction_Planning_Utilisateur property.
		/// </summary>
		private global::System.Data.Linq.EntitySet<SuiviProduction_Planning_Utilisateur> _SuiviProduction_Planning_Utilisateur;
		
		/// <summary>
		/// Child rows linked through AbsentMatin_IdRaison; a second set of the same type is needed
		/// because each planning row has two separate keys pointing at this table.
		/// </summary>
		private global::System.Data.Linq.EntitySet<SuiviProduction_Planning_Utilisateur> _SP_Planning_Utilisateur_AbsentMatin_Raison;
		#endregion


		#region Default constructor

		public SuiviProduction_Parametre_Absent_Raison()
		{
			// An empty EntityRef is neither loaded nor assigned, so the key setter stays usable
			// until the reference is read or assigned.
			this._Systeme_Utilisateur = default(global::System.Data.Linq.EntityRef<Systeme_Utilisateur>);
			// The callbacks run whenever a planning row is added to or removed from the set, and
			// set or clear the matching reference on that row.
			this._SuiviProduction_Planning_Utilisateur = new global::System.Data.Linq.EntitySet<SuiviProduction_Planning_Utilisateur>(new Action<SuiviProduction_Planning_Utilisateur>(this.attach_SuiviProduction_Planning_Utilisateur), new Action<SuiviProduction_Planning_Utilisateur>(this.detach_SuiviProduction_Planning_Utilisateur));
			this._SP_Planning_Utilisateur_AbsentMatin_Raison = new global::System.Data.Linq.EntitySet<SuiviProduction_Planning_Utilisateur>(new Action<SuiviProduction_Planning_Utilisateur>(this.attach_SP_Planning_Utilisateur_AbsentMatin_Raison), new Action<SuiviProduction_Planning_Utilisateur>(this.detach_SP_Planning_Utilisateur_AbsentMatin_Raison));
		}
		#endregion

		#region Public properties

		/// <summary>
		/// Identity key, copied back into _Id after insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=global::System.Data.Linq.Mapping.AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
        /// Non-nullable column limited to 120 characters; the length is not checked in this setter.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Libelle", DbType="NVarChar(120) NOT NULL", CanBeNull=false)]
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
					this.SendPropertyChanging();
					this._Libelle = value;
					this.SendPropertyChanged("Libelle");
				}
			}
		}

        /// <summary>
        /// NOT NULL column; a new instance holds DateTime's default until set.
        /// </summary>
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
        /// Nullable column; null is stored as SQL NULL.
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateurModification", DbType="Int")]
		public System.Nullable<int> IdUtilisateurModification
		{
			get
			{
				return this._IdUtilisateurModification;
			}

			set
			{
				if ((this._IdUtilisateurModification != value))
				{
					// Once the navigation property is loaded or assigned, changing the raw key
					// would let key and reference disagree, so this throws
					// ForeignKeyReferenceAlreadyHasValueException; change Systeme_Utilisateur
					// instead.
					if (this._Systeme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new global::System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdUtilisateurModification = value;
					this.SendPropertyChanged("IdUtilisateurModification");
				}
			}
		}
		
		/// <summary>
		/// IdUtilisateurModification on this row refers to Systeme_Utilisateur.Id, and IsForeignKey
		/// marks this side as the one holding the key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SP_Parametre_Absent_Raison_IdUtilisateurModification", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateurModification", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Utilisateur Systeme_Utilisateur
		{
			get
			{
				return this._Systeme_Utilisateur.Entity;
			}

			set
			{
				Systeme_Utilisateur previousValue = this._Systeme_Utilisateur.Entity;
				// Proceeds when the user differs or the reference was never loaded or assigned, so
				// assigning null to an untouched reference still marks it assigned and clears the
				// key.
				if (((previousValue != value) 
							|| (this._Systeme_Utilisateur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove so that if removal leads back
						// into this setter with null, previousValue is already null and the guard
						// stops the repeat.
						this._Systeme_Utilisateur.Entity = null;
						previousValue.SuiviProduction_Parametre_Absent_Raison.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						// Adds this row to the new user's collection so both sides of the
						// association agree in memory.
						value.SuiviProduction_Parametre_Absent_Raison.Add(this);
						// The key is copied from the user: assigning a user with Id 7 sets
						// _IdUtilisateurModification to 7, writing the field directly so the key
						// setter's exception and its separate event are bypassed.
						this._IdUtilisateurModification = value.Id;
					}
					else
					{
						// A null user clears the key to null.
						this._IdUtilisateurModification = default(Nullable<int>);
					}
					this.SendPropertyChanged("Systeme_Utilisateur");
				}
			}
		}
		
		/// <summary>
		/// Planning rows whose AbsentApresMidi_IdRaison equals this Id; DeleteRule mirrors the
		/// database's NO ACTION rule on that foreign key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SP_Planning_Utilisateur_AbsentApresMidi_Raison", Storage="_SuiviProduction_Planning_Utilisateur", ThisKey="Id", OtherKey="AbsentApresMidi_IdRaison", DeleteRule="NO ACTION")]
		public global::System.Data.Linq.EntitySet<SuiviProduction_Planning_Utilisateur> SuiviProduction_Planning_Utilisateur
		{
			get
			{
				return this._SuiviProduction_Planning_Utilisateur;
			}

			set
			{
				// Assign replaces the set's contents with the given items, running detach for rows
				// removed and attach for rows added.
				this._SuiviProduction_Planning_Utilisateur.Assign(value);
			}
		}
		
		/// <summary>
		/// Planning rows whose AbsentMatin_IdRaison equals this Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SP_Planning_Utilisateur_AbsentMatin_Raison", Storage="_SP_Planning_Utilisateur_AbsentMatin_Raison", ThisKey="Id", OtherKey="AbsentMatin_IdRaison", DeleteRule="NO ACTION")]
		public global::System.Data.Linq.EntitySet<SuiviProduction_Planning_Utilisateur> SP_Planning_Utilisateur_AbsentMatin_Raison
		{
			get
			{
				return this._SP_Planning_Utilisateur_AbsentMatin_Raison;
			}

			set
			{
				// Same replacement semantics as the other set, driving the morning-key callbacks.
				this._SP_Planning_Utilisateur_AbsentMatin_Raison.Assign(value);
			}
		}
		#endregion
		
		#region PropertyChanging/Changed

		public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// No-op without a subscriber; otherwise sends the shared empty-name args.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Sends the changed property's name.
		/// </summary>
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}

		#endregion
		
		#region EntitySet manipulation methods

		/// <summary>
		/// Marks this row as changing, then points the added planning row's afternoon-key reference
		/// at it; each set's callback must write the reference matching its OtherKey, or the child
		/// would be linked through the wrong column.
		/// </summary>
		private void attach_SuiviProduction_Planning_Utilisateur(SuiviProduction_Planning_Utilisateur entity)
		{
			this.SendPropertyChanging();
			entity.SuiviProduction_Parametre_Absent_Raison = this;
		}

		/// <summary>
		/// Clears the afternoon-key reference of a row removed from the set.
		/// </summary>
		private void detach_SuiviProduction_Planning_Utilisateur(SuiviProduction_Planning_Utilisateur entity)
		{
			this.SendPropertyChanging();
			entity.SuiviProduction_Parametre_Absent_Raison = null;
		}

		/// <summary>
		/// Points the added row's morning-key reference at this row.
		/// </summary>
		private void attach_SP_Planning_Utilisateur_AbsentMatin_Raison(SuiviProduction_Planning_Utilisateur entity)
		{
			this.SendPropertyChanging();
			entity.AbsentMatin_IdRaisonSuiviProduction_Parametre_Absent_Raison = this;
		}

		/// <summary>
		/// Clears the morning-key reference of a row removed from the set.
		/// </summary>
		private void detach_SP_Planning_Utilisateur_AbsentMatin_Raison(SuiviProduction_Planning_Utilisateur entity)
		{
			this.SendPropertyChanging();
			entity.AbsentMatin_IdRaisonSuiviProduction_Parametre_Absent_Raison = null;
		}
		#endregion
	}
}

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
    using System.Data;
    using System.Linq.Expressions;
    /// <summary>
    /// Database Table: [SuiviProduction].[Parametre_Jour_Ferie]
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="SuiviProduction.Parametre_Jour_Ferie")]
	public class SuiviProduction_Parametre_Jour_Ferie : EntityBase, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared empty-name args used by every PropertyChanging notification of this class.
		/// </summary>
		private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		
		#region Private fields
		
		private int _Id;
		
		/// <summary>
		/// Mois, Jour and Paques are nullable ints with no range check here; any int or null is
		/// stored as given.
		/// </summary>
		private System.Nullable<int> _Mois;
		
		private System.Nullable<int> _Jour;
		
		private System.Nullable<int> _Paques;
		
		private string _Libelle;
		
		/// <summary>
		/// Bit NOT NULL column; a new instance holds false until set.
		/// </summary>
		private bool _Coche;
		
		private System.DateTime _DateCreation;
		
		private System.Nullable<System.DateTime> _DateModification;
		
		private System.Nullable<int> _IdUtilisateurModification;
		
		/// <summary>
		/// Deferred or assigned Systeme_Utilisateur; once it holds a value, the raw key setter
		/// throws.
		/// </summary>
		private global::System.Data.Linq.EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;
		
		/// <summary>
		/// Planning days whose IdJourFerie equals this Id.
		/// </summary>
		private global::System.Data.Linq.EntitySet<SuiviProduction_Planning_Jour> _SuiviProduction_Planning_Jour;
		#endregion

		#region Default constructor

		public SuiviProduction_Parametre_Jour_Ferie()
		{
			// An empty EntityRef leaves the key settable directly until the reference is used.
			this._Systeme_Utilisateur = default(global::System.Data.Linq.EntityRef<Systeme_Utilisateur>);
			// The callbacks keep each planning day's reference in step as it is added to or
			// removed from the set.
			this._SuiviProduction_Planning_Jour = new global::System.Data.Linq.EntitySet<SuiviProduction_Planning_Jour>(new Action<SuiviProduction_Planning_Jour>(this.attach_SuiviProduction_Planning_Jour), new Action<SuiviProduction_Planning_Jour>(this.detach_SuiviProduction_Planning_Jour));
		}
		#endregion

		#region Public properties

		/// <summary>
		/// Identity key, generated by SQL Server and copied back after insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=global::System.Data.Linq.Mapping.AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Mois", DbType="Int")]
		public System.Nullable<int> Mois
		{
			get
			{
				return this._Mois;
			}

			set
			{
				// Null versus null is equal, and null versus a number is different.
				if ((this._Mois != value))
				{
					this.SendPropertyChanging();
					this._Mois = value;
					this.SendPropertyChanged("Mois");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Jour", DbType="Int")]
		public System.Nullable<int> Jour
		{
			get
			{
				return this._Jour;
			}

			set
			{
				if ((this._Jour != value))
				{
					this.SendPropertyChanging();
					this._Jour = value;
					this.SendPropertyChanged("Jour");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Paques", DbType="Int")]
		public System.Nullable<int> Paques
		{
			get
			{
				return this._Paques;
			}

			set
			{
				if ((this._Paques != value))
				{
					this.SendPropertyChanging();
					this._Paques = value;
					this.SendPropertyChanged("Paques");
				}
			}
		}

		/// <summary>
		/// Non-nullable column limited to 120 characters; the length is not checked here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Libelle", DbType="NVarChar(120) NOT NULL", CanBeNull=false)]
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
					this.SendPropertyChanging();
					this._Libelle = value;
					this.SendPropertyChanged("Libelle");
				}
			}
		}

		/// <summary>
		/// Unchanged assignments raise no events and do not mark the row modified.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Coche", DbType="Bit NOT NULL")]
		public bool Coche
		{
			get
			{
				return this._Coche;
			}

			set
			{
				if ((this._Coche != value))
				{
					this.SendPropertyChanging();
					this._Coche = value;
					this.SendPropertyChanged("Coche");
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateurModification", DbType="Int")]
		public System.Nullable<int> IdUtilisateurModification
		{
			get
			{
				return this._IdUtilisateurModification;
			}

			set
			{
				if ((this._IdUtilisateurModification != value))
				{
					// Throws once the navigation reference is loaded or assigned, so key and
					// reference cannot diverge; set Systeme_Utilisateur instead.
					if (this._Systeme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdUtilisateurModification = value;
					this.SendPropertyChanged("IdUtilisateurModification");
				}
			}
		}
		
		/// <summary>
		/// IdUtilisateurModification refers to Systeme_Utilisateur.Id, with the key held on this
		/// side.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SP_Parametre_Jour_Ferie_IdUtilisateurModification", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateurModification", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Utilisateur Systeme_Utilisateur
		{
			get
			{
				return this._Systeme_Utilisateur.Entity;
			}

			set
			{
				Systeme_Utilisateur previousValue = this._Systeme_Utilisateur.Entity;
				// Runs when the user differs or the reference is still untouched, so a first
				// assignment of null is also recorded.
				if (((previousValue != value) 
							|| (this._Systeme_Utilisateur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared before removal so a re-entry into this setter with null finds
						// nothing left to do.
						this._Systeme_Utilisateur.Entity = null;
						previousValue.SuiviProduction_Parametre_Jour_Ferie.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.SuiviProduction_Parametre_Jour_Ferie.Add(this);
						// Assigning a user with Id 12 sets the key to 12, written to the field
						// directly without the key setter's check or event.
						this._IdUtilisateurModification = value.Id;
					}
					else
					{
						// A null user resets the key to null.
						this._IdUtilisateurModification = default(Nullable<int>);
					}
					this.SendPropertyChanged("Systeme_Utilisateur");
				}
			}
		}
		
		/// <summary>
		/// Planning days whose IdJourFerie equals this Id; DeleteRule reflects the database's NO
		/// ACTION rule.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SP_Planning_Jour_IdJourFerie", Storage="_SuiviProduction_Planning_Jour", ThisKey="Id", OtherKey="IdJourFerie", DeleteRule="NO ACTION")]
		public global::System.Data.Linq.EntitySet<SuiviProduction_Planning_Jour> SuiviProduction_Planning_Jour
		{
			get
			{
				return this._SuiviProduction_Planning_Jour;
			}

			set
			{
				// Assign swaps in the given items, calling detach and attach for rows leaving and
				// joining.
				this._SuiviProduction_Planning_Jour.Assign(value);
			}
		}
		#endregion
		
		#region PropertyChanging/Changed

		public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// No-op without a subscriber.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Sends the changed property's name to listeners.
		/// </summary>
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}

		#endregion
		
		#region EntitySet manipulation methods

		/// <summary>
		/// Marks this row as changing, then sets the added planning day's reference to this row.
		/// </summary>
		private void attach_SuiviProduction_Planning_Jour(SuiviProduction_Planning_Jour entity)
		{
			this.SendPropertyChanging();
			entity.SuiviProduction_Parametre_Jour_Ferie = this;
		}

		/// <summary>
		/// Clears the reference of a planning day removed from the set.
		/// </summary>
		private void detach_SuiviProduction_Planning_Jour(SuiviProduction_Planning_Jour entity)
		{
			this.SendPropertyChanging();
			entity.SuiviProduction_Parametre_Jour_Ferie = null;
		}
		#endregion
	}
}
#pragma warning restore 1591
