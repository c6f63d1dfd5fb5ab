/*
 * Maps a row of ImportsFichiers.FichierONIXSuppression that is tied to two rows of
 * ImportsFichiers_FichierONIXMouvement. IdMouvement is the primary key and also a one-to-one
 * foreign key. The nullable IdDernierMouvement is a many-to-one foreign key whose movement lists
 * this row in its ImportsFichiers_FichierONIXSuppression collection. Each reference setter updates
 * the movement's side and copies its Id into the matching key field, and each key setter throws
 * once its reference is loaded or assigned. Every setter raises PropertyChanging before and
 * PropertyChanged after a real change.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    [global::System.Data.Linq.Mapping.TableAttribute(Name = "ImportsFichiers.FichierONIXSuppression")]
    public class ImportsFichiers_FichierONIXSuppression : EntityBase, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Primary key, and the foreign key of the IdMouvementImportsFichiers_FichierONIXMouvement
        /// reference, not of the field named _ImportsFichiers_FichierONIXMouvement.
        /// </summary>
        private int _IdMouvement;
        private int _IdEnregistrement;
        /// <summary>
        /// Nullable foreign key of the _ImportsFichiers_FichierONIXMouvement reference; null means
        /// no movement is linked through it.
        /// </summary>
        private System.Nullable<int> _IdDernierMouvement;
        private System.DateTime _QuandSuppression;
        private System.DateTime _QuandCreation;
        private System.Nullable<System.DateTime> _DateParution;
        private System.Nullable<byte> _IdDisponibilite;
        /// <summary>
        /// Despite its name this EntityRef follows IdDernierMouvement, while the next one follows
        /// IdMouvement.
        /// </summary>
        private EntityRef<ImportsFichiers_FichierONIXMouvement> _ImportsFichiers_FichierONIXMouvement;
        private EntityRef<ImportsFichiers_FichierONIXMouvement> _IdMouvementImportsFichiers_FichierONIXMouvement;
        public ImportsFichiers_FichierONIXSuppression()
        {
            this._ImportsFichiers_FichierONIXMouvement = default(EntityRef<ImportsFichiers_FichierONIXMouvement>);
            this._IdMouvementImportsFichiers_FichierONIXMouvement = default(EntityRef<ImportsFichiers_FichierONIXMouvement>);
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_IdMouvement", DbType = "Int NOT NULL", IsPrimaryKey = true)]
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
                    // IdMouvement is guarded by the IdMouvement reference, the second EntityRef.
                    // Once that movement is loaded or assigned, the key changes only through the
                    // reference.
                    if (this._IdMouvementImportsFichiers_FichierONIXMouvement.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdMouvement = value;
                    this.SendPropertyChanged("IdMouvement");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_IdEnregistrement", DbType = "Int NOT NULL")]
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
                    this.SendPropertyChanging();
                    this._IdEnregistrement = value;
                    this.SendPropertyChanged("IdEnregistrement");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_IdDernierMouvement", DbType = "Int")]
        public System.Nullable<int> IdDernierMouvement
        {
            get
            {
                return this._IdDernierMouvement;
            }

            set
            {
                // Lifted comparison: null against null raises nothing, and null against 5 counts
                // as a change.
                if ((this._IdDernierMouvement != value))
                {
                    // IdDernierMouvement is guarded by the first EntityRef, the one its
                    // association names as storage.
                    if (this._ImportsFichiers_FichierONIXMouvement.HasLoadedOrAssignedValue)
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
        /// The field is a non-nullable DateTime, so until set it holds DateTime.MinValue. That is
        /// earlier than the SQL datetime type can store, so the field must be set before the row is
        /// saved.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_QuandSuppression", DbType = "DateTime NOT NULL")]
        public System.DateTime QuandSuppression
        {
            get
            {
                return this._QuandSuppression;
            }

            set
            {
                if ((this._QuandSuppression != value))
                {
                    this.SendPropertyChanging();
                    this._QuandSuppression = value;
                    this.SendPropertyChanged("QuandSuppression");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_QuandCreation", DbType = "DateTime NOT NULL")]
        public System.DateTime QuandCreation
        {
            get
            {
                return this._QuandCreation;
            }

            set
            {
                if ((this._QuandCreation != value))
                {
                    this.SendPropertyChanging();
                    this._QuandCreation = value;
                    this.SendPropertyChanged("QuandCreation");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_DateParution", DbType = "DateTime")]
        public System.Nullable<System.DateTime> DateParution
        {
            get
            {
                return this._DateParution;
            }

            set
            {
                if ((this._DateParution != value))
                {
                    this.SendPropertyChanging();
                    this._DateParution = value;
                    this.SendPropertyChanged("DateParution");
                }
            }
        }

        /// <summary>
        /// Nullable TinyInt: null or a value from 0 to 255.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_IdDisponibilite", DbType = "TinyInt")]
        public System.Nullable<byte> IdDisponibilite
        {
            get
            {
                return this._IdDisponibilite;
            }

            set
            {
                if ((this._IdDisponibilite != value))
                {
                    this.SendPropertyChanging();
                    this._IdDisponibilite = value;
                    this.SendPropertyChanged("IdDisponibilite");
                }
            }
        }

        /// <summary>
        /// Many-to-one link through IdDernierMouvement. The old movement's
        /// ImportsFichiers_FichierONIXSuppression collection loses this row and the new one's gains
        /// it.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "FK_FichierONIXMouvementSupprime_DernierMouvement", Storage = "_ImportsFichiers_FichierONIXMouvement", ThisKey = "IdDernierMouvement", OtherKey = "Id", IsForeignKey = true)]
        public ImportsFichiers_FichierONIXMouvement ImportsFichiers_FichierONIXMouvement
        {
            get
            {
                return this._ImportsFichiers_FichierONIXMouvement.Entity;
            }

            set
            {
                ImportsFichiers_FichierONIXMouvement previousValue = this._ImportsFichiers_FichierONIXMouvement.Entity;
                // The second test lets a first assignment through even when it repeats the current
                // value, marking the reference as assigned.
                if (((previousValue != value)
                            || (this._ImportsFichiers_FichierONIXMouvement.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // Clearing this side before Remove means a call back into this setter with
                        // null finds previousValue null and the reference assigned, so it stops
                        // there.
                        this._ImportsFichiers_FichierONIXMouvement.Entity = null;
                        previousValue.ImportsFichiers_FichierONIXSuppression.Remove(this);
                    }
                    this._ImportsFichiers_FichierONIXMouvement.Entity = value;
                    if ((value != null))
                    {
                        value.ImportsFichiers_FichierONIXSuppression.Add(this);
                        this._IdDernierMouvement = value.Id;
                    }
                    else
                    {
                        // Clearing writes null rather than 0 because this key is nullable.
                        // Example: a movement with Id 15 sets IdDernierMouvement to 15, and null
                        // then sets it to null; clearing the other reference sets IdMouvement to
                        // 0.
                        this._IdDernierMouvement = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("ImportsFichiers_FichierONIXMouvement");
                }
            }
        }

        /// <summary>
        /// One-to-one link through the primary key. The previous movement's
        /// FichierONIXMouvementSupprime_Mouvement is cleared first, then the new movement's is
        /// pointed at this row.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "FK_FichierONIXMouvementSupprime_Mouvement", Storage = "_IdMouvementImportsFichiers_FichierONIXMouvement", ThisKey = "IdMouvement", OtherKey = "Id", IsForeignKey = true)]
        public ImportsFichiers_FichierONIXMouvement IdMouvementImportsFichiers_FichierONIXMouvement
        {
            get
            {
                return this._IdMouvementImportsFichiers_FichierONIXMouvement.Entity;
            }

            set
            {
                ImportsFichiers_FichierONIXMouvement previousValue = this._IdMouvementImportsFichiers_FichierONIXMouvement.Entity;
                if (((previousValue != value)
                            || (this._IdMouvementImportsFichiers_FichierONIXMouvement.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // Same order as the other reference: our side is emptied first so a call
                        // back with null has nothing left to undo.
                        this._IdMouvementImportsFichiers_FichierONIXMouvement.Entity = null;
                        previousValue.FichierONIXMouvementSupprime_Mouvement = null;
                    }
                    this._IdMouvementImportsFichiers_FichierONIXMouvement.Entity = value;
                    if ((value != null))
                    {
                        value.FichierONIXMouvementSupprime_Mouvement = this;
                        // Writing the field directly skips the IdMouvement setter, whose guard
                        // would throw now that the reference is assigned, so no IdMouvement event
                        // is raised; only the reference's name is announced.
                        this._IdMouvement = value.Id;
                    }
                    else
                    {
                        this._IdMouvement = default(int);
                    }
                    this.SendPropertyChanged("IdMouvementImportsFichiers_FichierONIXMouvement");
                }
            }
        }

        public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Passes the shared args with an empty name, so listeners cannot tell which property is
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
        /// Builds fresh args on each call, carrying the property name.
        /// </summary>
        protected virtual void SendPropertyChanged(string propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Static, so one instance is shared by every object of this class.
        /// </summary>
        private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs(String.Empty);
    }
}
