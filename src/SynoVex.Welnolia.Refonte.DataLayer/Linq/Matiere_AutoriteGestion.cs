/*
 * Maps one row of the Matiere.AutoriteGestion table for LINQ to SQL, linking an autorite, a block,
 * and a user with a timestamp under an identity key. For each foreign key the class holds both the
 * raw column value and an EntityRef to the related entity. The association setters keep the two
 * consistent and maintain the related entity's Matiere_AutoriteGestion collection from this side.
 * The raw key setters throw once their reference has been loaded or assigned. Setters that change
 * a value raise PropertyChanging before the write and PropertyChanged after it, giving LINQ to SQL
 * what it needs to track edits.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;

    [global::System.Data.Linq.Mapping.TableAttribute(Name = "Matiere.AutoriteGestion")]
    public class Matiere_AutoriteGestion : EntityBase, IEntityGestion, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Created once per type and reused by every PropertyChanging call, so no args object is
        /// allocated per change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

        private int _Id;

        private int _IdAutorite;

        private short _IdBlockGestion;

        private System.DateTime _Quand;

        private int _IdUtilisateur;

        private EntityRef<Matiere_Autorite> _Matiere_Autorite;

        private EntityRef<Matiere_AutoriteBlockGestion> _Matiere_AutoriteBlockGestion;

        private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;

        /// <summary>
        /// A default EntityRef has neither a loaded nor an assigned entity, which keeps every key
        /// setter open until a related row is attached.
        /// </summary>
        public Matiere_AutoriteGestion()
        {
            this._Matiere_Autorite = default(EntityRef<Matiere_Autorite>);
            this._Matiere_AutoriteBlockGestion = default(EntityRef<Matiere_AutoriteBlockGestion>);
            this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
        }

        /// <summary>
        /// Id is an identity generated by the database and is not written by insert.
        /// AutoSync.OnInsert makes LINQ to SQL refresh _Id from the database after the row is
        /// inserted.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Id", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int Id
        {
            get
            {
                return this._Id;
            }

            set
            {
                // Equal values skip both events, so assigning the current Id is a no-op for change
                // tracking.
                if ((this._Id != value))
                {
                    this.SendPropertyChanging();
                    this._Id = value;
                    this.SendPropertyChanged("Id");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_IdAutorite", DbType = "Int NOT NULL")]
        public int IdAutorite
        {
            get
            {
                return this._IdAutorite;
            }

            set
            {
                if ((this._IdAutorite != value))
                {
                    // Throws ForeignKeyReferenceAlreadyHasValueException when Matiere_Autorite is
                    // already loaded or assigned, since changing only the number would leave it
                    // pointing at a different row than the reference. Because the check sits after
                    // the equality test, reassigning the same number is allowed.
                    if (this._Matiere_Autorite.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }

                    // The changing notice precedes the write, so a tracker can capture the
                    // original value.
                    this.SendPropertyChanging();
                    this._IdAutorite = value;
                    this.SendPropertyChanged("IdAutorite");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_IdBlockGestion", DbType = "SmallInt NOT NULL")]
        public short IdBlockGestion
        {
            get
            {
                return this._IdBlockGestion;
            }

            set
            {
                if ((this._IdBlockGestion != value))
                {
                    // The short block key is guarded by the Matiere_AutoriteBlockGestion reference
                    // in the same way.
                    if (this._Matiere_AutoriteBlockGestion.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }

                    this.SendPropertyChanging();
                    this._IdBlockGestion = value;
                    this.SendPropertyChanged("IdBlockGestion");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Quand", DbType = "DateTime NOT NULL")]
        public System.DateTime Quand
        {
            get
            {
                return this._Quand;
            }

            set
            {
                // DateTime equality compares ticks only, so a timestamp that differs only in Kind
                // is treated as unchanged and raises nothing.
                if ((this._Quand != value))
                {
                    this.SendPropertyChanging();
                    this._Quand = value;
                    this.SendPropertyChanged("Quand");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_IdUtilisateur", DbType = "Int NOT NULL")]
        public int IdUtilisateur
        {
            get
            {
                return this._IdUtilisateur;
            }

            set
            {
                if ((this._IdUtilisateur != value))
                {
                    // The same guard applies to the user key and the Systeme_Utilisateur
                    // reference.
                    if (this._Systeme_Utilisateur.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }

                    this.SendPropertyChanging();
                    this._IdUtilisateur = value;
                    this.SendPropertyChanged("IdUtilisateur");
                }
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "FK_AutoriteGestion_Autorite", Storage = "_Matiere_Autorite", ThisKey = "IdAutorite", OtherKey = "Id", IsForeignKey = true)]
        public Matiere_Autorite Matiere_Autorite
        {
            get
            {
                return this._Matiere_Autorite.Entity;
            }

            set
            {
                Matiere_Autorite previousValue = this._Matiere_Autorite.Entity;
                // The condition is true when a different entity is assigned, or on the first
                // assignment of any value, including null to an unset reference. That first
                // assignment flips HasLoadedOrAssignedValue, after which IdAutorite can no longer
                // be set directly.
                if (((previousValue != value) || (this._Matiere_Autorite.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // Clearing the reference first means any call back into this setter from
                        // the old autorite's collection removal sees null both before and after,
                        // with the reference already assigned, and exits without further work.
                        this._Matiere_Autorite.Entity = null;
                        previousValue.Matiere_AutoriteGestion.Remove(this);
                    }

                    this._Matiere_Autorite.Entity = value;
                    if ((value != null))
                    {
                        value.Matiere_AutoriteGestion.Add(this);
                        // Example: assigning a Matiere_Autorite whose Id is 7 sets _IdAutorite to
                        // 7 through the field, bypassing the guarded IdAutorite setter, so only
                        // the Matiere_Autorite change event fires.
                        this._IdAutorite = value.Id;
                    }
                    else
                    {
                        // With no autorite attached, the key falls back to 0.
                        this._IdAutorite = default(int);
                    }

                    this.SendPropertyChanged("Matiere_Autorite");
                }
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "FK_AutoriteGestion_AutoriteBlockGestion", Storage = "_Matiere_AutoriteBlockGestion", ThisKey = "IdBlockGestion", OtherKey = "Id", IsForeignKey = true)]
        public Matiere_AutoriteBlockGestion Matiere_AutoriteBlockGestion
        {
            get
            {
                return this._Matiere_AutoriteBlockGestion.Entity;
            }

            set
            {
                Matiere_AutoriteBlockGestion previousValue = this._Matiere_AutoriteBlockGestion.Entity;
                // The block reference follows the same steps: leave the old block's
                // Matiere_AutoriteGestion collection, join the new one, then copy its Id.
                if (((previousValue != value) || (this._Matiere_AutoriteBlockGestion.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Matiere_AutoriteBlockGestion.Entity = null;
                        previousValue.Matiere_AutoriteGestion.Remove(this);
                    }

                    this._Matiere_AutoriteBlockGestion.Entity = value;
                    if ((value != null))
                    {
                        value.Matiere_AutoriteGestion.Add(this);
                        // The block's Id is stored directly in the short field, with no
                        // IdBlockGestion event.
                        this._IdBlockGestion = value.Id;
                    }
                    else
                    {
                        // Detaching the block resets the key to 0.
                        this._IdBlockGestion = default(short);
                    }

                    this.SendPropertyChanged("Matiere_AutoriteBlockGestion");
                }
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "FK_AutoriteGestion_Utilisateur", Storage = "_Systeme_Utilisateur", ThisKey = "IdUtilisateur", OtherKey = "Id", IsForeignKey = true)]
        public Systeme_Utilisateur Systeme_Utilisateur
        {
            get
            {
                return this._Systeme_Utilisateur.Entity;
            }

            set
            {
                Systeme_Utilisateur previousValue = this._Systeme_Utilisateur.Entity;
                // The user reference follows the same pattern. A user assigned here gains this row
                // in its Matiere_AutoriteGestion collection, and the previous user loses it.
                if (((previousValue != value) || (this._Systeme_Utilisateur.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Systeme_Utilisateur.Entity = null;
                        previousValue.Matiere_AutoriteGestion.Remove(this);
                    }

                    this._Systeme_Utilisateur.Entity = value;
                    if ((value != null))
                    {
                        value.Matiere_AutoriteGestion.Add(this);
                        // Copies the new user's Id into the backing field, so IdUtilisateur reads
                        // it at once without raising its own event.
                        this._IdUtilisateur = value.Id;
                    }
                    else
                    {
                        // A null user leaves the key at 0.
                        this._IdUtilisateur = default(int);
                    }

                    this.SendPropertyChanged("Systeme_Utilisateur");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Every setter calls this before changing a field, using the shared args that name no
        /// property. LINQ to SQL relies on this notice to snapshot the entity before its first
        /// modification.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Called after each write with the name of the property that changed, or the association
        /// name when a reference was set.
        /// </summary>
        protected virtual void SendPropertyChanged(string propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
