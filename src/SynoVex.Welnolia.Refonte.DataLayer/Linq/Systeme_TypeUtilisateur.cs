/*
 * Maps the Systeme.TypeUtilisateur table: a caller-supplied byte key, an internal code of up to 32
 * characters, a label of up to 64, and the Systeme_Utilisateur rows whose IdTypeUtilisateur equals
 * this Id. Setters compare first, so assigning the current value raises no event. A real change
 * raises PropertyChanging, stores the value, then raises PropertyChanged with the property name.
 * The user collection is built in the constructor with attach and detach callbacks, so adding or
 * removing a user also sets or clears that user's Systeme_TypeUtilisateur reference.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Systeme.TypeUtilisateur")]
	public class Systeme_TypeUtilisateur : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One argument instance with an empty property name, shared by all PropertyChanging raises
		/// of this type.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private byte _Id;
		
		private string _CodeInterne;
		
		private string _LibelleFr;
		
		private EntitySet<Systeme_Utilisateur> _Systeme_Utilisateur;
		
		public Systeme_TypeUtilisateur()
		{
			this._Systeme_Utilisateur = new EntitySet<Systeme_Utilisateur>(new Action<Systeme_Utilisateur>(this.attach_Systeme_Utilisateur), new Action<Systeme_Utilisateur>(this.detach_Systeme_Utilisateur));
		}
		
		/// <summary>
		/// Key supplied by the caller rather than the database; TinyInt limits it to 0 to 255.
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
				// String inequality compares contents, so setting an equal string from another
				// instance raises no events.
				if ((this._CodeInterne != value))
				{
					this.SendPropertyChanging();
					this._CodeInterne = value;
					this.SendPropertyChanged("CodeInterne");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(64) NOT NULL", CanBeNull=false)]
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
		/// Users of this type; the NO ACTION delete rule means the mapping declares no cascade to
		/// them.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Utilisateur_TypeUtilisateur", Storage="_Systeme_Utilisateur", ThisKey="Id", OtherKey="IdTypeUtilisateur", DeleteRule="NO ACTION")]
		public EntitySet<Systeme_Utilisateur> Systeme_Utilisateur
		{
			get
			{
				return this._Systeme_Utilisateur;
			}
			set
			{
				this._Systeme_Utilisateur.Assign(value);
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
		
		private void attach_Systeme_Utilisateur(Systeme_Utilisateur entity)
		{
			// Raises PropertyChanging on this type before pointing the added user back at it.
			this.SendPropertyChanging();
			entity.Systeme_TypeUtilisateur = this;
		}
		
		private void detach_Systeme_Utilisateur(Systeme_Utilisateur entity)
		{
			this.SendPropertyChanging();
			// Clears the removed user's reference so it no longer names this type.
			entity.Systeme_TypeUtilisateur = null;
		}
	}
}
