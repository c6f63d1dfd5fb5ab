/*
 * Maps ObvoLio.FormeAssociee, a row pairing one notice identifier with another, associated notice
 * identifier; the two columns together form the primary key, so a given pair can appear only once.
 * There are no associations to other entities, so the class holds just the two key parts and the
 * change notifications that their setters raise around a real change.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="ObvoLio.FormeAssociee")]
	public class ObvoLio_FormeAssociee : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _IdNotice;
		
		private string _IdNoticeAssociee;
		
		public ObvoLio_FormeAssociee()
		{
		}
		
		/// <summary>
		/// Char(8) is fixed width, and both key parts are required: neither may be null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdNotice", DbType="Char(8) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string IdNotice
		{
			get
			{
				return this._IdNotice;
			}
			set
			{
				if ((this._IdNotice != value))
				{
					this.SendPropertyChanging();
					this._IdNotice = value;
					this.SendPropertyChanged("IdNotice");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdNoticeAssociee", DbType="Char(8) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string IdNoticeAssociee
		{
			get
			{
				return this._IdNoticeAssociee;
			}
			set
			{
				if ((this._IdNoticeAssociee != value))
				{
					this.SendPropertyChanging();
					this._IdNoticeAssociee = value;
					this.SendPropertyChanged("IdNoticeAssociee");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raised only when someone subscribes; the shared args name no property, so the listener
		/// learns only that this row is about to change.
		/// </summary>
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
