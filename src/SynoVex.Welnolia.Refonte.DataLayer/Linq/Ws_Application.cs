/*
 * Maps a row of Ws.Application, which holds a database-generated Id, a required Nom and an
 * optional PrivateKey column. The object also owns the collection of Ws_DroitUtilisation rows
 * whose ApplicationId points at it. That collection is an EntitySet wired to attach and detach
 * callbacks, so adding or removing an item sets or clears that item's Ws_Application
 * back-reference.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[Table(Name="Ws.Application")]
	public class Ws_Application : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		private int 		_Id;
		private string 		_Nom;
		private string 		_PrivateKey;
		private EntitySet<Ws_DroitUtilisation> _Ws_DroitUtilisation = default(EntitySet<Ws_DroitUtilisation>);

		public Ws_Application()
		{
			// The EntitySet must be created here with both callbacks, because Add and Remove on
			// Ws_DroitUtilisation rely on them to keep each item's back-reference in step with the
			// collection.
			this._Ws_DroitUtilisation = new EntitySet<Ws_DroitUtilisation>(new Action<Ws_DroitUtilisation>(this.attach_Ws_DroitUtilisation), new Action<Ws_DroitUtilisation>(this.detach_Ws_DroitUtilisation));

		}

		/// <summary>
		/// Identifiant d'application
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
				// The database fills Id on insert as an IDENTITY column, and AutoSync.OnInsert
				// reads it back after the insert. A new object therefore shows 0 until it is
				// saved.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}

		/// <summary>
		/// Nom de l\'application
		/// </summary>
		[Column(Storage="_Nom", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string Nom
		{
			get
			{
				return this._Nom;
			}
			set
			{
				if ((this._Nom != value))
				{
					this.SendPropertyChanging();
					this._Nom = value;
					this.SendPropertyChanged("Nom");
				}
			}
		}

		[Column(Storage="_PrivateKey", DbType="VarChar(200)")]
		public string PrivateKey
		{
			get
			{
				return this._PrivateKey;
			}
			set
			{
				if ((this._PrivateKey != value))
				{
					this.SendPropertyChanging();
					this._PrivateKey = value;
					this.SendPropertyChanged("PrivateKey");
				}
			}
		}

		[Association(Name="FK_DroitUtilisation_Application", Storage="_Ws_DroitUtilisation", ThisKey="Id", OtherKey="ApplicationId", DeleteRule="NO ACTION")]
		public EntitySet<Ws_DroitUtilisation> Ws_DroitUtilisation
		{
			get
			{
				return this._Ws_DroitUtilisation;
			}
			set
			{
				// Assign replaces the current contents with the given items rather than swapping
				// the set instance, so the attach and detach callbacks still run for each item.
				this._Ws_DroitUtilisation.Assign(value);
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
		
		private void attach_Ws_DroitUtilisation(Ws_DroitUtilisation entity)
		{
			// PropertyChanging is raised on the application first, so it reports a change before
			// the child's back-reference moves to it.
			this.SendPropertyChanging();
			entity.Ws_Application = this;
		}
		
		private void detach_Ws_DroitUtilisation(Ws_DroitUtilisation entity)
		{
			this.SendPropertyChanging();
			entity.Ws_Application = null;
		}
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(string.Empty);
	}
}
