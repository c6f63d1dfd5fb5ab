/*
 * Maps the DescriptionPhysique.Utilisation table to an entity with a caller-assigned byte key, a
 * required French label of up to 40 characters and a byte rank. Each setter skips unchanged values
 * and otherwise places the field write between PropertyChanging and PropertyChanged, which lets a
 * LINQ to SQL DataContext track the edit.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using System.Transactions;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[Table(Name = "DescriptionPhysique.Utilisation")]
	public class DescriptionPhysique_Utilisation : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private byte _Id;
		
		private string _LibelleFr;
		
		private byte _Rang;
		
    public DescriptionPhysique_Utilisation()
		{
		}
		
		[Column(Storage="_Id", DbType="TinyInt NOT NULL", IsPrimaryKey=true)]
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
		
		/// <summary>
		/// CanBeNull=false marks the column as required only in the mapping. The setter itself
		/// accepts null and simply stores it.
		/// </summary>
		[Column(Storage="_LibelleFr", DbType="NVarChar(40) NOT NULL", CanBeNull=false)]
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
		
		[Column(Storage="_Rang", DbType="TinyInt NOT NULL")]
		public byte Rang
		{
			get
			{
				return this._Rang;
			}
			set
			{
				if ((this._Rang != value))
				{
					this.SendPropertyChanging();
					this._Rang = value;
					this.SendPropertyChanged("Rang");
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
		
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// This field is static and shared by every instance, so raising PropertyChanging allocates
		/// nothing. Its empty property name is why listeners cannot tell which member is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
