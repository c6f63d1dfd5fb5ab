/*
 * Maps rows of the Historique.ChangeLog table for LINQ to SQL, each holding a transaction type, a
 * timestamp, insert, update and delete counts, an XML description, and the id of the
 * Systeme_Utilisateur it links to by foreign key. Setters follow one pattern: no effect on an
 * equal value, otherwise PropertyChanging, store, then PropertyChanged with the property name.
 * IdUtilisateur and the Systeme_Utilisateur reference share one key field. Assigning the reference
 * copies the user's Id into it and adds this row to the user's Historique_ChangeLog collection,
 * after which setting IdUtilisateur directly throws.
 */
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[Table(Name = "Historique.ChangeLog")]
	public class Historique_ChangeLog : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// The 128 matches the NVarChar(128) column; the setter does not enforce it, and
		/// Description, an Xml column, has no length constant.
		/// </summary>
		public const int TypeTransaction_DbMaxLength = 128;
		public const bool TypeTransaction_DbCanBeNull = false;
		public const bool Description_DbCanBeNull = false;

		/// <summary>
		/// One shared args object with an empty name serves every PropertyChanging raise in this
		/// class.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

		private int _Id;
		private string _TypeTransaction;
		private System.DateTime _Quand;
		private int _IdUtilisateur;
		private int _InsertsCount;
		private int _UpdatesCount;
		private int _DeletesCount;
		private System.Xml.Linq.XElement _Description;

		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;

		public Historique_ChangeLog()
		{
			// A default EntityRef is neither loaded nor assigned, which leaves IdUtilisateur
			// settable until a user is attached.
			_Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
		}

		/// <summary>
		/// Identity key generated by the database and copied back after insert by
		/// AutoSync.OnInsert.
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
				if (this._Id != value)
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}

		[Column(Storage = "_TypeTransaction", DbType = "NVarChar(128) NOT NULL", CanBeNull = false)]
		public string TypeTransaction
		{
			get
			{
				return this._TypeTransaction;
			}
			set
			{
				if (this._TypeTransaction != value)
				{
					this.SendPropertyChanging();
					this._TypeTransaction = value;
					this.SendPropertyChanged("TypeTransaction");
				}
			}
		}

		[Column(Storage = "_Quand", DbType = "DateTime NOT NULL")]
		public System.DateTime Quand
		{
			get
			{
				return this._Quand;
			}
			set
			{
				if (this._Quand != value)
				{
					this.SendPropertyChanging();
					this._Quand = value;
					this.SendPropertyChanged("Quand");
				}
			}
		}

		[Column(Storage = "_IdUtilisateur", DbType = "Int NOT NULL")]
		public int IdUtilisateur
		{
			get
			{
				return this._IdUtilisateur;
			}
			set
			{
				if (this._IdUtilisateur != value)
				{
					// Changing the raw user id after the reference is set would let key and
					// reference disagree, so it throws; reassign Systeme_Utilisateur instead.
					if (this._Systeme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdUtilisateur = value;
					this.SendPropertyChanged("IdUtilisateur");
				}
			}
		}

		/// <summary>
		/// Name maps to the lowercase database column insertsCount; the same applies to
		/// updatesCount and deletesCount below.
		/// </summary>
		[Column(Name = "insertsCount", Storage = "_InsertsCount", DbType = "Int NOT NULL")]
		public int InsertsCount
		{
			get
			{
				return this._InsertsCount;
			}
			set
			{
				if (this._InsertsCount != value)
				{
					this.SendPropertyChanging();
					this._InsertsCount = value;
					this.SendPropertyChanged("InsertsCount");
				}
			}
		}

		[Column(Name = "updatesCount", Storage = "_UpdatesCount", DbType = "Int NOT NULL")]
		public int UpdatesCount
		{
			get
			{
				return this._UpdatesCount;
			}
			set
			{
				if (this._UpdatesCount != value)
				{
					this.SendPropertyChanging();
					this._UpdatesCount = value;
					this.SendPropertyChanged("UpdatesCount");
				}
			}
		}

		[Column(Name = "deletesCount", Storage = "_DeletesCount", DbType = "Int NOT NULL")]
		public int DeletesCount
		{
			get
			{
				return this._DeletesCount;
			}
			set
			{
				if (this._DeletesCount != value)
				{
					this.SendPropertyChanging();
					this._DeletesCount = value;
					this.SendPropertyChanged("DeletesCount");
				}
			}
		}

		/// <summary>
		/// UpdateCheck.Never leaves this column out of the optimistic concurrency check, as SQL
		/// Server cannot compare xml values for equality.
		/// </summary>
		[Column(Storage = "_Description", DbType = "Xml NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public System.Xml.Linq.XElement Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				// This compares XElement references, not XML content: a new element with identical
				// XML still raises both events, while editing the stored element in place raises
				// none.
				if (this._Description != value)
				{
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
				}
			}
		}

		[Association(Name = "FK_ChangeLog_Utilisateur", Storage = "_Systeme_Utilisateur", ThisKey = "IdUtilisateur", OtherKey = "Id", IsForeignKey = true)]
		public Systeme_Utilisateur Systeme_Utilisateur
		{
			get
			{
				return this._Systeme_Utilisateur.Entity;
			}
			set
			{
				Systeme_Utilisateur previousValue = this._Systeme_Utilisateur.Entity;
				// An unloaded, unassigned reference is processed even for an equal value, marking
				// it as assigned.
				if (((previousValue != value)
							|| (this._Systeme_Utilisateur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is nulled before this row leaves the old user's
						// collection.
						this._Systeme_Utilisateur.Entity = null;
						previousValue.Historique_ChangeLog.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Historique_ChangeLog.Add(this);
						// The key comes from the user's Id column, as OtherKey states; a user with
						// Id 7 sets IdUtilisateur to 7, bypassing the guarded setter.
						this._IdUtilisateur = value.Id;
					}
					else
					{
						// Detaching the user resets the key to 0.
						this._IdUtilisateur = default(int);
					}
					this.SendPropertyChanged("Systeme_Utilisateur");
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

		/// <summary>
		/// Each call allocates a fresh args object naming the changed property.
		/// </summary>
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
