/*
 * Maps one row of Systeme.UtilisateurUsage, which holds two 64-bit counts, TotalMemory and
 * WorkingSet, for a user at a start time and a log time. The key is composite over IdUtilisateur,
 * StartTime and LogTime, so two rows of one user must differ in at least one of the two times. The
 * user can be set by IdUtilisateur or by Systeme_Utilisateur. The reference setter copies the
 * user's Id into the key and moves this row between users' Systeme_UtilisateurUsage collections.
 * The key setter throws once a user is loaded or assigned.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[Table(Name="Systeme.UtilisateurUsage")]
	public class Systeme_UtilisateurUsage : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdUtilisateur;
		
		private System.DateTime _StartTime;
		
		private System.DateTime _LogTime;
		
		private long _TotalMemory;
		
		private long _WorkingSet;
		
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;

	    public Systeme_UtilisateurUsage()
		{
			// A default EntityRef is empty and unassigned, which keeps IdUtilisateur writable
			// until a user is loaded or assigned.
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
		}
		
		[Column(Storage="_IdUtilisateur", DbType="Int NOT NULL", IsPrimaryKey=true)]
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
					// A held user would disagree with a new raw key, so the setter throws; change
					// the user through Systeme_Utilisateur instead.
					if (this._Systeme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdUtilisateur = value;
					this.SendPropertyChanged("IdUtilisateur");
				}
			}
		}
		
		/// <summary>
		/// StartTime and LogTime are key members. LINQ to SQL refuses to submit a changed key
		/// member of an attached row, so set them before the row is attached.
		/// </summary>
		[Column(Storage="_StartTime", DbType="DateTime NOT NULL", IsPrimaryKey=true)]
		public System.DateTime StartTime
		{
			get
			{
				return this._StartTime;
			}
			set
			{
				if ((this._StartTime != value))
				{
					this.SendPropertyChanging();
					this._StartTime = value;
					this.SendPropertyChanged("StartTime");
				}
			}
		}
		
		[Column(Storage="_LogTime", DbType="DateTime NOT NULL", IsPrimaryKey=true)]
		public System.DateTime LogTime
		{
			get
			{
				return this._LogTime;
			}
			set
			{
				if ((this._LogTime != value))
				{
					this.SendPropertyChanging();
					this._LogTime = value;
					this.SendPropertyChanged("LogTime");
				}
			}
		}
		
		/// <summary>
		/// BigInt maps to long, so the full 64-bit range is stored without narrowing.
		/// </summary>
		[Column(Storage="_TotalMemory", DbType="BigInt NOT NULL")]
		public long TotalMemory
		{
			get
			{
				return this._TotalMemory;
			}
			set
			{
				if ((this._TotalMemory != value))
				{
					this.SendPropertyChanging();
					this._TotalMemory = value;
					this.SendPropertyChanged("TotalMemory");
				}
			}
		}
		
		[Column(Storage="_WorkingSet", DbType="BigInt NOT NULL")]
		public long WorkingSet
		{
			get
			{
				return this._WorkingSet;
			}
			set
			{
				if ((this._WorkingSet != value))
				{
					this.SendPropertyChanging();
					this._WorkingSet = value;
					this.SendPropertyChanged("WorkingSet");
				}
			}
		}
		
		/// <summary>
		/// DeleteOnNull makes LINQ to SQL delete this row on submit when the user reference is set
		/// to null.
		/// </summary>
		[Association(Name="Systeme.FK_UtilisateurUsage_Utilisateur", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateur", OtherKey="Id", IsForeignKey=true, DeleteOnNull=true)]
		public Systeme_Utilisateur Systeme_Utilisateur
		{
			get
			{
				return this._Systeme_Utilisateur.Entity;
			}
			set
			{
				Systeme_Utilisateur previousValue = this._Systeme_Utilisateur.Entity;
				// The second test lets a first assignment run even when it equals the current
				// value, so the reference becomes assigned.
				if (((previousValue != value) 
							|| (this._Systeme_Utilisateur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove so that a callback on the old
						// user's collection that writes back here finds null already held and does
						// nothing.
						this._Systeme_Utilisateur.Entity = null;
						previousValue.Systeme_UtilisateurUsage.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Systeme_UtilisateurUsage.Add(this);
						// The key follows the new user. For example, a user with Id 42 sets
						// IdUtilisateur to 42.
						this._IdUtilisateur = value.Id;
					}
					else
					{
						// Clearing the reference resets the key to 0; with DeleteOnNull the row is
						// then deleted on submit.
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
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
