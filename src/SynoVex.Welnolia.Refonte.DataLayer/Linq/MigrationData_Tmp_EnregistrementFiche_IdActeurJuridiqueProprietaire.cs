/*
 * Maps one row that pairs IdEnregistrement with an integer IdActeurJuridiqueProprietaire, keyed by
 * IdEnregistrement so each value of it appears in at most one row. Both setters raise
 * PropertyChanging, write the field, then raise PropertyChanged, and they skip all three when the
 * value is unchanged.
 */
#pragma warning disable 1591

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.Tmp_EnregistrementFiche_IdActeurJuridiqueProprietaire")]
	public class MigrationData_Tmp_EnregistrementFiche_IdActeurJuridiqueProprietaire : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdEnregistrement;
		
		private int _IdActeurJuridiqueProprietaire;
		
		public MigrationData_Tmp_EnregistrementFiche_IdActeurJuridiqueProprietaire()
		{
		}
		
		/// <summary>
		/// Key without IsDbGenerated: the caller supplies it, and a second row with the same value
		/// is a duplicate key.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEnregistrement", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdEnregistrement
		{
			get
			{
				return this._IdEnregistrement;
			}
			set
			{
				if ((this._IdEnregistrement != value))
				{
					this.SendPropertyChanging();
					this._IdEnregistrement = value;
					this.SendPropertyChanged("IdEnregistrement");
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL, so every row carries a value; a property that was never set inserts 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdActeurJuridiqueProprietaire", DbType="Int NOT NULL")]
		public int IdActeurJuridiqueProprietaire
		{
			get
			{
				return this._IdActeurJuridiqueProprietaire;
			}
			set
			{
				if ((this._IdActeurJuridiqueProprietaire != value))
				{
					this.SendPropertyChanging();
					this._IdActeurJuridiqueProprietaire = value;
					this.SendPropertyChanged("IdActeurJuridiqueProprietaire");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;		

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Uses the shared empty-name arguments and is skipped entirely when no handler is
		/// attached.
		/// </summary>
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
	}
}
#pragma warning restore 1591
