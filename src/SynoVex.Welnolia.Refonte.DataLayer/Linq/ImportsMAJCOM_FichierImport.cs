/*
 * Maps one row of ImportsMAJCOM.FichierImport for LINQ to SQL. The row holds an import file's
 * name, its processing start date, a subscription code and the Poche flag, along with the articles
 * that point to it through IdFichierImport. The scalar setters notify before and after each real
 * change. The article collection calls back into this class whenever an item is added or removed,
 * so each article's own reference to this file follows the collection.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="ImportsMAJCOM.FichierImport")]
	public class ImportsMAJCOM_FichierImport : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _NomFichier;
		
		private System.DateTime _DateDebutTraitement;
		
		private string _CodeAbonnement;
		
		private bool _Poche;
		
		private EntitySet<ImportsMAJCOM_Article> _ImportsMAJCOM_Article;
		
		public ImportsMAJCOM_FichierImport()
		{
			// The attach and detach callbacks are given to the EntitySet here. It invokes them on
			// each Add and Remove, including those made by Assign.
			this._ImportsMAJCOM_Article = new EntitySet<ImportsMAJCOM_Article>(new Action<ImportsMAJCOM_Article>(this.attach_ImportsMAJCOM_Article), new Action<ImportsMAJCOM_Article>(this.detach_ImportsMAJCOM_Article));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
		/// The NVarChar(260) limit is enforced only by the database: the setter accepts a longer
		/// string, and the failure surfaces when changes are submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NomFichier", DbType="NVarChar(260) NOT NULL", CanBeNull=false)]
		public string NomFichier
		{
			get
			{
				return this._NomFichier;
			}
			set
			{
				if ((this._NomFichier != value))
				{
					this.SendPropertyChanging();
					this._NomFichier = value;
					this.SendPropertyChanged("NomFichier");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateDebutTraitement", DbType="DateTime NOT NULL")]
		public System.DateTime DateDebutTraitement
		{
			get
			{
				return this._DateDebutTraitement;
			}
			set
			{
				if ((this._DateDebutTraitement != value))
				{
					this.SendPropertyChanging();
					this._DateDebutTraitement = value;
					this.SendPropertyChanged("DateDebutTraitement");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodeAbonnement", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string CodeAbonnement
		{
			get
			{
				return this._CodeAbonnement;
			}
			set
			{
				if ((this._CodeAbonnement != value))
				{
					this.SendPropertyChanging();
					this._CodeAbonnement = value;
					this.SendPropertyChanged("CodeAbonnement");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Poche", DbType="Bit NOT NULL")]
		public bool Poche
		{
			get
			{
				return this._Poche;
			}
			set
			{
				if ((this._Poche != value))
				{
					this.SendPropertyChanging();
					this._Poche = value;
					this.SendPropertyChanged("Poche");
				}
			}
		}
		
		/// <summary>
		/// DeleteRule declares the CASCADE rule of FK_Article_FichierImport. Nothing in this class
		/// deletes articles when the file row goes.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ImportsMAJCOM.FK_Article_FichierImport", Storage="_ImportsMAJCOM_Article", ThisKey="Id", OtherKey="IdFichierImport", DeleteRule="CASCADE")]
		public EntitySet<ImportsMAJCOM_Article> ImportsMAJCOM_Article
		{
			get
			{
				return this._ImportsMAJCOM_Article;
			}
			set
			{
				// Assign replaces the contents of the existing set, not the set instance itself,
				// so detach runs for each old article and attach runs for each new one.
				this._ImportsMAJCOM_Article.Assign(value);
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
		
		/// <summary>
		/// Runs when an article joins the collection. The file is first reported as changing, then
		/// the article is pointed back at this file so both ends of the link agree.
		/// </summary>
		private void attach_ImportsMAJCOM_Article(ImportsMAJCOM_Article entity)
		{
			this.SendPropertyChanging();
			entity.ImportsMAJCOM_FichierImport = this;
		}
		
		/// <summary>
		/// The mirror of attach: on removal, the article's file reference is set to null, leaving
		/// it with no file until it is added to another one.
		/// </summary>
		private void detach_ImportsMAJCOM_Article(ImportsMAJCOM_Article entity)
		{
			this.SendPropertyChanging();
			entity.ImportsMAJCOM_FichierImport = null;
		}
	}
}
