/*
 * Maps the Enregistrement.ClasseEvenement table and keeps its one-to-many link to
 * Enregistrement_TypeEvenement in step from this side. Scalar setters raise PropertyChanging
 * before and PropertyChanged after each real change. The collection's attach and detach callbacks
 * set or clear each event type's Enregistrement_ClasseEvenement reference as rows enter or leave
 * the collection.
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
	/// <summary>
	/// Event class lookup with an internal code and a Welnolia code, both required and at most 32
	/// characters; event types refer to it with no cascade on delete.
	/// </summary>
	[Table(Name = "Enregistrement.ClasseEvenement")]
	public class Enregistrement_ClasseEvenement : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private byte _Id;
		
		private string _CodeInterne;
		
		private string _CodeWelnolia;
		
		private EntitySet<Enregistrement_TypeEvenement> _Enregistrement_TypeEvenement;
		
    public Enregistrement_ClasseEvenement()
		{
			// The callbacks are bound here, so any Add or Remove on the collection updates the
			// child's reference to this class.
			this._Enregistrement_TypeEvenement = new EntitySet<Enregistrement_TypeEvenement>(new Action<Enregistrement_TypeEvenement>(this.attach_Enregistrement_TypeEvenement), new Action<Enregistrement_TypeEvenement>(this.detach_Enregistrement_TypeEvenement));
		}
		
		/// <summary>
		/// The key is supplied by the caller, not generated, and must fit a TinyInt, from 0 to 255.
		/// </summary>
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
		/// The length limit and NOT NULL are declared only in the mapping. The setter itself checks
		/// neither length nor null.
		/// </summary>
		[Column(Storage="_CodeInterne", DbType="NVarChar(32) NOT NULL", CanBeNull=false)]
		public string CodeInterne
		{
			get
			{
				return this._CodeInterne;
			}
			set
			{
				if ((this._CodeInterne != value))
				{
					this.SendPropertyChanging();
					this._CodeInterne = value;
					this.SendPropertyChanged("CodeInterne");
				}
			}
		}
		
		[Column(Storage="_CodeWelnolia", DbType="NVarChar(32) NOT NULL", CanBeNull=false)]
		public string CodeWelnolia
		{
			get
			{
				return this._CodeWelnolia;
			}
			set
			{
				if ((this._CodeWelnolia != value))
				{
					this.SendPropertyChanging();
					this._CodeWelnolia = value;
					this.SendPropertyChanged("CodeWelnolia");
				}
			}
		}
		
		[Association(Name="FK_TypeEvenement_ClasseEvenement", Storage="_Enregistrement_TypeEvenement", ThisKey="Id", OtherKey="IdClasseEvenement", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_TypeEvenement> Enregistrement_TypeEvenement
		{
			get
			{
				return this._Enregistrement_TypeEvenement;
			}
			set
			{
				// Assign swaps the set's contents for the given sequence rather than replacing the
				// EntitySet object, so the callbacks bound in the constructor stay in place.
				this._Enregistrement_TypeEvenement.Assign(value);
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
		
		private void attach_Enregistrement_TypeEvenement(Enregistrement_TypeEvenement entity)
		{
			// PropertyChanging is raised on this class before the child's reference changes, with
			// empty-name arguments that do not say which member changed.
			this.SendPropertyChanging();
			entity.Enregistrement_ClasseEvenement = this;
		}
		
		private void detach_Enregistrement_TypeEvenement(Enregistrement_TypeEvenement entity)
		{
			this.SendPropertyChanging();
			// Removing an event type from the collection detaches it here by clearing its
			// reference. The row itself is not deleted.
			entity.Enregistrement_ClasseEvenement = null;
		}
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
