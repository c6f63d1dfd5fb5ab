/*
 * Maps ImportsDILICOM.Completion rows, each a tinyint Id and a label, and exposes the
 * MouvementArticle rows whose IdCompletion matches the Id as an EntitySet. The set's attach and
 * detach callbacks set or clear each child's ImportsDILICOM_Completion reference, so both sides
 * stay consistent when children are added or removed. DeleteRule CASCADE records the database's
 * delete rule for that foreign key.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="ImportsDILICOM.Completion")]
	public class ImportsDILICOM_Completion : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private byte _Id;
		
		private string _Libelle;
		
		private EntitySet<ImportsDILICOM_MouvementArticle> _ImportsDILICOM_MouvementArticle;
		
		public ImportsDILICOM_Completion()
		{
			// The EntitySet calls the attach callback for each entity added and the detach
			// callback for each entity removed.
			this._ImportsDILICOM_MouvementArticle = new EntitySet<ImportsDILICOM_MouvementArticle>(new Action<ImportsDILICOM_MouvementArticle>(this.attach_ImportsDILICOM_MouvementArticle), new Action<ImportsDILICOM_MouvementArticle>(this.detach_ImportsDILICOM_MouvementArticle));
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Libelle", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string Libelle
		{
			get
			{
				return this._Libelle;
			}
			set
			{
				if ((this._Libelle != value))
				{
					this.SendPropertyChanging();
					this._Libelle = value;
					this.SendPropertyChanged("Libelle");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ImportsDILICOM.FK_MouvementArticle_Completion", Storage="_ImportsDILICOM_MouvementArticle", ThisKey="Id", OtherKey="IdCompletion", DeleteRule="CASCADE")]
		public EntitySet<ImportsDILICOM_MouvementArticle> ImportsDILICOM_MouvementArticle
		{
			get
			{
				return this._ImportsDILICOM_MouvementArticle;
			}
			set
			{
				// Assign swaps the set's contents for the given items, running detach and attach
				// for the entities that leave and join.
				this._ImportsDILICOM_MouvementArticle.Assign(value);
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
		
		private void attach_ImportsDILICOM_MouvementArticle(ImportsDILICOM_MouvementArticle entity)
		{
			// Changing is raised on this parent before the child's reference is pointed at it.
			this.SendPropertyChanging();
			entity.ImportsDILICOM_Completion = this;
		}
		
		private void detach_ImportsDILICOM_MouvementArticle(ImportsDILICOM_MouvementArticle entity)
		{
			this.SendPropertyChanging();
			// Clearing the child's reference lets its own setter drop the link and reset its key.
			entity.ImportsDILICOM_Completion = null;
		}
	}

}
