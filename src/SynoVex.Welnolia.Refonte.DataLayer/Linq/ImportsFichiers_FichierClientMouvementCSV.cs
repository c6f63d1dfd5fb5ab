/*
 * Maps a row of ImportsFichiers.FichierClientMouvementCSV. The row holds CSV text for a single
 * ImportsFichiers_FichierClientMouvement and uses that mouvement's Id as its own primary key,
 * which makes the link one-to-one. This class's reference setter and the mouvement's CSV setter
 * call each other, and each clears its own side first, so the exchange stops after one round trip.
 * Setters raise PropertyChanging before each store and PropertyChanged after it.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Data;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="ImportsFichiers.FichierClientMouvementCSV")]
	public class ImportsFichiers_FichierClientMouvementCSV : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdFichierClientMouvement;
		
		private string _CSV;
		
		private EntityRef<ImportsFichiers_FichierClientMouvement> _ImportsFichiers_FichierClientMouvement;
		
		public ImportsFichiers_FichierClientMouvementCSV()
		{
			this._ImportsFichiers_FichierClientMouvement = default(EntityRef<ImportsFichiers_FichierClientMouvement>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdFichierClientMouvement", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdFichierClientMouvement
		{
			get
			{
				return this._IdFichierClientMouvement;
			}
			set
			{
				if ((this._IdFichierClientMouvement != value))
				{
					// The primary key doubles as the foreign key, so once the mouvement reference
					// is loaded or assigned, this value can change only by assigning a different
					// mouvement.
					if (this._ImportsFichiers_FichierClientMouvement.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdFichierClientMouvement = value;
					this.SendPropertyChanged("IdFichierClientMouvement");
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never leaves this VarChar(MAX) column out of the optimistic concurrency
		/// comparison, so updates do not compare the stored text.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CSV", DbType="VarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string CSV
		{
			get
			{
				return this._CSV;
			}
			set
			{
				if ((this._CSV != value))
				{
					this.SendPropertyChanging();
					this._CSV = value;
					this.SendPropertyChanged("CSV");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierClientMouvementCSV_FichierONIXMouvement", Storage="_ImportsFichiers_FichierClientMouvement", ThisKey="IdFichierClientMouvement", OtherKey="Id", IsForeignKey=true)]
		public ImportsFichiers_FichierClientMouvement ImportsFichiers_FichierClientMouvement
		{
			get
			{
				return this._ImportsFichiers_FichierClientMouvement.Entity;
			}
			set
			{
				ImportsFichiers_FichierClientMouvement previousValue = this._ImportsFichiers_FichierClientMouvement.Entity;
				// The body also runs for the same value when the reference was never loaded or
				// assigned, so a first assignment always registers.
				if (((previousValue != value) 
							|| (this._ImportsFichiers_FichierClientMouvement.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ImportsFichiers_FichierClientMouvement.Entity = null;
						// When this CSV moves from mouvement A to B, A's setter calls back with
						// null, finds this side already cleared and returns. B's setter then calls
						// back with B itself, which matches and does nothing.
						previousValue.ImportsFichiers_FichierClientMouvementCSV = null;
					}
					this._ImportsFichiers_FichierClientMouvement.Entity = value;
					if ((value != null))
					{
						value.ImportsFichiers_FichierClientMouvementCSV = this;
						// The mouvement's Id is copied as it stands at this moment, so for a
						// mouvement not yet inserted it is 0.
						this._IdFichierClientMouvement = value.Id;
					}
					else
					{
						// Clearing the reference resets the key to 0.
						this._IdFichierClientMouvement = default(int);
					}
					this.SendPropertyChanged("ImportsFichiers_FichierClientMouvement");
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
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
