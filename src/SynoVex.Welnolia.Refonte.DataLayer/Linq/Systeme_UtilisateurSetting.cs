/*
 * Maps one row of Systeme.UtilisateurSetting: an XML value stored per user under the composite key
 * IdUtilisateur plus Code. It has no association, so every setter only compares, raises
 * PropertyChanging, stores and raises PropertyChanged. Concurrency rests on the Version rowversion
 * column alone. Every other column is marked UpdateCheck.Never, so updates and deletes compare
 * only Version with the stored row.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;
using System.Xml.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[Table(Name="Systeme.UtilisateurSetting")]
	public class Systeme_UtilisateurSetting : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdUtilisateur;
		
		private string _Code;
		
		private XElement _Valeur;
		
		private Binary _Version;

	    public Systeme_UtilisateurSetting()
		{
		}
		
		[Column(Storage="_IdUtilisateur", DbType="Int NOT NULL", IsPrimaryKey=true, UpdateCheck=UpdateCheck.Never)]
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
		
		[Column(Storage="_Code", DbType="NVarChar(256) NOT NULL", CanBeNull=false, IsPrimaryKey=true, UpdateCheck=UpdateCheck.Never)]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				if ((this._Code != value))
				{
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
				}
			}
		}
		
		[Column(Storage="_Valeur", DbType="Xml NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public XElement Valeur
		{
			get
			{
				return this._Valeur;
			}
			set
			{
				// XElement is compared by reference here, so assigning a new element with the same
				// content still counts as a change and raises both events.
				if ((this._Valeur != value))
				{
					this.SendPropertyChanging();
					this._Valeur = value;
					this.SendPropertyChanged("Valeur");
				}
			}
		}
		
		/// <summary>
		/// The database generates this value. AutoSync.Always reads it back after every insert and
		/// update, so the next submit compares against the version the row holds now. A row whose
		/// Version no longer matches fails that check.
		/// </summary>
		[Column(Storage="_Version", AutoSync=AutoSync.Always, DbType="rowversion NOT NULL", CanBeNull=false, IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public Binary Version
		{
			get
			{
				return this._Version;
			}
			set
			{
				if ((this._Version != value))
				{
					this.SendPropertyChanging();
					this._Version = value;
					this.SendPropertyChanged("Version");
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
