/*
 * Maps one row of the Matiere.GeographiqueGestion table for LINQ to SQL. The row ties a
 * geographique entry, a block, and a user to a timestamp under a database-generated key. Each of
 * the three foreign keys exists twice: as a scalar column and as an EntityRef to the related
 * entity. Setting the reference updates the scalar field and moves this row between the related
 * entities' Matiere_GeographiqueGestion collections. Setting the scalar is refused once the
 * reference is loaded or assigned. Changing setters raise PropertyChanging before writing and
 * PropertyChanged after, so LINQ to SQL can record original values and see the edit.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.ComponentModel;

    [global::System.Data.Linq.Mapping.TableAttribute(Name = "Matiere.GeographiqueGestion")]
    public class Matiere_GeographiqueGestion : EntityBase, IEntityGestion, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One args instance is shared across all rows and every PropertyChanging call, avoiding an
        /// allocation per change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

        private int _Id;

        private int _IdGeographique;

        private short _IdBlockGestion;

        private System.DateTime _Quand;

        private int _IdUtilisateur;

        private EntityRef<Matiere_Geographique> _Matiere_Geographique;

        private EntityRef<Matiere_GeographiqueBlockGestion> _Matiere_GeographiqueBlockGestion;

        private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;

        /// <summary>
        /// All three references start with nothing loaded or assigned, so IdGeographique,
        /// IdBlockGestion and IdUtilisateur can be set directly on a new row.
        /// </summary>
        public Matiere_GeographiqueGestion()
        {
            this._Matiere_Geographique = default(EntityRef<Matiere_Geographique>);
            this._Matiere_GeographiqueBlockGestion = default(EntityRef<Matiere_GeographiqueBlockGestion>);
            this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
        }

        /// <summary>
        /// The identity Id is produced by the database. AutoSync.OnInsert has LINQ to SQL write it
        /// back into _Id once the insert completes, and until then a new row keeps 0.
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
                // An unchanged value returns before any event, so assigning the same Id does not
                // dirty the row.
                if ((this._Id != value))
                {
                    this.SendPropertyChanging();
                    this._Id = value;
                    this.SendPropertyChanged("Id");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_IdGeographique", DbType = "Int NOT NULL")]
        public int IdGeographique
        {
            get
            {
                return this._IdGeographique;
            }

            set
            {
                if ((this._IdGeographique != value))
                {
                    // Once Matiere_Geographique is loaded or assigned, only that reference may
                    // change the key. A direct write would leave the key and the referenced entity
                    // out of step, so it throws ForeignKeyReferenceAlreadyHasValueException.
                    // Writing the same number again passes because of the outer equality test.
                    if (this._Matiere_Geographique.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }

                    // Notifying before the write lets a listener still read the value being
                    // replaced.
                    this.SendPropertyChanging();
                    this._IdGeographique = value;
                    this.SendPropertyChanged("IdGeographique");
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
                    // The block key is locked by Matiere_GeographiqueBlockGestion in the same way,
                    // so change that reference rather than this number once it is set.
                    if (this._Matiere_GeographiqueBlockGestion.HasLoadedOrAssignedValue)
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
                // DateTime comparison looks only at ticks, so a timestamp that changes only its
                // Kind is ignored here and raises no events.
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
                    // The user key is guarded against a loaded or assigned Systeme_Utilisateur,
                    // like the other keys.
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

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "FK_GeographiqueGestion_Geographique", Storage = "_Matiere_Geographique", ThisKey = "IdGeographique", OtherKey = "Id", IsForeignKey = true)]
        public Matiere_Geographique Matiere_Geographique
        {
            get
            {
                return this._Matiere_Geographique.Entity;
            }

            set
            {
                Matiere_Geographique previousValue = this._Matiere_Geographique.Entity;
                // The first assignment always proceeds, even with an equal value such as null on
                // an unset reference, because HasLoadedOrAssignedValue is still false. That
                // assignment sets the flag and so locks IdGeographique. After that, only a
                // different entity gets through.
                if (((previousValue != value) || (this._Matiere_Geographique.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The reference is nulled before the old geographique's collection drops
                        // this row. If the removal re-enters this setter with null, the old and
                        // new values then match and the reference is assigned, so the nested call
                        // stops at the condition.
                        this._Matiere_Geographique.Entity = null;
                        previousValue.Matiere_GeographiqueGestion.Remove(this);
                    }

                    this._Matiere_Geographique.Entity = value;
                    if ((value != null))
                    {
                        value.Matiere_GeographiqueGestion.Add(this);
                        // Example: attaching a Matiere_Geographique with Id 15 adds this row to
                        // its Matiere_GeographiqueGestion collection and stores 15 in
                        // _IdGeographique through the field, so the guarded setter is bypassed and
                        // no IdGeographique event fires.
                        this._IdGeographique = value.Id;
                    }
                    else
                    {
                        // Detaching leaves the key at 0.
                        this._IdGeographique = default(int);
                    }

                    this.SendPropertyChanged("Matiere_Geographique");
                }
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "FK_GeographiqueGestion_GeographiqueBlockGestion", Storage = "_Matiere_GeographiqueBlockGestion", ThisKey = "IdBlockGestion", OtherKey = "Id", IsForeignKey = true)]
        public Matiere_GeographiqueBlockGestion Matiere_GeographiqueBlockGestion
        {
            get
            {
                return this._Matiere_GeographiqueBlockGestion.Entity;
            }

            set
            {
                Matiere_GeographiqueBlockGestion previousValue = this._Matiere_GeographiqueBlockGestion.Entity;
                // The block reference is synchronised the same way, with the related collection on
                // the block side.
                if (((previousValue != value) || (this._Matiere_GeographiqueBlockGestion.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Matiere_GeographiqueBlockGestion.Entity = null;
                        previousValue.Matiere_GeographiqueGestion.Remove(this);
                    }

                    // The new block is stored before being told to add this row, so during that
                    // Add the reference already points to it.
                    this._Matiere_GeographiqueBlockGestion.Entity = value;
                    if ((value != null))
                    {
                        value.Matiere_GeographiqueGestion.Add(this);
                        // The block's Id goes straight into the short field. A direct
                        // IdBlockGestion write would throw now that the reference is assigned.
                        this._IdBlockGestion = value.Id;
                    }
                    else
                    {
                        // A null block resets the key to 0.
                        this._IdBlockGestion = default(short);
                    }

                    this.SendPropertyChanged("Matiere_GeographiqueBlockGestion");
                }
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "FK_GeographiqueGestion_Utilisateur", Storage = "_Systeme_Utilisateur", ThisKey = "IdUtilisateur", OtherKey = "Id", IsForeignKey = true)]
        public Systeme_Utilisateur Systeme_Utilisateur
        {
            get
            {
                return this._Systeme_Utilisateur.Entity;
            }

            set
            {
                Systeme_Utilisateur previousValue = this._Systeme_Utilisateur.Entity;
                // The user reference uses the same test: a different user, or the first assignment
                // of any value.
                if (((previousValue != value) || (this._Systeme_Utilisateur.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Systeme_Utilisateur.Entity = null;
                        // The previous user's Matiere_GeographiqueGestion collection loses this
                        // row after the reference is cleared, so a nested call back finds nothing
                        // left to undo.
                        previousValue.Matiere_GeographiqueGestion.Remove(this);
                    }

                    this._Systeme_Utilisateur.Entity = value;
                    if ((value != null))
                    {
                        value.Matiere_GeographiqueGestion.Add(this);
                        // Copies the new user's Id into the field. IdUtilisateur reflects it at
                        // once, and only the Systeme_Utilisateur event below is raised.
                        this._IdUtilisateur = value.Id;
                    }
                    else
                    {
                        // Without a user, the key becomes 0.
                        this._IdUtilisateur = default(int);
                    }

                    this.SendPropertyChanged("Systeme_Utilisateur");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised at the start of every effective change, without naming a property. LINQ to SQL
        /// uses this INotifyPropertyChanging notice to keep the original values it compares against
        /// when submitting.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Raised last in each setter. It names the scalar property, or the association property
        /// when a reference was replaced, and builds fresh args each time.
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
