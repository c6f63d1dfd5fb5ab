/*
 * Maps a row of ObvoLio.SerieLiaisonMarque, which ties one series notice to an optional brand.
 * IdNoticeSerie is both the primary key and the foreign key to ObvoLio_Serie, and IdMarque is a
 * nullable foreign key to Societe_Marque. Each reference setter copies the key into its field and
 * updates the other side. The raw key setters throw once their reference has been loaded or
 * assigned. Migration_ListIdMarque is a text column that no relation here touches.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Xml.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="ObvoLio.SerieLiaisonMarque")]
	public partial class ObvoLio_SerieLiaisonMarque : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared by every instance, so PropertyChanging carries an empty property name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _IdNoticeSerie;
		
		/// <summary>
		/// Nullable, so a row can exist without a brand; clearing Societe_Marque sets it back to
		/// null.
		/// </summary>
		private System.Nullable<int> _IdMarque;
		
		/// <summary>
		/// Stored independently of IdMarque: no setter here keeps the two in step.
		/// </summary>
		private string _Migration_ListIdMarque;
		
		private EntityRef<Societe_Marque> _Societe_Marque;
		
		private EntityRef<ObvoLio_Serie> _ObvoLio_Serie;
		
		partial void OnIdNoticeSerieChanging(string value);
		partial void OnIdNoticeSerieChanged();
		partial void OnIdMarqueChanging(System.Nullable<int> value);
		partial void OnIdMarqueChanged();
		partial void OnMigration_ListIdMarqueChanging(string value);
		partial void OnMigration_ListIdMarqueChanged();
		
		/// <summary>
		/// Both references start empty, so IdNoticeSerie and IdMarque can be set directly until a
		/// reference is loaded or assigned.
		/// </summary>
		public ObvoLio_SerieLiaisonMarque()
		{
			this._Societe_Marque = default(EntityRef<Societe_Marque>);
			this._ObvoLio_Serie = default(EntityRef<ObvoLio_Serie>);
		}
		
		/// <summary>
		/// The series notice is the only primary key, so each series has at most one brand link
		/// row; the ObvoLio_Serie setter treats this as one-to-one.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdNoticeSerie", DbType="Char(8) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string IdNoticeSerie
		{
			get
			{
				return this._IdNoticeSerie;
			}
			set
			{
				if ((this._IdNoticeSerie != value))
				{
					if (this._ObvoLio_Serie.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdNoticeSerieChanging(value);
					this.SendPropertyChanging();
					this._IdNoticeSerie = value;
					this.SendPropertyChanged("IdNoticeSerie");
					this.OnIdNoticeSerieChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdMarque", DbType="Int")]
		public System.Nullable<int> IdMarque
		{
			get
			{
				return this._IdMarque;
			}
			set
			{
				if ((this._IdMarque != value))
				{
					// Once Societe_Marque is loaded or assigned, IdMarque changes only through
					// that reference, and a different value here throws
					// ForeignKeyReferenceAlreadyHasValueException.
					if (this._Societe_Marque.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdMarqueChanging(value);
					this.SendPropertyChanging();
					this._IdMarque = value;
					this.SendPropertyChanged("IdMarque");
					this.OnIdMarqueChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_ListIdMarque", DbType="NVarChar(500) NOT NULL", CanBeNull=false)]
		public string Migration_ListIdMarque
		{
			get
			{
				return this._Migration_ListIdMarque;
			}
			set
			{
				if ((this._Migration_ListIdMarque != value))
				{
					this.OnMigration_ListIdMarqueChanging(value);
					this.SendPropertyChanging();
					this._Migration_ListIdMarque = value;
					this.SendPropertyChanged("Migration_ListIdMarque");
					this.OnMigration_ListIdMarqueChanged();
				}
			}
		}
		
		/// <summary>
		/// Many rows may point at one brand, so this row joins the brand's
		/// ObvoLio_SerieLiaisonMarque collection instead of a single reference.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SerieLiaisonMarque_Marque", Storage="_Societe_Marque", ThisKey="IdMarque", OtherKey="Id", IsForeignKey=true)]
		public Societe_Marque Societe_Marque
		{
			get
			{
				return this._Societe_Marque.Entity;
			}
			set
			{
				Societe_Marque previousValue = this._Societe_Marque.Entity;
				if (((previousValue != value) 
							|| (this._Societe_Marque.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The local reference is cleared before removal from the old brand's
						// collection, so a nested call back into this setter sees null and does
						// nothing.
						this._Societe_Marque.Entity = null;
						previousValue.ObvoLio_SerieLiaisonMarque.Remove(this);
					}
					this._Societe_Marque.Entity = value;
					if ((value != null))
					{
						value.ObvoLio_SerieLiaisonMarque.Add(this);
						this._IdMarque = value.Id;
					}
					else
					{
						// Writes null rather than 0, because the key is Nullable<int>.
						this._IdMarque = default(Nullable<int>);
					}
					this.SendPropertyChanged("Societe_Marque");
				}
			}
		}
		
		/// <summary>
		/// The series side holds a single ObvoLio_SerieLiaisonMarque reference rather than a
		/// collection, so this setter assigns that reference.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SerieLiaisonMarque_NoticeSerie", Storage="_ObvoLio_Serie", ThisKey="IdNoticeSerie", OtherKey="IdNoticeSerie", IsForeignKey=true)]
		public ObvoLio_Serie ObvoLio_Serie
		{
			get
			{
				return this._ObvoLio_Serie.Entity;
			}
			set
			{
				ObvoLio_Serie previousValue = this._ObvoLio_Serie.Entity;
				if (((previousValue != value) 
							|| (this._ObvoLio_Serie.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The local reference is cleared first, so if the old series' setter calls
						// back here with null, the nested call stops at once.
						this._ObvoLio_Serie.Entity = null;
						previousValue.ObvoLio_SerieLiaisonMarque = null;
					}
					this._ObvoLio_Serie.Entity = value;
					if ((value != null))
					{
						value.ObvoLio_SerieLiaisonMarque = this;
						// Copies the series key into IdNoticeSerie, which is also this row's
						// primary key, without the guarded setter or its notifications.
						this._IdNoticeSerie = value.IdNoticeSerie;
					}
					else
					{
						// Clearing the series sets the key to null, the string default.
						this._IdNoticeSerie = default(string);
					}
					this.SendPropertyChanged("ObvoLio_Serie");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before every change, including relation changes, with the shared empty-name
		/// arguments.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds new arguments only when a handler is attached.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
