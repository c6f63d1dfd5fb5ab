/*
 * Maps one row of Systeme.UtilisateurTransaction, which ties a user id, an update time, a server
 * and a state, keyed by a database identity column. The server and the state can each be set by
 * raw key or by reference. The reference setters copy the referenced Id into the key and move this
 * row between the parents' Systeme_UtilisateurTransaction collections. The key setters throw once
 * the reference is loaded or assigned. IdUtilisateur has no association here and is a plain
 * column. Every setter raises PropertyChanging before the write and PropertyChanged after it.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[Table(Name="Systeme.UtilisateurTransaction")]
	public class Systeme_UtilisateurTransaction : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdUtilisateur;
		
		private System.DateTime _DateMaj;
		
		private byte _IdServeur;
		
		private byte _IdTransactionEtat;
		
		private EntityRef<Systeme_Serveur> _Systeme_Serveur;
		
		private EntityRef<Systeme_TransactionEtat> _Systeme_TransactionEtat;

	    public Systeme_UtilisateurTransaction()
		{
			// Default EntityRefs start empty and unassigned, so IdServeur and IdTransactionEtat
			// can be set freely until a reference is loaded or assigned.
			this._Systeme_Serveur = default(EntityRef<Systeme_Serveur>);
			this._Systeme_TransactionEtat = default(EntityRef<Systeme_TransactionEtat>);
		}
		
		/// <summary>
		/// The database assigns this identity value on insert, and AutoSync.OnInsert copies it back
		/// into Id afterwards. A new row keeps its default of 0 until then unless set.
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
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		/// <summary>
		/// No association guards this key, so any value is accepted here; the database checks it
		/// only if it has its own constraint.
		/// </summary>
		[Column(Storage="_IdUtilisateur", DbType="Int NOT NULL")]
		public int IdUtilisateur
		{
			get
			{
				return this._IdUtilisateur;
			}
			set
			{
				if ((this._IdUtilisateur != value))
				{
					this.SendPropertyChanging();
					this._IdUtilisateur = value;
					this.SendPropertyChanged("IdUtilisateur");
				}
			}
		}
		
		[Column(Storage="_DateMaj", DbType="DateTime NOT NULL")]
		public System.DateTime DateMaj
		{
			get
			{
				return this._DateMaj;
			}
			set
			{
				if ((this._DateMaj != value))
				{
					this.SendPropertyChanging();
					this._DateMaj = value;
					this.SendPropertyChanged("DateMaj");
				}
			}
		}
		
		[Column(Storage="_IdServeur", DbType="TinyInt NOT NULL")]
		public byte IdServeur
		{
			get
			{
				return this._IdServeur;
			}
			set
			{
				if ((this._IdServeur != value))
				{
					// A loaded or assigned server would disagree with a new raw key, so the setter
					// throws; change the server through Systeme_Serveur instead.
					if (this._Systeme_Serveur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdServeur = value;
					this.SendPropertyChanged("IdServeur");
				}
			}
		}
		
		[Column(Storage="_IdTransactionEtat", DbType="TinyInt NOT NULL")]
		public byte IdTransactionEtat
		{
			get
			{
				return this._IdTransactionEtat;
			}
			set
			{
				if ((this._IdTransactionEtat != value))
				{
					// Same rule as for the server: once a state entity is held, only the reference
					// property may change IdTransactionEtat.
					if (this._Systeme_TransactionEtat.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTransactionEtat = value;
					this.SendPropertyChanged("IdTransactionEtat");
				}
			}
		}
		
		/// <summary>
		/// No DeleteOnNull here, so clearing the reference only resets IdServeur to 0 and leaves
		/// the row in place.
		/// </summary>
		[Association(Name="FK_Systeme_Serveur", Storage="_Systeme_Serveur", ThisKey="IdServeur", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Serveur Systeme_Serveur
		{
			get
			{
				return this._Systeme_Serveur.Entity;
			}
			set
			{
				Systeme_Serveur previousValue = this._Systeme_Serveur.Entity;
				// The second test lets a first assignment run even when it equals the current
				// value, marking the reference as assigned.
				if (((previousValue != value) 
							|| (this._Systeme_Serveur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the reference before Remove means a removal callback that
						// writes back to this property finds null already held and changes
						// nothing.
						this._Systeme_Serveur.Entity = null;
						previousValue.Systeme_UtilisateurTransaction.Remove(this);
					}
					this._Systeme_Serveur.Entity = value;
					if ((value != null))
					{
						value.Systeme_UtilisateurTransaction.Add(this);
						// TinyInt maps to byte on both sides, so the server's Id copies without
						// conversion. For example, a server with Id 3 sets IdServeur to 3.
						this._IdServeur = value.Id;
					}
					else
					{
						this._IdServeur = default(byte);
					}
					this.SendPropertyChanged("Systeme_Serveur");
				}
			}
		}
		
		[Association(Name="FK_Systeme_TransactionEtat", Storage="_Systeme_TransactionEtat", ThisKey="IdTransactionEtat", OtherKey="Id", IsForeignKey=true)]
		public Systeme_TransactionEtat Systeme_TransactionEtat
		{
			get
			{
				return this._Systeme_TransactionEtat.Entity;
			}
			set
			{
				Systeme_TransactionEtat previousValue = this._Systeme_TransactionEtat.Entity;
				if (((previousValue != value) 
							|| (this._Systeme_TransactionEtat.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Systeme_TransactionEtat.Entity = null;
						// The row leaves the old state's collection before joining the new one, so
						// it is never listed under two states.
						previousValue.Systeme_UtilisateurTransaction.Remove(this);
					}
					this._Systeme_TransactionEtat.Entity = value;
					if ((value != null))
					{
						value.Systeme_UtilisateurTransaction.Add(this);
						this._IdTransactionEtat = value.Id;
					}
					else
					{
						// Clearing the reference resets the key to 0.
						this._IdTransactionEtat = default(byte);
					}
					this.SendPropertyChanged("Systeme_TransactionEtat");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// The empty-named shared args only signal that a change is coming.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// A new args object per call carries the property name, unlike the shared args for
				// PropertyChanging.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
