/*
 * Maps each row of the ObvoLio.MatiereForme table to an object. Each row holds an identity key, a
 * notice key, a form-type key, a code byte, and the form and optional subdivision as XML. The
 * setters of the ObvoLio_Matiere and Global_TypeForme references copy the attached entities' keys
 * into IdNotice and IdTypeForme. They also move this object between those entities'
 * ObvoLio_MatiereForme collections, and once a reference is loaded or assigned, the corresponding
 * raw key setter throws. The normalized, head, nominal and light strings are derived on each read
 * by ObvoLioFormeUtils from Code, Forme and Subdivision, the light one with extra arguments.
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
    [Table(Name="ObvoLio.MatiereForme")]
    public class ObvoLio_MatiereForme : EntityBase, IFormeAffichable, ISource, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// A shared PropertyChanging args object with an empty property name, used for every raise.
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
        /// Empty until the data context loads the matiere or the reference setter assigns one.
        /// While it is empty, IdNotice can be set directly.
        /// </summary>
        private EntityRef<ObvoLio_Matiere> _ObvoLio_Matiere;
        private EntityRef<Global_TypeForme> _Global_TypeForme;

        /// <summary>
        /// No storage of its own; it reflects the current Code, Forme and Subdivision each time it
        /// is read.
        /// </summary>
        public string FormeNormee
        {
            get
            {
                return ObvoLioFormeUtils.FormeNormeeFromObvoLioFormeXml( this.Code, this.Forme, this.Subdivision );
            }
        }

        /// <summary>
        /// The subdivision argument is null, so the result is built from Code and Forme alone.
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
        /// Always ObvoLio for this type, independent of the row's contents.
        /// </summary>
        public Global.Source Source
        {
            get
            {
                return Global.Source.ObvoLio;
            }
        }

        /// <summary>
        /// Uses the same helper as FormeNormee and also passes the helper's IsLightQualificatif
        /// member and two false flags. What those arguments change in the string is decided inside
        /// ObvoLioFormeUtils.
        /// </summary>
        public string FormeNormeeLight
        {
            get
            {
                return ObvoLioFormeUtils.FormeNormeeFromObvoLioFormeXml(this.Code, this.Forme, this.Subdivision, false, ObvoLioFormeUtils.IsLightQualificatif, false);
            }
        }

        /// <summary>
        /// Both references begin with nothing loaded or assigned, so neither raw key is locked yet.
        /// </summary>
        public ObvoLio_MatiereForme()
        {
            this._ObvoLio_Matiere = default(EntityRef<ObvoLio_Matiere>);
            this._Global_TypeForme = default(EntityRef<Global_TypeForme>);
        }

        /// <summary>
        /// The database generates this value. AutoSync.OnInsert writes it back into the object
        /// after an insert, so before that a new object holds 0 unless set.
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
                // Setting the current value is a no-op and raises no events.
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
                    // The raw key is locked once the parent is loaded or assigned; go through
                    // ObvoLio_Matiere to change it.
                    if (this._ObvoLio_Matiere.HasLoadedOrAssignedValue)
                    {
                        // Only a different key reaches this throw; reassigning the same key is
                        // filtered out by the comparison above.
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
                    // The type key is locked the same way once Global_TypeForme is loaded or
                    // assigned; assign a different Global_TypeForme to change it.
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
        /// The XML column is excluded from optimistic-concurrency checks through UpdateCheck.Never.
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
                // This is a reference comparison on XElement. Replacing the element with an equal
                // copy raises events, while mutating the held element in place bypasses this
                // setter.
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
        /// The one nullable column. The derived properties pass it through as is, except
        /// FormeNormeeTete, which ignores it.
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

        [Association(Name="FK_MatiereForme_Matiere", Storage="_ObvoLio_Matiere", ThisKey="IdNotice", OtherKey="IdNotice", IsForeignKey=true)]
        public ObvoLio_Matiere ObvoLio_Matiere
        {
            get
            {
                return this._ObvoLio_Matiere.Entity;
            }
            set
            {
                ObvoLio_Matiere previousValue = this._ObvoLio_Matiere.Entity;
                // The first assignment always runs because HasLoadedOrAssignedValue is false, even
                // when value matches the current Entity. For example, assigning null to a new
                // object still locks IdNotice afterwards.
                if (previousValue != value || this._ObvoLio_Matiere.HasLoadedOrAssignedValue == false)
                {
                    this.SendPropertyChanging();
                    if (previousValue != null)
                    {
                        // The old link is cleared before removal from the old matiere's
                        // collection, so during that call this side no longer refers to it.
                        this._ObvoLio_Matiere.Entity = null;
                        previousValue.ObvoLio_MatiereForme.Remove(this);
                    }
                    this._ObvoLio_Matiere.Entity = value;
                    if (value != null)
                    {
                        // Joining the new matiere's collection keeps both sides in agreement
                        // without reloading.
                        value.ObvoLio_MatiereForme.Add(this);
                        // Sets the field directly, since the IdNotice setter would throw at this
                        // point. Only the ObvoLio_Matiere change event is raised, not one for
                        // IdNotice.
                        this._IdNotice = value.IdNotice;
                    }
                    else
                    {
                        // Removing the parent clears the key to null.
                        this._IdNotice = default(string);
                    }
                    this.SendPropertyChanged("ObvoLio_Matiere");
                }
            }
        }

        /// <summary>
        /// Ties IdTypeForme to Global_TypeForme.Id; its setter follows the same order as the
        /// matiere reference.
        /// </summary>
        [Association(Name="FK_MatiereForme_TypeForme", Storage="_Global_TypeForme", ThisKey="IdTypeForme", OtherKey="Id", IsForeignKey=true)]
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
                        previousValue.ObvoLio_MatiereForme.Remove(this);
                    }
                    this._Global_TypeForme.Entity = value;
                    if (value != null)
                    {
                        value.ObvoLio_MatiereForme.Add(this);
                        // The field write skips the IdTypeForme guard, and detaching resets the
                        // key to 0.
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
        /// Runs before the field is written, so subscribers see the pre-change state.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if (this.PropertyChanging != null)
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Allocates new args with the property name on each call.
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
