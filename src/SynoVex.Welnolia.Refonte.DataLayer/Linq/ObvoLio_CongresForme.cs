/*
 * Maps each row of the ObvoLio.CongresForme table to an object. Each row holds an identity key, a
 * notice key, a form-type key, a code byte, and XML for the form and an optional subdivision. The
 * ObvoLio_Congres and Global_TypeForme reference setters keep IdNotice and IdTypeForme equal to
 * the attached entities' keys. They also add this object to, or remove it from, the matching
 * ObvoLio_CongresForme collections on those entities. After a reference is loaded or assigned,
 * setting its raw key directly throws. The normalized, head and nominal strings and the sort list
 * are produced on demand by ObvoLioFormeUtils from Code, Forme and Subdivision.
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
    [Table(Name="ObvoLio.CongresForme")]
    public class ObvoLio_CongresForme : EntityBase, IFormeAffichable, ISource, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One shared args object with an empty name is reused for each PropertyChanging raise.
        /// Listeners cannot tell from it which property is changing.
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
        /// Starts with nothing loaded or assigned. HasLoadedOrAssignedValue on this field decides
        /// whether IdNotice may still be set directly.
        /// </summary>
        private EntityRef<ObvoLio_Congres> _ObvoLio_Congres;
        private EntityRef<Global_TypeForme> _Global_TypeForme;

        /// <summary>
        /// Has no backing field; it is recomputed on each read from the current Code, Forme and
        /// Subdivision.
        /// </summary>
        public string FormeNormee
        {
            get
            {
                return ObvoLioFormeUtils.FormeNormeeFromObvoLioFormeXml( this.Code, this.Forme, this.Subdivision );
            }
        }

        /// <summary>
        /// Passes null for the subdivision, so only Code and Forme feed the result, whatever
        /// Subdivision holds.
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
        /// Comes from the helper on every access and is not kept in this object.
        /// </summary>
        public IList<string> SortFormes
        {
            get
            {
                return ObvoLioFormeUtils.SortFormesFromObvoLioFormeXml(this.Code, Forme, Subdivision);
            }
        }

        /// <summary>
        /// A constant; it does not depend on any field of the row.
        /// </summary>
        public Global.Source Source
        {
            get
            {
                return Global.Source.ObvoLio;
            }
        }

        /// <summary>
        /// Both references start empty, so the raw key setters work until a query or a reference
        /// setter fills them.
        /// </summary>
        public ObvoLio_CongresForme()
        {
            this._ObvoLio_Congres = default(EntityRef<ObvoLio_Congres>);
            this._Global_TypeForme = default(EntityRef<Global_TypeForme>);
        }

        /// <summary>
        /// This key is generated by the database. AutoSync.OnInsert copies it back into the object
        /// after the insert, so before that a new object holds 0 unless set.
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
                // The early comparison means assigning the same value raises no events.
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
                    // After the parent is loaded or assigned, changing the raw key would break
                    // consistency, so it throws; use ObvoLio_Congres instead.
                    if (this._ObvoLio_Congres.HasLoadedOrAssignedValue)
                    {
                        // An unchanged key skips this branch, so only a different key throws while
                        // the parent reference is loaded or assigned.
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
                    // This is the same guard for the type key. To change IdTypeForme after
                    // Global_TypeForme is loaded or assigned, assign another Global_TypeForme.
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
        /// With UpdateCheck.Never, this XML column takes no part in the concurrency check when the
        /// row is updated.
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
                // XElement compares by reference here. A different element with equal content
                // counts as a change, while in-place edits to the current element do not go
                // through this setter.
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
        /// Nullable XML, the only column of this type that accepts null. Its value is passed
        /// unchanged to the helper by the derived properties other than FormeNormeeTete.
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

        [Association(Name="FK_CongresForme_Congres", Storage="_ObvoLio_Congres", ThisKey="IdNotice", OtherKey="IdNotice", IsForeignKey=true)]
        public ObvoLio_Congres ObvoLio_Congres
        {
            get
            {
                return this._ObvoLio_Congres.Entity;
            }
            set
            {
                ObvoLio_Congres previousValue = this._ObvoLio_Congres.Entity;
                // The HasLoadedOrAssignedValue test lets a first assignment through even when
                // value equals the current Entity. Assigning null on a new object still marks the
                // reference as assigned.
                if (previousValue != value || this._ObvoLio_Congres.HasLoadedOrAssignedValue == false)
                {
                    this.SendPropertyChanging();
                    if (previousValue != null)
                    {
                        // Clearing the reference first means this object no longer points at the
                        // old congres while it is removed from that congres's collection.
                        this._ObvoLio_Congres.Entity = null;
                        previousValue.ObvoLio_CongresForme.Remove(this);
                    }
                    this._ObvoLio_Congres.Entity = value;
                    if (value != null)
                    {
                        // Registering in the new parent's collection keeps the in-memory graph
                        // two-sided.
                        value.ObvoLio_CongresForme.Add(this);
                        // The field is written because the IdNotice setter would now throw. The
                        // key copy raises no IdNotice event, only the ObvoLio_Congres one below.
                        this._IdNotice = value.IdNotice;
                    }
                    else
                    {
                        // With no parent, the key becomes null.
                        this._IdNotice = default(string);
                    }
                    this.SendPropertyChanged("ObvoLio_Congres");
                }
            }
        }

        /// <summary>
        /// Links IdTypeForme to Global_TypeForme.Id with the same detach, attach and key-copy
        /// sequence as the congres reference.
        /// </summary>
        [Association(Name="FK_CongresForme_TypeForme", Storage="_Global_TypeForme", ThisKey="IdTypeForme", OtherKey="Id", IsForeignKey=true)]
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
                        previousValue.ObvoLio_CongresForme.Remove(this);
                    }
                    this._Global_TypeForme.Entity = value;
                    if (value != null)
                    {
                        value.ObvoLio_CongresForme.Add(this);
                        // Copying into the field avoids the IdTypeForme guard. Detaching instead
                        // sets the key to 0.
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
        /// Raised before the field changes, so subscribers still observe the old value.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if (this.PropertyChanging != null)
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Each call builds new args naming the changed property.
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
