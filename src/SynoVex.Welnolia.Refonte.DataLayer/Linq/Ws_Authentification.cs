/*
 * Maps a row of Ws.Authentification, which holds an identity Id, the Ws_DroitUtilisation it
 * belongs to, an optional Token, and creation and validity dates. As a child, it holds an
 * EntityRef to Ws_DroitUtilisation; that setter moves this row between the parents'
 * Ws_Authentification collections and copies the parent's Id into DroitUtilisationId. As a parent,
 * it owns an EntitySet of Ws_Request rows whose attach and detach callbacks set or clear each
 * request's Ws_Authentification. All setters raise PropertyChanging before a write and
 * PropertyChanged after it.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	/// <summary>
	/// Authentifications
	/// </summary>
	[Table(Name="Ws.Authentification")]
	public class Ws_Authentification :EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		private int 									_Id;
		private int 									_DroitUtilisationId;
		private string 									_Token;
		private DateTime 								_DateCreation;
		private DateTime 								_DateValidite;
		private EntityRef<Ws_DroitUtilisation> 			_Ws_DroitUtilisation = default(EntityRef<Ws_DroitUtilisation>);
		private EntitySet<Ws_Request> 					_Ws_Request = default(EntitySet<Ws_Request>);

		public Ws_Authentification()
		{
			this._Ws_DroitUtilisation = default(EntityRef<Ws_DroitUtilisation>);
			// The reference starts empty and the request set is built with its callbacks.
			// DroitUtilisationId can therefore be set freely until a Ws_DroitUtilisation is loaded
			// or assigned.
			this._Ws_Request = new EntitySet<Ws_Request>(new Action<Ws_Request>(this.attach_Ws_Request), new Action<Ws_Request>(this.detach_Ws_Request));

		}

		[Column(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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

		[Column(Storage="_DroitUtilisationId", DbType="Int NOT NULL")]
		public int DroitUtilisationId
		{
			get
			{
				return this._DroitUtilisationId;
			}
			set
			{
				if ((this._DroitUtilisationId != value))
				{
					// Once Ws_DroitUtilisation has been loaded or assigned, that reference owns
					// the key. For example, changing DroitUtilisationId from 4 to 9 at that point
					// throws, and the change has to go through the Ws_DroitUtilisation property
					// instead.
					if (this._Ws_DroitUtilisation.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._DroitUtilisationId = value;
					this.SendPropertyChanged("DroitUtilisationId");
				}
			}
		}

		[Column(Storage="_Token", DbType="VarChar(200)")]
		public string Token
		{
			get
			{
				return this._Token;
			}
			set
			{
				if ((this._Token != value))
				{
					this.SendPropertyChanging();
					this._Token = value;
					this.SendPropertyChanged("Token");
				}
			}
		}

		[Column(Storage="_DateCreation", DbType="DateTime NOT NULL")]
		public DateTime DateCreation
		{
			get
			{
				return this._DateCreation;
			}
			set
			{
				if ((this._DateCreation != value))
				{
					this.SendPropertyChanging();
					this._DateCreation = value;
					this.SendPropertyChanged("DateCreation");
				}
			}
		}

		[Column(Storage="_DateValidite", DbType="DateTime NOT NULL")]
		public DateTime DateValidite
		{
			get
			{
				return this._DateValidite;
			}
			set
			{
				if ((this._DateValidite != value))
				{
					this.SendPropertyChanging();
					this._DateValidite = value;
					this.SendPropertyChanged("DateValidite");
				}
			}
		}

		[Association(Name="FK_Authentification_DroitUtilisation", Storage="_Ws_DroitUtilisation", ThisKey="DroitUtilisationId", OtherKey="Id", IsForeignKey=true)]
		public Ws_DroitUtilisation Ws_DroitUtilisation
		{
			get
			{
				return this._Ws_DroitUtilisation.Entity;
			}
			set
			{
				Ws_DroitUtilisation previousValue = this._Ws_DroitUtilisation.Entity;
				// The body runs when the parent differs or when the reference was never loaded or
				// assigned, so even a first assignment of null marks the reference as assigned and
				// sets the key to 0.
				if (((previousValue != value) 
							|| (this._Ws_DroitUtilisation.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before this row leaves the old parent's
						// collection, so any call back into this setter with null stops at the
						// guard.
						this._Ws_DroitUtilisation.Entity = null;
						previousValue.Ws_Authentification.Remove(this);
					}
					this._Ws_DroitUtilisation.Entity = value;
					if ((value != null))
					{
						value.Ws_Authentification.Add(this);
						// Example: assigning a Ws_DroitUtilisation whose Id is 8 writes 8 into the
						// field without going through the DroitUtilisationId setter, which would
						// now throw.
						this._DroitUtilisationId = value.Id;
					}
					else
					{
						this._DroitUtilisationId = default(int);
					}
					this.SendPropertyChanged("Ws_DroitUtilisation");
				}
			}
		}

		[Association(Name="FK_Request_Authentification", Storage="_Ws_Request", ThisKey="Id", OtherKey="AuthentificationId", DeleteRule="NO ACTION")]
		public EntitySet<Ws_Request> Ws_Request
		{
			get
			{
				return this._Ws_Request;
			}
			set
			{
				// Assign replaces the contents item by item, so attach_Ws_Request and
				// detach_Ws_Request run for each request that is added or removed.
				this._Ws_Request.Assign(value);
			}
		}

		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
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
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
		
		private void attach_Ws_Request(Ws_Request entity)
		{
			// PropertyChanging is raised on this authentication before the request's
			// back-reference is pointed at it.
			this.SendPropertyChanging();
			entity.Ws_Authentification = this;
		}
		
		private void detach_Ws_Request(Ws_Request entity)
		{
			this.SendPropertyChanging();
			entity.Ws_Authentification = null;
		}
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(string.Empty);
	}
}
