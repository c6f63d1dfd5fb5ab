namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Societe.MarqueHomonyme")]
	public class Societe_MarqueHomonyme : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private byte _Id;
		
		private EntitySet<Societe_Marque> _Societe_Marque;

		public Societe_MarqueHomonyme()
		{
			this._Societe_Marque = new EntitySet<Societe_Marque>(new Action<Societe_Marque>(this.attach_Societe_Marque), new Action<Societe_Marque>(this.detach_Societe_Marque));
		}
		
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Marque_MarqueHomonyme", Storage="_Societe_Marque", ThisKey="Id", OtherKey="IdMarqueHomonyme", DeleteRule="NO ACTION")]
		public EntitySet<Societe_Marque> Societe_Marque
		{
			get
			{
				return this._Societe_Marque;
			}
			set
			{
				this._Societe_Marque.Assign(value);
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
		
		private void attach_Societe_Marque(Societe_Marque entity)
		{
			this.SendPropertyChanging();
			entity.Societe_MarqueHomonyme = this;
		}
		
		private void detach_Societe_Marque(Societe_Marque entity)
		{
			this.SendPropertyChanging();
			entity.Societe_MarqueHomonyme = null;
		}
	}
}
#pragma warning restore 1591
