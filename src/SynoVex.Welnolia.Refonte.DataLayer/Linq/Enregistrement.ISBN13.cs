/*
 * Maps the Enregistrement.ISBN13 table to a LINQ to SQL entity. Each row stores one ISBN string
 * with a Rang, a one-character Type and an InPrint flag, and belongs to one Enregistrement_Fiche
 * through IdEnregistrement. Column setters raise PropertyChanging and PropertyChanged only on a
 * real change. The association setter moves the row between fiches' Enregistrement_ISBN13
 * collections and copies the fiche's key.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq.Mapping;
using System.ComponentModel;
using System.Data.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Linq.Expressions;
    using System.ComponentModel;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.ISBN13")]
	public class Enregistrement_ISBN13 : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
        #region private variables

        /// <summary>
        /// Shared args with an empty property name, reused for every PropertyChanging event.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _Id;
		
		private int _IdEnregistrement;
		
		private int _Rang;
		
		private string _ISBN;
		
		private string _Type;
		
		private bool _InPrint;
		
		/// <summary>
		/// Parent fiche reference; once loaded or assigned, IdEnregistrement can only change
		/// through Enregistrement_Fiche.
		/// </summary>
		private EntityRef<Enregistrement_Fiche> _Enregistrement_Fiche;

		#endregion

		/// <summary>
		/// These constants repeat the Char(17) and Char(1) NOT NULL mappings of ISBN and Type, so
		/// code can read the column limits as constants.
		/// </summary>
		public const int ISBN_DbLength = 17;
		public const bool ISBN_DbCanBeNull = false;
		public const int Type_DbLength = 1;
		public const bool Type_DbCanBeNull = false;
		
		#region Constructor

		public Enregistrement_ISBN13()
		{
			this._Enregistrement_Fiche = default(EntityRef<Enregistrement_Fiche>);
		}

        #endregion

		/// <summary>
		/// Identity key assigned by the database and read back after insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEnregistrement", DbType="Int NOT NULL")]
		public int IdEnregistrement
		{
			get
			{
				return this._IdEnregistrement;
			}
			set
			{
				if ((this._IdEnregistrement != value))
				{
					// Throws ForeignKeyReferenceAlreadyHasValueException when the fiche is already
					// loaded or assigned; set Enregistrement_Fiche instead.
					if (this._Enregistrement_Fiche.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdEnregistrement = value;
					this.SendPropertyChanged("IdEnregistrement");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rang", DbType="Int NOT NULL")]
		public int Rang
		{
			get
			{
				return this._Rang;
			}
			set
			{
				if ((this._Rang != value))
				{
					this.SendPropertyChanging();
					this._Rang = value;
					this.SendPropertyChanged("Rang");
				}
			}
		}
		
		/// <summary>
		/// Fixed-width Char(17) column; the setter itself checks neither length nor null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ISBN", DbType="Char(17) NOT NULL", CanBeNull=false)]
		public string ISBN
		{
			get
			{
				return this._ISBN;
			}
			set
			{
				if ((this._ISBN != value))
				{
					this.SendPropertyChanging();
					this._ISBN = value;
					this.SendPropertyChanged("ISBN");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Type", DbType="Char(1) NOT NULL", CanBeNull=false)]
		public string Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				if ((this._Type != value))
				{
					this.SendPropertyChanging();
					this._Type = value;
					this.SendPropertyChanged("Type");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InPrint", DbType="Bit NOT NULL")]
		public bool InPrint
		{
			get
			{
				return this._InPrint;
			}
			set
			{
				if ((this._InPrint != value))
				{
					this.SendPropertyChanging();
					this._InPrint = value;
					this.SendPropertyChanged("InPrint");
				}
			}
		}
		
		/// <summary>
		/// Joins on IdEnregistrement in both tables, not on the fiche's Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ISBN13_Fiche", Storage="_Enregistrement_Fiche", ThisKey="IdEnregistrement", OtherKey="IdEnregistrement", IsForeignKey=true)]
		public Enregistrement_Fiche Enregistrement_Fiche
		{
			get
			{
				return this._Enregistrement_Fiche.Entity;
			}
			set
			{
				Enregistrement_Fiche previousValue = this._Enregistrement_Fiche.Entity;
				// Also runs on the first assignment of an equal value or of null, so the reference
				// becomes marked as assigned.
				if (((previousValue != value) 
							|| (this._Enregistrement_Fiche.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clears the reference before removing from the old fiche's collection, so
						// a call back into this setter during Remove finds no previous value.
						this._Enregistrement_Fiche.Entity = null;
						previousValue.Enregistrement_ISBN13.Remove(this);
					}
					this._Enregistrement_Fiche.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_ISBN13.Add(this);
						// Writes the key field directly because the IdEnregistrement setter would
						// throw once the reference is assigned.
						this._IdEnregistrement = value.IdEnregistrement;
					}
					else
					{
						// A null fiche resets the key to 0.
						this._IdEnregistrement = default(int);
					}
					this.SendPropertyChanged("Enregistrement_Fiche");
				}
			}
		}

        #region INotifyProperty* Management

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised before each change, always with the shared empty-name args.
        /// </summary>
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

        #endregion
    }
}
