/*
 * Maps the Systeme.TransactionEtat table: a database-generated byte key, a required label of up to
 * 80 characters, and the Systeme_UtilisateurTransaction rows whose IdTransactionEtat equals this
 * Id. Scalar setters do nothing when the value is unchanged. Otherwise they raise
 * PropertyChanging, store the value, then raise PropertyChanged with the property name. Changes to
 * the collection go through the attach and detach callbacks, which set or clear the transaction's
 * Systeme_TransactionEtat reference so the link reads the same from both ends.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Systeme.TransactionEtat")]
	public class Systeme_TransactionEtat : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Reused for every PropertyChanging raise; its empty name means listeners are not told
		/// which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private byte _Id;
		
		private string _LibelleFr;
		
		private EntitySet<Systeme_UtilisateurTransaction> _Systeme_UtilisateurTransaction;
		
		public Systeme_TransactionEtat()
		{
			this._Systeme_UtilisateurTransaction = new EntitySet<Systeme_UtilisateurTransaction>(new Action<Systeme_UtilisateurTransaction>(this.attach_Systeme_UtilisateurTransaction), new Action<Systeme_UtilisateurTransaction>(this.detach_Systeme_UtilisateurTransaction));
		}
		
		/// <summary>
		/// Identity key read back after insert; TinyInt limits it to byte values 0 to 255.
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
		
		/// <summary>
		/// NO ACTION delete rule: the mapping declares no cascade, so transactions that still refer
		/// to this state are not removed along with it.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Systeme_TransactionEtat", Storage="_Systeme_UtilisateurTransaction", ThisKey="Id", OtherKey="IdTransactionEtat", DeleteRule="NO ACTION")]
		public EntitySet<Systeme_UtilisateurTransaction> Systeme_UtilisateurTransaction
		{
			get
			{
				return this._Systeme_UtilisateurTransaction;
			}
			set
			{
				// Assign refills the existing set, so each added or removed item still passes
				// through the attach and detach callbacks.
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
			entity.Systeme_TransactionEtat = this;
		}
		
		private void detach_Systeme_UtilisateurTransaction(Systeme_UtilisateurTransaction entity)
		{
			// Raises PropertyChanging on this state before the removed child loses its reference
			// to it.
			this.SendPropertyChanging();
			entity.Systeme_TransactionEtat = null;
		}
	}
}
