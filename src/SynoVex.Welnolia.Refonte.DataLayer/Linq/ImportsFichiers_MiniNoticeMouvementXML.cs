/*
 * Maps ImportsFichiers.MiniNoticeMouvementXML, which stores one XML payload per movement row,
 * keyed by that movement's Id. The key IdMiniNoticeMouvement is both primary key and foreign key,
 * so a movement has at most one such row. The association setter keeps this key and the movement's
 * back-reference in step, and direct key writes are refused once the association is loaded or
 * assigned.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    [global::System.Data.Linq.Mapping.TableAttribute(Name="ImportsFichiers.MiniNoticeMouvementXML")]
    public class ImportsFichiers_MiniNoticeMouvementXML : SynoVex.Welnolia.Refonte.DataLayer.Linq.EntityBase, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
    {
        private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs(string.Empty);
        
        private int _IdMiniNoticeMouvement;
        
        private System.Xml.Linq.XElement _XML;
        
        private global::System.Data.Linq.EntityRef<ImportsFichiers_MiniNoticeMouvement> _ImportsFichiers_MiniNoticeMouvement;

        public ImportsFichiers_MiniNoticeMouvementXML()
        {
            this._ImportsFichiers_MiniNoticeMouvement = default(global::System.Data.Linq.EntityRef<ImportsFichiers_MiniNoticeMouvement>);
        }
        
        /// <summary>
        /// Primary key and link to the movement's Id at once; it is not generated by the database,
        /// so it comes from the movement or from a direct write.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdMiniNoticeMouvement", DbType="Int NOT NULL", IsPrimaryKey=true)]
        public int IdMiniNoticeMouvement
        {
            get
            {
                return this._IdMiniNoticeMouvement;
            }
            set
            {
                if ((this._IdMiniNoticeMouvement != value))
                {
                    // Once the movement reference is loaded or assigned, a differing raw key
                    // throws; change it by assigning ImportsFichiers_MiniNoticeMouvement.
                    if (this._ImportsFichiers_MiniNoticeMouvement.HasLoadedOrAssignedValue)
                    {
                        throw new global::System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._IdMiniNoticeMouvement = value;
                    this.SendPropertyChanged("IdMiniNoticeMouvement");
                }
            }
        }
        
        /// <summary>
        /// UpdateCheck.Never keeps this column out of the optimistic concurrency comparison on
        /// update. XElement has no value equality here, so the setter compares references, and an
        /// element edited in place raises no events.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_XML", DbType="Xml", CanBeNull=true, UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
        public System.Xml.Linq.XElement XML
        {
            get
            {
                return this._XML;
            }
            set
            {
                if ((this._XML != value))
                {
                    this.SendPropertyChanging();
                    this._XML = value;
                    this.SendPropertyChanged("XML");
                }
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_MiniNoticeMouvementXML_FichierONIXMouvement", Storage="_ImportsFichiers_MiniNoticeMouvement", ThisKey="IdMiniNoticeMouvement", OtherKey="Id", IsForeignKey=true)]
        public ImportsFichiers_MiniNoticeMouvement ImportsFichiers_MiniNoticeMouvement
        {
            get
            {
                return this._ImportsFichiers_MiniNoticeMouvement.Entity;
            }
            set
            {
                ImportsFichiers_MiniNoticeMouvement previousValue = this._ImportsFichiers_MiniNoticeMouvement.Entity;
                // The block also runs for an unchanged value on a reference never loaded or
                // assigned; assigning null then marks it assigned and sets the key to 0.
                if (((previousValue != value) 
                            || (this._ImportsFichiers_MiniNoticeMouvement.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // Clearing first means that when the old movement sets its XML property to
                        // null, any call back into this setter finds no previous value and stops.
                        this._ImportsFichiers_MiniNoticeMouvement.Entity = null;
                        previousValue.ImportsFichiers_MiniNoticeMouvementXML = null;
                    }
                    this._ImportsFichiers_MiniNoticeMouvement.Entity = value;
                    if ((value != null))
                    {
                        // The movement's setter will try to assign this row back; since the
                        // reference already holds that movement, that nested call returns without
                        // effect.
                        value.ImportsFichiers_MiniNoticeMouvementXML = this;
                        // The key takes the movement's Id as it stands at assignment, for example
                        // Id 305 gives IdMiniNoticeMouvement 305.
                        this._IdMiniNoticeMouvement = value.Id;
                    }
                    else
                    {
                        // Not nullable, so detaching from the movement leaves the key at 0.
                        this._IdMiniNoticeMouvement = default(int);
                    }
                    this.SendPropertyChanged("ImportsFichiers_MiniNoticeMouvement");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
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
                this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
