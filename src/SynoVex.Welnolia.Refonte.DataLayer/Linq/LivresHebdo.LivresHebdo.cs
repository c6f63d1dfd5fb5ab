/*
 * Maps a LivresHebdo.LivresHebdo row whose Id the database generates, and links it to its planning
 * rows. It has at most one PlanningAP, PlanningLDM and PlanningLDS row each, and any number of
 * PlanningDossier rows. Column setters ignore equal values and raise PropertyChanging then
 * PropertyChanged. This side stores no foreign key. Each single-row link is kept two-way by
 * setting the planning row's back reference, and the dossier set does the same through attach and
 * detach callbacks the EntitySet calls as rows enter or leave it.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Diagnostics;



namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    /// <summary>
    /// The debugger shows the Id in brackets, then the number, week and release date.
    /// </summary>
    [DebuggerDisplay("LH[{Id}]: {NumeroLH}, {Semaine}, {Sortie}")]
    [Table(Name = "LivresHebdo.LivresHebdo")]
    public class LivresHebdo_LivresHebdo : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _Id;

        private int _NumeroLH;

        private byte _Semaine;

        private System.DateTime _Sortie;

        private EntityRef<LivresHebdo_PlanningAP> _LivresHebdo_PlanningAP;

        /// <summary>
        /// The only one-to-many link here, so it is an EntitySet while the others are EntityRef.
        /// </summary>
        private EntitySet<LivresHebdo_PlanningDossier> _LivresHebdo_PlanningDossier;

        private EntityRef<LivresHebdo_PlanningLDM> _LivresHebdo_PlanningLDM;

        private EntityRef<LivresHebdo_PlanningLDS> _LivresHebdo_PlanningLDS;


        public LivresHebdo_LivresHebdo()
        {
            this._LivresHebdo_PlanningAP = default(EntityRef<LivresHebdo_PlanningAP>);
            // The callbacks are bound to this instance, so each dossier added to or removed from
            // the set has its back reference pointed at this row or cleared.
            this._LivresHebdo_PlanningDossier = new EntitySet<LivresHebdo_PlanningDossier>(new Action<LivresHebdo_PlanningDossier>(this.attach_LivresHebdo_PlanningDossier), new Action<LivresHebdo_PlanningDossier>(this.detach_LivresHebdo_PlanningDossier));
            this._LivresHebdo_PlanningLDM = default(EntityRef<LivresHebdo_PlanningLDM>);
            this._LivresHebdo_PlanningLDS = default(EntityRef<LivresHebdo_PlanningLDS>);
        }


        /// <summary>
        /// IsDbGenerated lets the IDENTITY column assign Id on insert, and AutoSync.OnInsert reads
        /// it back into this object. There is no foreign key guard because Id is not a foreign key
        /// here; the PlanningLDM and PlanningLDS setters copy it into their own key when linked.
        /// </summary>
        [Column(Storage = "_Id", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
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


        [Column(Storage = "_NumeroLH", DbType = "Int NOT NULL")]
        public int NumeroLH
        {
            get
            {
                return this._NumeroLH;
            }
            set
            {
                if ((this._NumeroLH != value))
                {
                    this.SendPropertyChanging();
                    this._NumeroLH = value;
                    this.SendPropertyChanged("NumeroLH");
                }
            }
        }


        [Column(Storage = "_Semaine", DbType = "TinyInt NOT NULL")]
        public byte Semaine
        {
            get
            {
                return this._Semaine;
            }
            set
            {
                if ((this._Semaine != value))
                {
                    this.SendPropertyChanging();
                    this._Semaine = value;
                    this.SendPropertyChanged("Semaine");
                }
            }
        }


        [Column(Storage = "_Sortie", DbType = "Date NOT NULL")]
        public System.DateTime Sortie
        {
            get
            {
                return this._Sortie;
            }
            set
            {
                if ((this._Sortie != value))
                {
                    this.SendPropertyChanging();
                    this._Sortie = value;
                    this.SendPropertyChanged("Sortie");
                }
            }
        }


        /// <summary>
        /// Non-foreign-key side of a one-to-one link declared with DeleteRule CASCADE; the planning
        /// row's back reference holds IdLivresHebdo. The setter follows the same sequence traced
        /// for PlanningLDM below.
        /// </summary>
        [Association(Name = "FK_PlanningAP_LivresHebdo", Storage = "_LivresHebdo_PlanningAP", ThisKey = "Id", OtherKey = "IdLivresHebdo", IsUnique = true, IsForeignKey = false, DeleteRule = "CASCADE")]
        public LivresHebdo_PlanningAP LivresHebdo_PlanningAP
        {
            get
            {
                return this._LivresHebdo_PlanningAP.Entity;
            }
            set
            {
                LivresHebdo_PlanningAP previousValue = this._LivresHebdo_PlanningAP.Entity;
                if (((previousValue != value) 
                            || (this._LivresHebdo_PlanningAP.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._LivresHebdo_PlanningAP.Entity = null;
                        previousValue.LivresHebdo_LivresHebdo = null;
                    }
                    this._LivresHebdo_PlanningAP.Entity = value;
                    if ((value != null))
                    {
                        value.LivresHebdo_LivresHebdo = this;
                    }
                    this.SendPropertyChanged("LivresHebdo_PlanningAP");
                }
            }
        }


        /// <summary>
        /// Assign changes the contents of the existing set rather than replacing the set object, so
        /// the attach and detach callbacks stay wired.
        /// </summary>
        [Association(Name = "FK_PlanningDossier_LivresHebdo", Storage = "_LivresHebdo_PlanningDossier", ThisKey = "Id", OtherKey = "IdLivresHebdo", DeleteRule = "CASCADE")]
        public EntitySet<LivresHebdo_PlanningDossier> LivresHebdo_PlanningDossier
        {
            get
            {
                return this._LivresHebdo_PlanningDossier;
            }
            set
            {
                this._LivresHebdo_PlanningDossier.Assign(value);
            }
        }


        /// <summary>
        /// Same one-to-one pattern as PlanningAP, but declared with DeleteRule NO ACTION.
        /// </summary>
        [Association(Name = "FK_PlanningLDM_LivresHebdo", Storage = "_LivresHebdo_PlanningLDM", ThisKey = "Id", OtherKey = "IdLivresHebdo", IsUnique = true, IsForeignKey = false, DeleteRule = "NO ACTION")]
        public LivresHebdo_PlanningLDM LivresHebdo_PlanningLDM
        {
            get
            {
                return this._LivresHebdo_PlanningLDM.Entity;
            }
            set
            {
                LivresHebdo_PlanningLDM previousValue = this._LivresHebdo_PlanningLDM.Entity;
                if (((previousValue != value) 
                            || (this._LivresHebdo_PlanningLDM.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // Clearing this side first ends the recursion. The old row's setter, given
                        // null, calls back here with null. The stored value is already null and
                        // the reference counts as assigned, so that call stops at the check.
                        this._LivresHebdo_PlanningLDM.Entity = null;
                        previousValue.LivresHebdo_LivresHebdo = null;
                    }
                    this._LivresHebdo_PlanningLDM.Entity = value;
                    if ((value != null))
                    {
                        // This side already holds value when its back reference is set, so that
                        // row's call back here with the same row stops at the check. If the row
                        // was linked to another LivresHebdo, its setter first unlinks it there,
                        // and it then copies this Id into IdLivresHebdo.
                        value.LivresHebdo_LivresHebdo = this;
                    }
                    this.SendPropertyChanged("LivresHebdo_PlanningLDM");
                }
            }
        }


        [Association(Name = "FK_PlanningLDS_LivresHebdo", Storage = "_LivresHebdo_PlanningLDS", ThisKey = "Id", OtherKey = "IdLivresHebdo", IsUnique = true, IsForeignKey = false, DeleteRule = "CASCADE")]
        public LivresHebdo_PlanningLDS LivresHebdo_PlanningLDS
        {
            get
            {
                return this._LivresHebdo_PlanningLDS.Entity;
            }
            set
            {
                LivresHebdo_PlanningLDS previousValue = this._LivresHebdo_PlanningLDS.Entity;
                if (((previousValue != value) 
                            || (this._LivresHebdo_PlanningLDS.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._LivresHebdo_PlanningLDS.Entity = null;
                        previousValue.LivresHebdo_LivresHebdo = null;
                    }
                    this._LivresHebdo_PlanningLDS.Entity = value;
                    if ((value != null))
                    {
                        value.LivresHebdo_LivresHebdo = this;
                    }
                    this.SendPropertyChanged("LivresHebdo_PlanningLDS");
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


        /// <summary>
        /// Called by the EntitySet when a dossier is added: raises PropertyChanging on this row,
        /// then points the dossier's back reference here.
        /// </summary>
        private void attach_LivresHebdo_PlanningDossier(LivresHebdo_PlanningDossier entity)
        {
            this.SendPropertyChanging();
            entity.LivresHebdo_LivresHebdo = this;
        }


        /// <summary>
        /// Called when a dossier leaves the set: raises PropertyChanging, then clears the dossier's
        /// back reference.
        /// </summary>
        private void detach_LivresHebdo_PlanningDossier(LivresHebdo_PlanningDossier entity)
        {
            this.SendPropertyChanging();
            entity.LivresHebdo_LivresHebdo = null;
        }
    }
}
