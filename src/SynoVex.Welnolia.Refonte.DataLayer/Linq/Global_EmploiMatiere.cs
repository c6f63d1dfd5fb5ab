/*
 * Maps one row of the Global.EmploiMatiere table for LINQ to SQL: a TinyInt Id key, a code, a
 * French label and a rank. It also holds two collections of Collectivite_Collectivite and
 * Personne_Personne rows that reference it through IdEmploiMatiere. Scalar setters do nothing on
 * equal values; otherwise they raise PropertyChanging, write the field and raise PropertyChanged.
 * The collections are EntitySets whose attach and detach callbacks set or clear each child's
 * Global_EmploiMatiere when it is added or removed, keeping the relation consistent from both
 * ends.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Global.EmploiMatiere")]
	public class Global_EmploiMatiere: EntityBase,  System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared event-args instance with an empty name serves every PropertyChanging raise.
		/// </summary>
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// TinyInt key, so ids range from 0 through 255.
		/// </summary>
		private byte _Id;
		
		private string _Code;
		
		private string _LibelleFr;
		
		/// <summary>
		/// The rank is also a byte, so it cannot exceed 255.
		/// </summary>
		private byte _Rang;

		private EntitySet<Collectivite_Collectivite> _Collectivite_Collectivite;
		
		private EntitySet<Personne_Personne> _Personne_Personne;
		
		public Global_EmploiMatiere()
		{
			// Callbacks bound at construction route each add and remove through the attach and
			// detach methods below.
			this._Collectivite_Collectivite = new EntitySet<Collectivite_Collectivite>(new Action<Collectivite_Collectivite>(this.attach_Collectivite_Collectivite), new Action<Collectivite_Collectivite>(this.detach_Collectivite_Collectivite));
			this._Personne_Personne = new EntitySet<Personne_Personne>(new Action<Personne_Personne>(this.attach_Personne_Personne), new Action<Personne_Personne>(this.detach_Personne_Personne));
		}
		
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(32) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rang", DbType="TinyInt NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Collectivite_EmploiMatiere", Storage="_Collectivite_Collectivite", ThisKey="Id", OtherKey="IdEmploiMatiere", DeleteRule="NO ACTION")]
		public EntitySet<Collectivite_Collectivite> Collectivite_Collectivite
		{
			get
			{
				return this._Collectivite_Collectivite;
			}
			set
			{
				// Assign refills the existing set rather than swapping the field, so the callbacks
				// wired in the constructor remain.
				this._Collectivite_Collectivite.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Personne_EmploiMatiere", Storage="_Personne_Personne", ThisKey="Id", OtherKey="IdEmploiMatiere", DeleteRule="NO ACTION")]
		public EntitySet<Personne_Personne> Personne_Personne
		{
			get
			{
				return this._Personne_Personne;
			}
			set
			{
				// NO ACTION makes the database refuse to delete this row while Personne_Personne
				// rows still point at its Id.
				this._Personne_Personne.Assign(value);
			}
		}
		
		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Runs before each change, so a listener such as a change tracker sees the old state.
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
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Marks this parent as changing, then points the added child at this row.
		/// </summary>
		private void attach_Collectivite_Collectivite(Collectivite_Collectivite entity)
		{
			this.SendPropertyChanging();
			entity.Global_EmploiMatiere = this;
		}
		
		/// <summary>
		/// Clears the removed child's reference to this row after marking this parent as changing.
		/// </summary>
		private void detach_Collectivite_Collectivite(Collectivite_Collectivite entity)
		{
			this.SendPropertyChanging();
			entity.Global_EmploiMatiere = null;
		}
		
		private void attach_Personne_Personne(Personne_Personne entity)
		{
			this.SendPropertyChanging();
			entity.Global_EmploiMatiere = this;
		}
		
		private void detach_Personne_Personne(Personne_Personne entity)
		{
			this.SendPropertyChanging();
			entity.Global_EmploiMatiere = null;
		}
	}
}
#pragma warning restore 1591
