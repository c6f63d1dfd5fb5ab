/*
 * Maps each row of the ObvoLio.CollectiviteForme table to an object. Each row holds an identity
 * key, the owning notice key, a form-type key, a code byte, and the form and an optional
 * subdivision as XML. Two foreign-key references are kept in step with their key fields by their
 * setters: one to ObvoLio_Collectivite through IdNotice, and one to Global_TypeForme through
 * IdTypeForme. Those setters also move this object between the parents' child collections. Once a
 * reference is loaded or assigned, its raw key setter throws, so the key can then change only
 * through the reference. Each read of a display string recomputes it by passing Code, Forme and
 * Subdivision to ObvoLioFormeUtils.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Xml.Linq;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataLayer.Services.ObvoLioHelpers;
using Global = SynoVex.Welnolia.Refonte.Constants.Global;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    [Table(Name="ObvoLio.CollectiviteForme")]
    public class ObvoLio_CollectiviteForme : EntityBase, IFormeAffichable, ISource, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// A single shared instance with an empty property name is reused for every
        /// PropertyChanging raise. Subscribers learn that something is about to change, but not
        /// which property.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _Id;
        private string _IdNotice;
        private byte _IdTypeForme;
        private byte _Code;
        private XElement _Forme;
        private bool _ExisteSubdivision;
        private XElement _Subdivision;
        /// <summary>
        /// Stays unloaded and unassigned until the data context loads the parent or the
        /// ObvoLio_Collectivite setter runs. Its HasLoadedOrAssignedValue drives both the IdNotice
        /// guard and the first-assignment branch of the reference setter.
        /// </summary>
        private EntityRef<ObvoLio_Collectivite> _ObvoLio_Collectivite;
        private EntityRef<Global_TypeForme> _Global_TypeForme;

        /// <summary>
        /// Not stored and not mapped to a column; it is rebuilt from Code, Forme and Subdivision on
        /// every read. Any change to those three shows up at the next read.
        /// </summary>
        public string FormeNormee
        {
            get
            {
                return ObvoLioFormeUtils.FormeNormeeFromObvoLioFormeXml( this.Code, this.Forme, this.Subdivision );
            }
        }

        /// <summary>
        /// Uses the same helper as FormeNormee but passes null instead of the subdivision. The
        /// result therefore depends only on Code and Forme, even when ExisteSubdivision is true.
        /// </summary>
        public string FormeNormeeTete
        {
            get
            {
                return ObvoLioFormeUtils.FormeNormeeFromObvoLioFormeXml(this.Code, this.Forme, null);
            }
        }

        public string FormeNominale
        {
            get
            {
                return ObvoLioFormeUtils.FormeNominaleFromObvoLioFormeXml(this.Code, this.Forme, this.Subdivision);
            }
        }

        /// <summary>
        /// Returned straight from the helper on every access; nothing in this class keeps or caches
        /// the list.
        /// </summary>
        public IList<string> SortFormes
        {
            get
            {
                return ObvoLioFormeUtils.SortFormesFromObvoLioFormeXml(this.Code, Forme, Subdivision);
            }
        }

        /// <summary>
        /// A fixed value: every row of this type reports the ObvoLio source, whatever its data.
        /// </summary>
        public Global.Source Source
        {
            get
            {
                return Global.Source.ObvoLio;
            }
        }

        /// <summary>
        /// default(EntityRef&lt;T&gt;) gives references with nothing loaded or assigned. Both raw
        /// key setters stay usable until a parent or type is attached.
        /// </summary>
        public ObvoLio_CollectiviteForme()
        {
            this._ObvoLio_Collectivite = default(EntityRef<ObvoLio_Collectivite>);
            this._Global_TypeForme = default(EntityRef<Global_TypeForme>);
        }

        /// <summary>
        /// The database fills in this key on insert. AutoSync.OnInsert makes the data context copy
        /// the generated value back after the insert; until then a new object reads 0 unless set.
        /// </summary>
        [Column(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                // Each setter compares before writing, so assigning the current value raises
                // neither event.
                if (this._Id != value)
                {
                    this.SendPropertyChanging();
                    this._Id = value;
                    this.SendPropertyChanged("Id");
                }
            }
        }

        [Column(Storage="_IdNotice", DbType="Char(8) NOT NULL", CanBeNull=false)]
        public string IdNotice
        {
            get
            {
                return this._IdNotice;
            }
            set
            {
                if (this._IdNotice != value)
                {
                    // Once the parent reference is loaded or assigned, the key may only change
                    // through the ObvoLio_Collectivite setter, which keeps key and reference
                    // consistent.
                    if (this._ObvoLio_Collectivite.HasLoadedOrAssignedValue)
                    {
                        // Reassigning the same key never reaches this throw, because the
                        // comparison above skips the branch. Any different key throws once the
                        // parent reference is loaded or assigned.
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdNotice = value;
                    this.SendPropertyChanged("IdNotice");
                }
            }
        }

        [Column(Storage="_IdTypeForme", DbType="TinyInt NOT NULL")]
        public byte IdTypeForme
        {
            get
            {
                return this._IdTypeForme;
            }
            set
            {
                if (this._IdTypeForme != value)
                {
                    // The type key has the same lock. Once Global_TypeForme is loaded or assigned,
                    // IdTypeForme changes only by assigning a different Global_TypeForme.
                    if (this._Global_TypeForme.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdTypeForme = value;
                    this.SendPropertyChanged("IdTypeForme");
                }
            }
        }

        [Column(Storage="_Code", DbType="TinyInt NOT NULL")]
        public byte Code
        {
            get
            {
                return this._Code;
            }
            set
            {
                if (this._Code != value)
                {
                    this.SendPropertyChanging();
                    this._Code = value;
                    this.SendPropertyChanged("Code");
                }
            }
        }

        /// <summary>
        /// UpdateCheck.Never keeps this XML column out of the optimistic-concurrency comparison
        /// made on update.
        /// </summary>
        [Column(Storage="_Forme", DbType="Xml NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
        public XElement Forme
        {
            get
            {
                return this._Forme;
            }
            set
            {
                // XElement does not overload ==, so this is a reference test. A new element with
                // identical content still raises both events. Editing the current element in place
                // passes through no setter and raises nothing.
                if (this._Forme != value)
                {
                    this.SendPropertyChanging();
                    this._Forme = value;
                    this.SendPropertyChanged("Forme");
                }
            }
        }

        [Column(Storage="_ExisteSubdivision", DbType="Bit NOT NULL")]
        public bool ExisteSubdivision
        {
            get
            {
                return this._ExisteSubdivision;
            }
            set
            {
                if (this._ExisteSubdivision != value)
                {
                    this.SendPropertyChanging();
                    this._ExisteSubdivision = value;
                    this.SendPropertyChanged("ExisteSubdivision");
                }
            }
        }

        /// <summary>
        /// The only nullable column here, and it is also excluded from update checks. FormeNormee,
        /// FormeNominale and SortFormes hand it to the helper as is.
        /// </summary>
        [Column(Storage="_Subdivision", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
        public XElement Subdivision
        {
            get
            {
                return this._Subdivision;
            }
            set
            {
                if (this._Subdivision != value)
                {
                    this.SendPropertyChanging();
                    this._Subdivision = value;
                    this.SendPropertyChanged("Subdivision");
                }
            }
        }

        [Association(Name="FK_CollectiviteForme_Collectivite", Storage="_ObvoLio_Collectivite", ThisKey="IdNotice", OtherKey="IdNotice", IsForeignKey=true)]
        public ObvoLio_Collectivite ObvoLio_Collectivite
        {
            get
            {
                return this._ObvoLio_Collectivite.Entity;
            }
            set
            {
                ObvoLio_Collectivite previousValue = this._ObvoLio_Collectivite.Entity;
                // The second condition lets the first assignment run even when value equals the
                // current Entity. For example, assigning null to a fresh object marks the
                // reference as assigned, which locks IdNotice from then on.
                if (previousValue != value || this._ObvoLio_Collectivite.HasLoadedOrAssignedValue == false)
                {
                    this.SendPropertyChanging();
                    if (previousValue != null)
                    {
                        // The reference is cleared before the object is taken out of the old
                        // parent's collection. During that removal, this side no longer points at
                        // the old parent.
                        this._ObvoLio_Collectivite.Entity = null;
                        previousValue.ObvoLio_CollectiviteForme.Remove(this);
                    }
                    this._ObvoLio_Collectivite.Entity = value;
                    if (value != null)
                    {
                        // Adding to the new parent's collection keeps both ends of the association
                        // consistent in memory without a reload.
                        value.ObvoLio_CollectiviteForme.Add(this);
                        // This writes the field, not the IdNotice property. The property would
                        // throw now that the reference is assigned, and no separate IdNotice event
                        // is raised. For example, attaching a collectivite whose IdNotice is
                        // "12345678" sets this IdNotice to "12345678".
                        this._IdNotice = value.IdNotice;
                    }
                    else
                    {
                        // Detaching sets the key to null, the default for string.
                        this._IdNotice = default(string);
                    }
                    this.SendPropertyChanged("ObvoLio_Collectivite");
                }
            }
        }

        /// <summary>
        /// Works like the parent association but pairs IdTypeForme with Global_TypeForme.Id. Its
        /// setter runs the same detach, attach and key-copy steps.
        /// </summary>
        [Association(Name="FK_CollectiviteForme_TypeForme", Storage="_Global_TypeForme", ThisKey="IdTypeForme", OtherKey="Id", IsForeignKey=true)]
        public Global_TypeForme Global_TypeForme
        {
            get
            {
                return this._Global_TypeForme.Entity;
            }
            set
            {
                Global_TypeForme previousValue = this._Global_TypeForme.Entity;
                if (previousValue != value || this._Global_TypeForme.HasLoadedOrAssignedValue == false)
                {
                    this.SendPropertyChanging();
                    if (previousValue != null)
                    {
                        this._Global_TypeForme.Entity = null;
                        previousValue.ObvoLio_CollectiviteForme.Remove(this);
                    }
                    this._Global_TypeForme.Entity = value;
                    if (value != null)
                    {
                        value.ObvoLio_CollectiviteForme.Add(this);
                        // The direct field write again bypasses the IdTypeForme guard. Assigning
                        // null instead resets the key to 0 in the else branch.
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
        /// Each setter calls this before writing its field, so subscribers see the object while it
        /// is still in its old state.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if (this.PropertyChanging != null)
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Creates fresh event args carrying the property name, unlike the shared empty args used
        /// for PropertyChanging.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
