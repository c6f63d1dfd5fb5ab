/*
 * Maps the Societe.BlockGestionMarque lookup table for LINQ to SQL: a short id with a code and a
 * French label, plus two child collections, GestionLockMarque and GestionMarque rows, that point
 * at it through IdBlockGestion. Each EntitySet is built with attach and detach callbacks so that
 * adding or removing a child also sets or clears that child's back-reference to this block. The
 * nested Const enum lists named short values of the same type as Id.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    [Table(Name = "Societe.BlockGestionMarque")]
    public class Societe_BlockGestionMarque : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private short _Id;

        private string _Code;

        private string _LibelleFr;

        /// <summary>
        /// Children of this block, filled by LINQ to SQL from rows whose IdBlockGestion equals this
        /// Id.
        /// </summary>
        private EntitySet<Societe_GestionLockMarque> _Societe_GestionLockMarque;

        private EntitySet<Societe_GestionMarque> _Societe_GestionMarque;

        public Societe_BlockGestionMarque()
        {
            // The callbacks are wired here in the constructor so every instance, loaded or new,
            // keeps child back-references in step from the start.
            this._Societe_GestionLockMarque = new EntitySet<Societe_GestionLockMarque>(new Action<Societe_GestionLockMarque>(this.attach_Societe_GestionLockMarque), new Action<Societe_GestionLockMarque>(this.detach_Societe_GestionLockMarque));
            this._Societe_GestionMarque = new EntitySet<Societe_GestionMarque>(new Action<Societe_GestionMarque>(this.attach_Societe_GestionMarque), new Action<Societe_GestionMarque>(this.detach_Societe_GestionMarque));
        }

        /// <summary>
        /// The key is not database generated, so the caller must set Id before the row is inserted.
        /// </summary>
        [Column(Storage = "_Id", DbType = "SmallInt NOT NULL", IsPrimaryKey = true)]
        public short Id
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

        [Column(Storage = "_Code", DbType = "NVarChar(32) NOT NULL", CanBeNull = false)]
        public string Code
        {
            get
            {
                return this._Code;
            }
            set
            {
                if ((this._Code != value))
                {
                    this.SendPropertyChanging();
                    this._Code = value;
                    this.SendPropertyChanged("Code");
                }
            }
        }

        [Column(Storage = "_LibelleFr", DbType = "NVarChar(64) NOT NULL", CanBeNull = false)]
        public string LibelleFr
        {
            get
            {
                return this._LibelleFr;
            }
            set
            {
                if ((this._LibelleFr != value))
                {
                    this.SendPropertyChanging();
                    this._LibelleFr = value;
                    this.SendPropertyChanged("LibelleFr");
                }
            }
        }

        /// <summary>
        /// NO ACTION records that deleting a block does not cascade to its child rows in the
        /// database.
        /// </summary>
        [Association(Name = "FK_GestionLockMarque_BlockGestionMarque", Storage = "_Societe_GestionLockMarque", ThisKey = "Id", OtherKey = "IdBlockGestion", DeleteRule = "NO ACTION")]
        public EntitySet<Societe_GestionLockMarque> Societe_GestionLockMarque
        {
            get
            {
                return this._Societe_GestionLockMarque;
            }
            set
            {
                // Assign replaces the set's contents with the given items, so the attach and
                // detach callbacks run for the affected children rather than the set object being
                // swapped.
                this._Societe_GestionLockMarque.Assign(value);
            }
        }

        [Association(Name = "FK_GestionMarque_BlockGestionMarque", Storage = "_Societe_GestionMarque", ThisKey = "Id", OtherKey = "IdBlockGestion", DeleteRule = "NO ACTION")]
        public EntitySet<Societe_GestionMarque> Societe_GestionMarque
        {
            get
            {
                return this._Societe_GestionMarque;
            }
            set
            {
                this._Societe_GestionMarque.Assign(value);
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
        /// Runs when a child enters the set: this block first reports a pending change, then the
        /// child's reference is pointed back to it.
        /// </summary>
        private void attach_Societe_GestionLockMarque(Societe_GestionLockMarque entity)
        {
            this.SendPropertyChanging();
            entity.Societe_BlockGestionMarque = this;
        }

        /// <summary>
        /// Runs when a child leaves the set and clears the child's reference, which lets the
        /// child's own setter reset its key.
        /// </summary>
        private void detach_Societe_GestionLockMarque(Societe_GestionLockMarque entity)
        {
            this.SendPropertyChanging();
            entity.Societe_BlockGestionMarque = null;
        }

        private void attach_Societe_GestionMarque(Societe_GestionMarque entity)
        {
            this.SendPropertyChanging();
            entity.Societe_BlockGestionMarque = this;
        }

        private void detach_Societe_GestionMarque(Societe_GestionMarque entity)
        {
            this.SendPropertyChanging();
            entity.Societe_BlockGestionMarque = null;
        }

        /// <summary>
        /// The underlying type is short, matching Id, so a member can be cast directly to compare
        /// with or assign to Id.
        /// </summary>
        public enum Const : short
        {
            Signaletique = 1,
            Segment = 2,
            Gestion = 3,
            MoyenDeLiaison = 4,
            Commercialisation = 5,
            Contact = 6
        }
    }
}
