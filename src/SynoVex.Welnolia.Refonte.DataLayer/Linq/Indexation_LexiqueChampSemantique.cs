/*
 * Maps a row of Indexation.LexiqueChampSemantique, made of a database-numbered Id and a required
 * label, to a LINQ to SQL entity that holds a set of Indexation_LexiqueMotCle rows. The set is
 * built with attach and detach callbacks, so adding a child through it points that child's
 * Indexation_LexiqueChampSemantique reference at this object, and removing one clears it.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Indexation.LexiqueChampSemantique")]
	public partial class Indexation_LexiqueChampSemantique : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private short _Id;
		
		private string _Libelle;
		
		/// <summary>
		/// Child rows whose IdChampSemantique equals this Id.
		/// </summary>
		private EntitySet<Indexation_LexiqueMotCle> _Indexation_LexiqueMotCle;

		public Indexation_LexiqueChampSemantique()
		{
			// Wiring both callbacks here means every Add or Remove on the set also rewrites the
			// child's reference to this object.
			this._Indexation_LexiqueMotCle = new EntitySet<Indexation_LexiqueMotCle>(new Action<Indexation_LexiqueMotCle>(this.attach_Indexation_LexiqueMotCle), new Action<Indexation_LexiqueMotCle>(this.detach_Indexation_LexiqueMotCle));
			OnCreated();
		}

		partial void OnCreated();
		partial void OnIdChanging(short value);
		partial void OnIdChanged();
		partial void OnLibelleChanging(string value);
		partial void OnLibelleChanged();

		/// <summary>
		/// The database assigns the Id on insert (IDENTITY), and AutoSync.OnInsert copies it back
		/// after the insert, so a new object holds 0 until it is submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="SmallInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public short Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				if ((this._Id != value))
				{
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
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
					this.OnLibelleChanging(value);
					this.SendPropertyChanging();
					this._Libelle = value;
					this.SendPropertyChanged("Libelle");
					this.OnLibelleChanged();
				}
			}
		}
		
		/// <summary>
		/// Children linked by IdChampSemantique; the mapping records NO ACTION as the delete rule,
		/// so no cascade is declared.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LexiqueMotCle_LexiqueChampSemantique", Storage="_Indexation_LexiqueMotCle", ThisKey="Id", OtherKey="IdChampSemantique", DeleteRule="NO ACTION")]
		public EntitySet<Indexation_LexiqueMotCle> Indexation_LexiqueMotCle
		{
			get
			{
				return this._Indexation_LexiqueMotCle;
			}
			set
			{
				// Assign replaces the set's contents with the given items while keeping the same
				// set object, so its callbacks stay wired.
				this._Indexation_LexiqueMotCle.Assign(value);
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
		/// Called by the set for each added child: the change event fires first, then the child's
		/// reference is pointed at this object.
		/// </summary>
		private void attach_Indexation_LexiqueMotCle(Indexation_LexiqueMotCle entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_LexiqueChampSemantique = this;
		}

		/// <summary>
		/// Called by the set for each removed child; clearing its reference unlinks it from this
		/// object.
		/// </summary>
		private void detach_Indexation_LexiqueMotCle(Indexation_LexiqueMotCle entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_LexiqueChampSemantique = null;
		}
	}
}
