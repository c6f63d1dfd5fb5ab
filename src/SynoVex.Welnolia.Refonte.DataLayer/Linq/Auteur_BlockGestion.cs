/*
 * Maps the Auteur.BlockGestion table to a LINQ to SQL entity and also publishes five fixed
 * code/label constants for its rows. The static constructor creates the five Const objects inside
 * one array initializer, so each named field and the matching element of All are the same object.
 * Column setters raise PropertyChanging before and PropertyChanged after a real change. The two
 * EntitySet collections keep each child row's back reference in step through the attach and detach
 * callbacks.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq {
  [global::System.Data.Linq.Mapping.Table(Name = "Auteur.BlockGestion")]
  public partial class Auteur_BlockGestion : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
  {
    /// <summary>
    /// Immutable copy of one row's values. The constructor is internal, so only code in this
    /// assembly can create instances.
    /// </summary>
    public class Const
    {
      public readonly short Id;

      public readonly string Code;

      public readonly string LibelleFr;

      public override string ToString()
      {
        // For example, Lien formats as "Auteur_BlockGestion[3]: lien/Lien".
        return string.Format("Auteur_BlockGestion[{0}]: {1}/{2}", Id, Code, LibelleFr);
      }
      
      internal Const(short id, string code, string libelleFr)
      {
        Id = id;
        Code = code;
        LibelleFr = libelleFr;
      }
    }

    static Auteur_BlockGestion()
    {
      // The assignments inside the initializer run in order, so Information is element 0 and Mixte
      // is element 4. The array is reachable only through the ReadOnlyCollection wrapper, so All's
      // contents cannot be replaced.
      All = new System.Collections.ObjectModel.ReadOnlyCollection<Const>(new[] {
      Information = new Const(1, "information", "Information"),
      Indexation = new Const(2, "indexation", "Indexation"),
      Lien = new Const(3, "lien", "Lien"),
      Fusion = new Const(4, "fusion", "Fusion"),
      Mixte = new Const(5, "mixte", "Mixte")
      });
    }

    public static readonly Const Information;

    public static readonly Const Indexation;

    public static readonly Const Lien;

    public static readonly Const Fusion;

    public static readonly Const Mixte;

    /// <summary>
    /// Typed as IList but backed by a ReadOnlyCollection, so Add, Remove and the indexer setter
    /// throw NotSupportedException.
    /// </summary>
    public static readonly System.Collections.Generic.IList<Const> All;

    /// <summary>
    /// One shared instance with an empty property name is reused for every PropertyChanging event,
    /// so no allocation happens per change.
    /// </summary>
    private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

    private short _Id;

    private string _Code;

    private string _LibelleFr;

    private EntitySet<Auteur_Gestion> _Auteur_Gestion;

    private EntitySet<Auteur_GestionLock> _Auteur_GestionLock;

    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIdChanging(short value);
    partial void OnIdChanged();
    partial void OnCodeChanging(string value);
    partial void OnCodeChanged();
    partial void OnLibelleFrChanging(string value);
    partial void OnLibelleFrChanged();
    #endregion

    public Auteur_BlockGestion()
    {
      // The callbacks run whenever a row is added to or removed from the set, and they repoint
      // that row's Auteur_BlockGestion reference.
      this._Auteur_Gestion = new EntitySet<Auteur_Gestion>(new Action<Auteur_Gestion>(this.attach_Auteur_Gestion), new Action<Auteur_Gestion>(this.detach_Auteur_Gestion));
      this._Auteur_GestionLock = new EntitySet<Auteur_GestionLock>(new Action<Auteur_GestionLock>(this.attach_Auteur_GestionLock), new Action<Auteur_GestionLock>(this.detach_Auteur_GestionLock));
      OnCreated();
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Id", DbType = "SmallInt NOT NULL", IsPrimaryKey = true)]
    public short Id
    {
      get
      {
        return this._Id;
      }
      set
      {
        // Assigning the current value does nothing and raises no events.
        if ((this._Id != value))
        {
          this.OnIdChanging(value);
          // PropertyChanging must fire before the field is written, so a listener can still read
          // the old value.
          this.SendPropertyChanging();
          this._Id = value;
          this.SendPropertyChanged("Id");
          this.OnIdChanged();
        }
      }
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Code", DbType = "NVarChar(32) NOT NULL", CanBeNull = false)]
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
          this.OnCodeChanging(value);
          this.SendPropertyChanging();
          this._Code = value;
          this.SendPropertyChanged("Code");
          this.OnCodeChanged();
        }
      }
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_LibelleFr", DbType = "NVarChar(64) NOT NULL", CanBeNull = false)]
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
          this.OnLibelleFrChanging(value);
          this.SendPropertyChanging();
          this._LibelleFr = value;
          this.SendPropertyChanged("LibelleFr");
          this.OnLibelleFrChanged();
        }
      }
    }

    /// <summary>
    /// One-to-many link to the Auteur_Gestion rows whose IdBlockGestion equals this Id. The setter
    /// calls Assign on the existing set instead of replacing it, so the attach and detach callbacks
    /// stay wired.
    /// </summary>
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "FK_Gestion_BlockGestion", Storage = "_Auteur_Gestion", ThisKey = "Id", OtherKey = "IdBlockGestion", DeleteRule = "NO ACTION")]
    public EntitySet<Auteur_Gestion> Auteur_Gestion
    {
      get
      {
        return this._Auteur_Gestion;
      }
      set
      {
        this._Auteur_Gestion.Assign(value);
      }
    }

    [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "FK_GestionLock_BlockGestion", Storage = "_Auteur_GestionLock", ThisKey = "Id", OtherKey = "IdBlockGestion", DeleteRule = "NO ACTION")]
    public EntitySet<Auteur_GestionLock> Auteur_GestionLock
    {
      get
      {
        return this._Auteur_GestionLock;
      }
      set
      {
        this._Auteur_GestionLock.Assign(value);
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
    /// Raises PropertyChanging on this block, then points the added row back at it. The detach
    /// counterpart sets that reference to null.
    /// </summary>
    private void attach_Auteur_Gestion(Auteur_Gestion entity)
    {
      this.SendPropertyChanging();
      entity.Auteur_BlockGestion = this;
    }

    private void detach_Auteur_Gestion(Auteur_Gestion entity)
    {
      this.SendPropertyChanging();
      entity.Auteur_BlockGestion = null;
    }

    private void attach_Auteur_GestionLock(Auteur_GestionLock entity)
    {
      this.SendPropertyChanging();
      entity.Auteur_BlockGestion = this;
    }

    private void detach_Auteur_GestionLock(Auteur_GestionLock entity)
    {
      this.SendPropertyChanging();
      entity.Auteur_BlockGestion = null;
    }
  }
}
