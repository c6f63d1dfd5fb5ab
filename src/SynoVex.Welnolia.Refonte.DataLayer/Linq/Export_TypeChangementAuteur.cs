/*
 * Maps one row of the Export.TypeChangementAuteur lookup (byte Id, CodeInterne, Libelle) to a
 * change-tracked object. It exposes the Export_IndexAuteur rows that reference it by
 * IdTypeChangementAuteur. Adding a row to that set runs attach, which points the row back to this
 * type, and removing it runs detach, which points it at null. The link can thus be edited from
 * this end and both ends follow.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	/// <summary>
	/// Lookup row naming one kind of change recorded in Export.IndexAuteur.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Export.TypeChangementAuteur")]
	public partial class Export_TypeChangementAuteur : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private byte _Id;
		
		private string _CodeInterne;
		
		private string _Libelle;
		
		/// <summary>
		/// Built in the constructor with the two callbacks below, so it is never null on a new
		/// instance.
		/// </summary>
		private EntitySet<Export_IndexAuteur> _Export_IndexAuteur;
		
		public Export_TypeChangementAuteur()
		{
			this._Export_IndexAuteur = new EntitySet<Export_IndexAuteur>(new Action<Export_IndexAuteur>(this.attach_Export_IndexAuteur), new Action<Export_IndexAuteur>(this.detach_Export_IndexAuteur));
		}
		
		/// <summary>
		/// Key chosen by the caller, not the database; only values 0 to 255 fit the byte field and
		/// TinyInt column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="TinyInt NOT NULL", IsPrimaryKey=true)]
		public byte Id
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodeInterne", DbType="NVarChar(32) NOT NULL", CanBeNull=false)]
		public string CodeInterne
		{
			get
			{
				return this._CodeInterne;
			}
			set
			{
				// Ordinal string inequality decides a change, so altering only the case of the
				// code still raises both events.
				if ((this._CodeInterne != value))
				{
					this.SendPropertyChanging();
					this._CodeInterne = value;
					this.SendPropertyChanged("CodeInterne");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Libelle", DbType="NVarChar(32) NOT NULL", CanBeNull=false)]
		public string Libelle
		{
			get
			{
				return this._Libelle;
			}
			set
			{
				if ((this._Libelle != value))
				{
					this.SendPropertyChanging();
					this._Libelle = value;
					this.SendPropertyChanged("Libelle");
				}
			}
		}
		
		/// <summary>
		/// ThisKey Id and OtherKey IdTypeChangementAuteur define the join; under NO ACTION the
		/// database rejects deleting a type that rows still reference.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexAuteur_TypeChangementAuteur", Storage="_Export_IndexAuteur", ThisKey="Id", OtherKey="IdTypeChangementAuteur", DeleteRule="NO ACTION")]
		public EntitySet<Export_IndexAuteur> Export_IndexAuteur
		{
			get
			{
				return this._Export_IndexAuteur;
			}
			set
			{
				this._Export_IndexAuteur.Assign(value);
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
		
		private void attach_Export_IndexAuteur(Export_IndexAuteur entity)
		{
			this.SendPropertyChanging();
			entity.Export_TypeChangementAuteur = this;
		}
		
		private void detach_Export_IndexAuteur(Export_IndexAuteur entity)
		{
			this.SendPropertyChanging();
			// A removed row is set to no type; what its key becomes is up to that row's own
			// setter.
			entity.Export_TypeChangementAuteur = null;
		}
	}
}
