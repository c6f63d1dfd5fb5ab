/*
 * Maps one row of the Global.Devise table for LINQ to SQL, with scalar columns keyed by Id and two
 * child collections of rows that reference it through IdDevise. Scalar setters skip equal values;
 * otherwise they raise PropertyChanging, write the field, then raise PropertyChanged. Each child
 * collection is an EntitySet whose attach and detach callbacks run when a child is added or
 * removed. They point that child's Global_Devise back at this row or at null, so both sides of the
 * relation stay consistent.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Global.Devise")]
	public class Global_Devise : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _Code;
		
		private string _LibelleFr;
		
		private int _Rang;

		private EntitySet<Enregistrement_Marche> _Enregistrement_Marche;
		
		private EntitySet<ImportsMAJCOM_Article> _ImportsMAJCOM_Article;
		
		public Global_Devise()
		{
			// Binding the callbacks here is what ties additions and removals to the attach and
			// detach methods below.
			this._Enregistrement_Marche = new EntitySet<Enregistrement_Marche>(new Action<Enregistrement_Marche>(this.attach_Enregistrement_Marche), new Action<Enregistrement_Marche>(this.detach_Enregistrement_Marche));
			this._ImportsMAJCOM_Article = new EntitySet<ImportsMAJCOM_Article>(new Action<ImportsMAJCOM_Article>(this.attach_ImportsMAJCOM_Article), new Action<ImportsMAJCOM_Article>(this.detach_ImportsMAJCOM_Article));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// Id is a primary key but no foreign key here, so it can change without any
				// reference check.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				// String != compares text, so assigning equal text again raises no events.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rang", DbType="Int NOT NULL")]
		public int Rang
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
		
		/// <summary>
		/// NO ACTION leaves deletes to the database, which rejects removing this row while
		/// Enregistrement_Marche rows still reference its Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Marche_Devise", Storage="_Enregistrement_Marche", ThisKey="Id", OtherKey="IdDevise", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_Marche> Enregistrement_Marche
		{
			get
			{
				return this._Enregistrement_Marche;
			}
			set
			{
				// Assign replaces the contents of the existing set instead of the field, so the
				// attach and detach callbacks stay in force.
				this._Enregistrement_Marche.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ImportsMAJCOM.FK_Article_Devise", Storage="_ImportsMAJCOM_Article", ThisKey="Id", OtherKey="IdDevise", DeleteRule="NO ACTION")]
		public EntitySet<ImportsMAJCOM_Article> ImportsMAJCOM_Article
		{
			get
			{
				return this._ImportsMAJCOM_Article;
			}
			set
			{
				this._ImportsMAJCOM_Article.Assign(value);
			}
		}
		
		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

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
		/// Raises PropertyChanging on this parent first so a tracker records it, then sets the
		/// child's Global_Devise to this row.
		/// </summary>
		private void attach_Enregistrement_Marche(Enregistrement_Marche entity)
		{
			this.SendPropertyChanging();
			entity.Global_Devise = this;
		}
		
		/// <summary>
		/// Mirror of attach: the removed child loses its reference to this row.
		/// </summary>
		private void detach_Enregistrement_Marche(Enregistrement_Marche entity)
		{
			this.SendPropertyChanging();
			entity.Global_Devise = null;
		}
		
		/// <summary>
		/// Same pattern for the ImportsMAJCOM_Article set.
		/// </summary>
		private void attach_ImportsMAJCOM_Article(ImportsMAJCOM_Article entity)
		{
			this.SendPropertyChanging();
			entity.Global_Devise = this;
		}
		
		private void detach_ImportsMAJCOM_Article(ImportsMAJCOM_Article entity)
		{
			this.SendPropertyChanging();
			entity.Global_Devise = null;
		}
	}
}
#pragma warning restore 1591
