using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Diagnostics;



namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    /// <summary>
    /// Special-edition schedule row, one-to-one with an issue, keyed by the id. Only
    /// DateExport may be null.
    /// </summary>
    [DebuggerDisplay("LH_PLDS[{IdLivresHebdo}]:{DateEnvoi}/{DateExport}")]
    [Table(Name = "LivresHebdo.PlanningLDS")]
    public class LivresHebdo_PlanningLDS : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _IdLivresHebdo;

        private System.DateTime _DateEnvoi;

        private System.DateTime _FinDeSaisie;

        private System.DateTime _ParuDu;

        private System.DateTime _ParuAu;

        private System.Nullable<System.DateTime> _DateExport;

        private EntityRef<LivresHebdo_LivresHebdo> _LivresHebdo_LivresHebdo;


        public LivresHebdo_PlanningLDS()
        {
            this._LivresHebdo_LivresHebdo = default(EntityRef<LivresHebdo_LivresHebdo>);
        }


        /// <summary>
        /// Primary and foreign key at once. Once the issue reference is loaded or assigned, a raw
        /// change throws.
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
                    this.SendPropertyChanging();
                    this._IdLivresHebdo = value;
                    this.SendPropertyChanged("IdLivresHebdo");
                }
            }
        }


        [Column(Storage = "_DateEnvoi", DbType = "Date NOT NULL")]
        public System.DateTime DateEnvoi
        {
            get
            {
                return this._DateEnvoi;
            }
            set
            {
                if ((this._DateEnvoi != value))
                {
                    this.SendPropertyChanging();
                    this._DateEnvoi = value;
                    this.SendPropertyChanged("DateEnvoi");
                }
            }
        }


        [Column(Storage = "_FinDeSaisie", DbType = "Date NOT NULL")]
        public System.DateTime FinDeSaisie
        {
            get
            {
                return this._FinDeSaisie;
            }
            set
            {
                if ((this._FinDeSaisie != value))
                {
                    this.SendPropertyChanging();
                    this._FinDeSaisie = value;
                    this.SendPropertyChanged("FinDeSaisie");
                }
            }
        }


        [Column(Storage = "_ParuDu", DbType = "Date NOT NULL")]
        public System.DateTime ParuDu
        {
            get
            {
                return this._ParuDu;
            }
            set
            {
                if ((this._ParuDu != value))
                {
                    this.SendPropertyChanging();
                    this._ParuDu = value;
                    this.SendPropertyChanged("ParuDu");
                }
            }
        }


        [Column(Storage = "_ParuAu", DbType = "Date NOT NULL")]
        public System.DateTime ParuAu
        {
            get
            {
                return this._ParuAu;
            }
            set
            {
                if ((this._ParuAu != value))
                {
                    this.SendPropertyChanging();
                    this._ParuAu = value;
                    this.SendPropertyChanged("ParuAu");
                }
            }
        }


        /// <summary>
        /// Unlike the other dates, this one is nullable and a full DateTime, time of day included.
        /// The other dates are Date columns, so any time part they carry is dropped when stored.
        /// </summary>
        [Column(Storage = "_DateExport", DbType = "DateTime")]
        public System.Nullable<System.DateTime> DateExport
        {
            get
            {
                return this._DateExport;
            }
            set
            {
                if ((this._DateExport != value))
                {
                    this.SendPropertyChanging();
                    this._DateExport = value;
                    this.SendPropertyChanged("DateExport");
                }
            }
        }


        /// <summary>
        /// DeleteOnNull means that setting this to null, directly or by clearing the issue's
        /// LivresHebdo_PlanningLDS, makes LINQ to SQL delete this row on submit.
        /// </summary>
        [Association(Name = "FK_PlanningLDS_LivresHebdo", Storage = "_LivresHebdo_LivresHebdo", ThisKey = "IdLivresHebdo", OtherKey = "Id", IsForeignKey = true, DeleteOnNull = true)]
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
                        this._LivresHebdo_LivresHebdo.Entity = null;
                        previousValue.LivresHebdo_PlanningLDS = null;
                    }
                    this._LivresHebdo_LivresHebdo.Entity = value;
                    if ((value != null))
                    {
                        value.LivresHebdo_PlanningLDS = this;
                        this._IdLivresHebdo = value.Id;
                    }
                    else
                    {
                        // The key drops to 0 on detach. Because of DeleteOnNull the row is deleted
                        // on submit rather than written with that key.
                        this._IdLivresHebdo = default(int);
                    }
                    this.SendPropertyChanged("LivresHebdo_LivresHebdo");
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
}
