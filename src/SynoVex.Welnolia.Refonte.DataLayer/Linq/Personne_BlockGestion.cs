/*
 * Maps rows of the "Personne.BlockGestion" table to a LINQ to SQL entity and also exposes four
 * fixed id/code/label triples as untracked constants. The constants are built once in the static
 * constructor and collected, in id order, in the read-only list All. Each entity instance raises
 * PropertyChanging before a column value is written and PropertyChanged after it, so a DataContext
 * can track edits. Two child collections hold the Personne_Gestion and Personne_GestionLock rows
 * whose IdBlockGestion equals this Id. Their attach/detach callbacks keep each child's
 * back-reference in step when items are added or removed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    [Table(Name = "Personne.BlockGestion")]
    public class Personne_BlockGestion : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Immutable, untracked copy of one row's values, separate from the entity itself; the
        /// internal constructor keeps creation inside this assembly.
        /// </summary>
        public class Const
        {
            public readonly short Id;
            public readonly string Code;
            public readonly string LibelleFr;

            public override string ToString()
            {
                // For the first constant this yields "Personne_BlockGestion[1]:
                // signaletique/Signalétique".
                return String.Format("Personne_BlockGestion[{0}]: {1}/{2}", this.Id, this.Code, this.LibelleFr);
            }

            internal Const(short id, string code, string libelleFr)
            {
                this.Id = id;
                this.Code = code;
                this.LibelleFr = libelleFr;
            }
        }

        public static readonly Const Signaletique;
        public static readonly Const Formes;
        public static readonly Const ObvoLio;
        public static readonly Const Gestion;
        public static readonly IList<Const> All;

        /// <summary>
        /// One shared instance with an empty property name, so PropertyChanging subscribers learn
        /// only that some value of this entity is about to change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private short _Id;
        private string _Code;
        private string _LibelleFr;
        private EntitySet<Personne_Gestion> _Personne_Gestion;
        private EntitySet<Personne_GestionLock> _Personne_GestionLock;

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        static Personne_BlockGestion()
        {
            // Each static field is assigned inside the array initializer, so every field is the
            // very same instance found in All, and All keeps the order 1, 2, 3, 4; the
            // ReadOnlyCollection wrapper refuses Add and Remove through All.
            All = new ReadOnlyCollection<Const>(new [] {
                Signaletique = new Const(1, "signaletique", "Signalétique"),
                Formes = new Const(2, "formes", "Formes"),
                ObvoLio = new Const(3, "obvolio", "ObvoLio"),
                Gestion  = new Const(4, "gestion", "Gestion"),
            });
        }

        public Personne_BlockGestion()
        {
            // The EntitySet calls the attach delegate for each item added and the detach delegate
            // for each item removed, which is how children get their back-reference set or
            // cleared.
            this._Personne_Gestion = new EntitySet<Personne_Gestion>(this.attach_Personne_Gestion, this.detach_Personne_Gestion);
            this._Personne_GestionLock = new EntitySet<Personne_GestionLock>(this.attach_Personne_GestionLock, this.detach_Personne_GestionLock);
        }

        [Column(Storage = "_Id", DbType = "SmallInt NOT NULL", IsPrimaryKey = true)]
        public short Id
        {
            get { return this._Id; }
            set
            {
                // Events are raised only on a real change, so assigning the current value leaves
                // the entity unmarked.
                if (this._Id != value)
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
            get { return this._Code; }
            set
            {
                // String != compares content, so assigning an equal string held in a different
                // instance raises nothing.
                if (this._Code != value)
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
            get { return this._LibelleFr; }
            set
            {
                if (this._LibelleFr != value)
                {
                    this.SendPropertyChanging();
                    this._LibelleFr = value;
                    this.SendPropertyChanged("LibelleFr");
                }
            }
        }

        /// <summary>
        /// Lists the Personne_Gestion rows whose IdBlockGestion equals this Id; DeleteRule "NO
        /// ACTION" describes the database constraint.
        /// </summary>
        [Association(Name = "FK_Gestion_BlockGestion", Storage = "_Personne_Gestion", ThisKey = "Id", OtherKey = "IdBlockGestion", DeleteRule = "NO ACTION")]
        public EntitySet<Personne_Gestion> Personne_Gestion
        {
            get { return this._Personne_Gestion; }
            // Assign replaces the contents of the existing set instead of swapping the instance,
            // so the attach/detach callbacks run for the items that come and go.
            set { this._Personne_Gestion.Assign(value); }
        }

        [Association(Name = "FK_GestionLock_BlockGestion", Storage = "_Personne_GestionLock", ThisKey = "Id", OtherKey = "IdBlockGestion", DeleteRule = "NO ACTION")]
        public EntitySet<Personne_GestionLock> Personne_GestionLock
        {
            get { return this._Personne_GestionLock; }
            set { this._Personne_GestionLock.Assign(value); }
        }

        protected virtual void SendPropertyChanging()
        {
            // The null test stops raising the event from throwing when nobody subscribes.
            if (this.PropertyChanging != null)
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private void attach_Personne_Gestion(Personne_Gestion entity)
        {
            // Adding a child changes this entity's association, so the change is announced before
            // the child's reference is pointed back here.
            this.SendPropertyChanging();
            entity.Personne_BlockGestion = this;
        }

        private void detach_Personne_Gestion(Personne_Gestion entity)
        {
            this.SendPropertyChanging();
            // Removing a child clears its reference to this block.
            entity.Personne_BlockGestion = null;
        }

        private void attach_Personne_GestionLock(Personne_GestionLock entity)
        {
            this.SendPropertyChanging();
            entity.Personne_BlockGestion = this;
        }

        private void detach_Personne_GestionLock(Personne_GestionLock entity)
        {
            this.SendPropertyChanging();
            entity.Personne_BlockGestion = null;
        }
    }
}
