/*
 * Maps the Systeme.Serveur table to an entity with a database-generated byte key, a required
 * label, and the Systeme_UtilisateurTransaction rows whose IdServeur equals this Id. Each scalar
 * setter first compares the new value with the stored one. On a real change it raises
 * PropertyChanging, stores the value, then raises PropertyChanged, so listeners see the entity
 * before and after each edit. Adding or removing a transaction in the collection runs the attach
 * or detach callback, which keeps that transaction's own back-reference in step with the
 * collection.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Systeme.Serveur")]
	public class Systeme_Serveur : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared argument instance with an empty property name, reused by every
		/// PropertyChanging raise, so no allocation happens per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private byte _Id;
		
		private string _LibelleFr;
		
		private EntitySet<Systeme_UtilisateurTransaction> _Systeme_UtilisateurTransaction;
		
		public Systeme_Serveur()
		{
			// The two callbacks run when an item enters or leaves the set, tying collection edits
			// to the child's Systeme_Serveur reference.
			this._Systeme_UtilisateurTransaction = new EntitySet<Systeme_UtilisateurTransaction>(new Action<Systeme_UtilisateurTransaction>(this.attach_Systeme_UtilisateurTransaction), new Action<Systeme_UtilisateurTransaction>(this.detach_Systeme_UtilisateurTransaction));
		}
		
		/// <summary>
		/// Identity column: the database assigns the value and AutoSync.OnInsert reads it back into
		/// _Id after an insert; TinyInt keeps it within the byte range 0 to 255.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="TinyInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(80) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Systeme_Serveur", Storage="_Systeme_UtilisateurTransaction", ThisKey="Id", OtherKey="IdServeur", DeleteRule="NO ACTION")]
		public EntitySet<Systeme_UtilisateurTransaction> Systeme_UtilisateurTransaction
		{
			get
			{
				return this._Systeme_UtilisateurTransaction;
			}
			set
			{
				// Assign replaces the contents of the existing set instead of swapping the
				// instance, so the attach and detach callbacks stay wired.
				this._Systeme_UtilisateurTransaction.Assign(value);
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
		
		private void attach_Systeme_UtilisateurTransaction(Systeme_UtilisateurTransaction entity)
		{
			this.SendPropertyChanging();
			// Points the added transaction back at this server so both ends of the link agree.
			entity.Systeme_Serveur = this;
		}
		
		private void detach_Systeme_UtilisateurTransaction(Systeme_UtilisateurTransaction entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_Serveur = null;
		}
	}
}
