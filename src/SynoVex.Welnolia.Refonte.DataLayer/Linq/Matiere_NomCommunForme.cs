/*
 * Maps a row of Matiere.NomCommunForme for LINQ to SQL, pairing a common-name form stored as XML
 * with an optional XML subdivision, a rank byte and keys to Matiere_NomCommun and
 * Global_TypeForme. Text output comes from the NomCommun routines of FH.FormeXml, fed with Forme
 * and, unless only the head is wanted, Subdivision. Writes go through setters that skip unchanged
 * values and otherwise raise PropertyChanging, store, then raise PropertyChanged. Parent links are
 * set through the reference properties, which update the key field and the parents'
 * Matiere_NomCommunForme collections together.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Xml.Linq;

using FH = SynoVex.Welnolia.Refonte.DataLayer.Services.FormeHelpers;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    [Table(Name = "Matiere.NomCommunForme")]
    public class Matiere_NomCommunForme : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {

        private int _Id;

        private int _IdNomCommun;

        private byte _IdTypeForme;

        private byte _RangForme;

        private XElement _Forme;

        private bool _ExisteSubdivision;

        private XElement _Subdivision;

        private Binary _Version;

        private EntityRef<Matiere_NomCommun> _Matiere_NomCommun;

        private EntityRef<Global_TypeForme> _Global_TypeForme;

        /// <summary>
        /// The result depends on both XML columns; with Subdivision null it matches
        /// GetFormeNormeeTete.
        /// </summary>
        public string GetFormeNormee()
        {
            return FH.FormeXml.FormeNormeeNomCommun(Forme, Subdivision);
        }
        public string GetFormeNormeeTete()
        {
            return FH.FormeXml.FormeNormeeNomCommun(Forme, null);
        }
        /// <summary>
        /// Delivers a list of normed Formes
        /// </summary>
        /// <returns></returns>
        public IList<string> SortFormes()
        {
            return FH.FormeXml.SortFormesNomCommun(Forme, Subdivision);
        }

        /// <summary>
        /// Both references start empty and unassigned, so until one is set, IdNomCommun and
        /// IdTypeForme may be written directly.
        /// </summary>
        public Matiere_NomCommunForme()
        {
            this._Matiere_NomCommun = default(EntityRef<Matiere_NomCommun>);
            this._Global_TypeForme = default(EntityRef<Global_TypeForme>);
        }

        /// <summary>
        /// Identity column: the database assigns the value on insert and AutoSync.OnInsert copies
        /// it back into this field after the insert.
        /// </summary>
        [Column(Storage = "_Id", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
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

        [Column(Storage = "_IdNomCommun", DbType = "Int NOT NULL", UpdateCheck = UpdateCheck.Never)]
        public int IdNomCommun
        {
            get
            {
                return this._IdNomCommun;
            }
            set
            {
                if ((this._IdNomCommun != value))
                {
                    // Keeps key and reference from disagreeing: after Matiere_NomCommun is loaded
                    // or assigned, any different key value throws, while writing the same value is
                    // skipped above and does not throw.
                    if (this._Matiere_NomCommun.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdNomCommun = value;
                    this.SendPropertyChanged("IdNomCommun");
                }
            }
        }

        [Column(Storage = "_IdTypeForme", DbType = "TinyInt NOT NULL", UpdateCheck = UpdateCheck.Never)]
        public byte IdTypeForme
        {
            get
            {
                return this._IdTypeForme;
            }
            set
            {
                if ((this._IdTypeForme != value))
                {
                    // Same guard for the form-type key: once Global_TypeForme is loaded or
                    // assigned, change the reference rather than this byte.
                    if (this._Global_TypeForme.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdTypeForme = value;
                    this.SendPropertyChanged("IdTypeForme");
                }
            }
        }

        /// <summary>
        /// TinyInt maps to byte, so a rank is limited to 0 through 255; no ordering or uniqueness
        /// among the forms of one common name is enforced in this class.
        /// </summary>
        [Column(Storage = "_RangForme", DbType = "TinyInt NOT NULL", UpdateCheck = UpdateCheck.Never)]
        public byte RangForme
        {
            get
            {
                return this._RangForme;
            }
            set
            {
                if ((this._RangForme != value))
                {
                    this.SendPropertyChanging();
                    this._RangForme = value;
                    this.SendPropertyChanged("RangForme");
                }
            }
        }

        [Column(Storage = "_Forme", DbType = "Xml NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
        public XElement Forme
        {
            get
            {
                return this._Forme;
            }
            set
            {
                if ((this._Forme != value))
                {
                    this.SendPropertyChanging();
                    this._Forme = value;
                    this.SendPropertyChanged("Forme");
                }
            }
        }

        /// <summary>
        /// Stored on its own: setting it does not read or change Subdivision, and the Subdivision
        /// setter does not touch this flag.
        /// </summary>
        [Column(Storage = "_ExisteSubdivision", DbType = "Bit NOT NULL", UpdateCheck = UpdateCheck.Never)]
        public bool ExisteSubdivision
        {
            get
            {
                return this._ExisteSubdivision;
            }
            set
            {
                if ((this._ExisteSubdivision != value))
                {
                    this.SendPropertyChanging();
                    this._ExisteSubdivision = value;
                    this.SendPropertyChanged("ExisteSubdivision");
                }
            }
        }

        /// <summary>
        /// The only XML column that accepts null; GetFormeNormeeTete passes null in its place in
        /// any case.
        /// </summary>
        [Column(Storage = "_Subdivision", DbType = "Xml", CanBeNull = true, UpdateCheck = UpdateCheck.Never)]
        public XElement Subdivision
        {
            get
            {
                return this._Subdivision;
            }
            set
            {
                if ((this._Subdivision != value))
                {
                    this.SendPropertyChanging();
                    this._Subdivision = value;
                    this.SendPropertyChanged("Subdivision");
                }
            }
        }

        /// <summary>
        /// Server-generated rowversion, re-read after every insert and update; LINQ to SQL compares
        /// it on update and delete to detect that another writer changed the row.
        /// </summary>
        [Column(Storage = "_Version", AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false, IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
        public Binary Version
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

        [Association(Name = "FK_NomCommunForme_NomCommun", Storage = "_Matiere_NomCommun", ThisKey = "IdNomCommun", OtherKey = "Id", IsForeignKey = true)]
        public Matiere_NomCommun Matiere_NomCommun
        {
            get
            {
                return this._Matiere_NomCommun.Entity;
            }
            set
            {
                Matiere_NomCommun previousValue = this._Matiere_NomCommun.Entity;
                // Runs when the parent really changes or the reference has never been loaded or
                // assigned; assigning the same loaded parent again does nothing and raises no
                // events.
                if (((previousValue != value)
                            || (this._Matiere_NomCommun.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // Clearing first means the old parent's collection sees a row that no
                        // longer refers to it when Remove runs.
                        this._Matiere_NomCommun.Entity = null;
                        previousValue.Matiere_NomCommunForme.Remove(this);
                    }
                    this._Matiere_NomCommun.Entity = value;
                    if ((value != null))
                    {
                        value.Matiere_NomCommunForme.Add(this);
                        // Trace: moving a form from a parent with Id 7 to one with Id 9 removes it
                        // from the set of 7, adds it to the set of 9 and sets IdNomCommun to 9;
                        // assigning null leaves it in neither set and sets the key to 0.
                        this._IdNomCommun = value.Id;
                    }
                    else
                    {
                        this._IdNomCommun = default(int);
                    }
                    this.SendPropertyChanged("Matiere_NomCommun");
                }
            }
        }

        [Association(Name = "FK_NomCommunForme_TypeForme", Storage = "_Global_TypeForme", ThisKey = "IdTypeForme", OtherKey = "Id", IsForeignKey = true)]
        public Global_TypeForme Global_TypeForme
        {
            get
            {
                return this._Global_TypeForme.Entity;
            }
            set
            {
                Global_TypeForme previousValue = this._Global_TypeForme.Entity;
                if (((previousValue != value)
                            || (this._Global_TypeForme.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Global_TypeForme.Entity = null;
                        previousValue.Matiere_NomCommunForme.Remove(this);
                    }
                    this._Global_TypeForme.Entity = value;
                    if ((value != null))
                    {
                        value.Matiere_NomCommunForme.Add(this);
                        // Copies the byte key of the new type; the field is written directly so
                        // the IdTypeForme guard is not triggered.
                        this._IdTypeForme = value.Id;
                    }
                    else
                    {
                        this._IdTypeForme = default(byte);
                    }
                    this.SendPropertyChanged("Global_TypeForme");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called before every write so the change tracker can record the entity before it changes;
        /// the shared empty-name arguments carry no property name.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// A new event argument naming the property is built per call, and nothing is raised when
        /// no handler is attached.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
}
