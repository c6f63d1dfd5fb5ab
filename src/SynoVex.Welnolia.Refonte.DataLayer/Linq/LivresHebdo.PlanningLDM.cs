/*
 * Maps a LivresHebdo.PlanningLDM row: one planning entry per LivresHebdo_LivresHebdo, keyed by
 * IdLivresHebdo, which is both its primary key and its foreign key. Column setters ignore equal
 * values and raise PropertyChanging then PropertyChanged. The key can be set directly only until
 * the parent reference is loaded or assigned. After that it changes only through
 * LivresHebdo_LivresHebdo, whose setter copies the parent's Id and keeps the parent's
 * LivresHebdo_PlanningLDM pointing back here.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Diagnostics;



namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    [DebuggerDisplay("LH_PLDM[{IdLivresHebdo}]:{Annee}/{Mois}/{LibelleNumero}/{LibelleMois}")]
    [Table(Name = "LivresHebdo.PlanningLDM")]
    public class LivresHebdo_PlanningLDM : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Match the NVarChar(64) and NVarChar(16) column sizes; the setters do not check lengths.
        /// </summary>
        public const int LibelleMois_DbMaxLength = 64;
        public const int LibelleNumero_DbMaxLength = 16;

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _IdLivresHebdo;

        private short _Annee;

        private byte _Mois;

        private string _LibelleMois;

        private string _LibelleNumero;

        private System.DateTime _DateSortie;

        /// <summary>
        /// Starts as the default EntityRef, so IdLivresHebdo stays directly settable until a parent
        /// is loaded or assigned.
        /// </summary>
        private EntityRef<LivresHebdo_LivresHebdo> _LivresHebdo_LivresHebdo;


        public LivresHebdo_PlanningLDM()
        {
            this._LivresHebdo_LivresHebdo = default(EntityRef<LivresHebdo_LivresHebdo>);
        }


        /// <summary>
        /// Setting a different value throws ForeignKeyReferenceAlreadyHasValueException once the
        /// parent reference is loaded or assigned, so the key cannot disagree with the parent's Id;
        /// assign another parent instead.
        /// </summary>
        [Column(Storage = "_IdLivresHebdo", DbType = "Int NOT NULL", IsPrimaryKey = true)]
        public int IdLivresHebdo
        {
            get
            {
                return this._IdLivresHebdo;
            }
            set
            {
                if ((this._IdLivresHebdo != value))
                {
                    if (this._LivresHebdo_LivresHebdo.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    // Raised before the field is written so listeners can still read the old
                    // value.
                    this.SendPropertyChanging();
                    this._IdLivresHebdo = value;
                    this.SendPropertyChanged("IdLivresHebdo");
                }
            }
        }


        [Column(Storage = "_Annee", DbType = "SmallInt NOT NULL")]
        public short Annee
        {
            get
            {
                return this._Annee;
            }
            set
            {
                if ((this._Annee != value))
                {
                    this.SendPropertyChanging();
                    this._Annee = value;
                    this.SendPropertyChanged("Annee");
                }
            }
        }


        [Column(Storage = "_Mois", DbType = "TinyInt NOT NULL")]
        public byte Mois
        {
            get
            {
                return this._Mois;
            }
            set
            {
                if ((this._Mois != value))
                {
                    this.SendPropertyChanging();
                    this._Mois = value;
                    this.SendPropertyChanged("Mois");
                }
            }
        }


        /// <summary>
        /// NOT NULL with CanBeNull = false, while LibelleNumero below maps to a nullable column and
        /// may hold null.
        /// </summary>
        [Column(Storage = "_LibelleMois", DbType = "NVarChar(64) NOT NULL", CanBeNull = false)]
        public string LibelleMois
        {
            get
            {
                return this._LibelleMois;
            }
            set
            {
                if ((this._LibelleMois != value))
                {
                    this.SendPropertyChanging();
                    this._LibelleMois = value;
                    this.SendPropertyChanged("LibelleMois");
                }
            }
        }


        [Column(Storage = "_LibelleNumero", DbType = "NVarChar(16)")]
        public string LibelleNumero
        {
            get
            {
                return this._LibelleNumero;
            }
            set
            {
                if ((this._LibelleNumero != value))
                {
                    this.SendPropertyChanging();
                    this._LibelleNumero = value;
                    this.SendPropertyChanged("LibelleNumero");
                }
            }
        }


        [Column(Storage = "_DateSortie", DbType = "Date NOT NULL")]
        public System.DateTime DateSortie
        {
            get
            {
                return this._DateSortie;
            }
            set
            {
                if ((this._DateSortie != value))
                {
                    this.SendPropertyChanging();
                    this._DateSortie = value;
                    this.SendPropertyChanged("DateSortie");
                }
            }
        }


        /// <summary>
        /// Foreign key side of the one-to-one link: unlike the parent's setter, this one writes the
        /// key. The body also runs on the first assignment of null, marking the reference as
        /// assigned.
        /// </summary>
        [Association(Name = "FK_PlanningLDM_LivresHebdo", Storage = "_LivresHebdo_LivresHebdo", ThisKey = "IdLivresHebdo", OtherKey = "Id", IsForeignKey = true)]
        public LivresHebdo_LivresHebdo LivresHebdo_LivresHebdo
        {
            get
            {
                return this._LivresHebdo_LivresHebdo.Entity;
            }
            set
            {
                LivresHebdo_LivresHebdo previousValue = this._LivresHebdo_LivresHebdo.Entity;
                if (((previousValue != value) 
                            || (this._LivresHebdo_LivresHebdo.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // Cleared before the old parent is told, so the parent's call back here
                        // with null finds nothing left to change and stops at the check.
                        this._LivresHebdo_LivresHebdo.Entity = null;
                        previousValue.LivresHebdo_PlanningLDM = null;
                    }
                    this._LivresHebdo_LivresHebdo.Entity = value;
                    if ((value != null))
                    {
                        // This side already holds value, so the parent's call back here with this
                        // row stops at the check.
                        value.LivresHebdo_PlanningLDM = this;
                        // Written to the field because the IdLivresHebdo setter would throw now
                        // that the reference is assigned. A parent with Id 3 gives key 3, and a
                        // null parent gives 0.
                        this._IdLivresHebdo = value.Id;
                    }
                    else
                    {
                        this._IdLivresHebdo = default(int);
                    }
                    this.SendPropertyChanged("LivresHebdo_LivresHebdo");
                }
            }
        }


        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;


        /// <summary>
        /// The null check skips raising when nobody has subscribed.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }


        /// <summary>
        /// A new args object per call, since this event carries the property name.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
