    /*
     * Maps each ObvoLio.Notice row (a key, a Unimarc binary and a Supprimer bit) to an object. It
     * also builds display numbers by appending a modulo-11 check character to a key, optionally
     * after ObvoLioNumberPrefix. The instance methods forward Id to the static builders, which
     * both rely on CalculateChecksum to validate the key and compute the character.
     */
    using System;
    using System.ComponentModel;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    [Table(Name="ObvoLio.Notice")]   
    public class ObvoLio_Notice : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Only NoObvoLioComplet prepends this prefix.
        /// </summary>
        public const string ObvoLioNumberPrefix = "FRBNF";
        /// <summary>
        /// SignificantDigits and SignificantDigits14 are the only key lengths CalculateChecksum
        /// accepts; any other length throws ArgumentException.
        /// </summary>
        public const int SignificantDigits = 8;
        public const int SignificantDigits14 = 14;

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private string _Id;
        private Binary _Unimarc;
        private bool _Supprimer;


        /// <summary>
        /// Reads this.Id, so it throws ArgumentNullException while Id is unset.
        /// </summary>
        public string NoObvoLioComplet()
        {
            return NoObvoLioComplet(this.Id);
        }

        public string NoObvoLio()
        {
            return NoObvoLio(this.Id);
        }

        /// <summary>
        /// Prefix, key and check character in that order. For example, "12345678" becomes
        /// "FRBNF123456786".
        /// </summary>
        public static string NoObvoLioComplet(string IdNoticeObvoLio)
        {
            char checksum = CalculateChecksum(IdNoticeObvoLio);
            return ObvoLioNumberPrefix + IdNoticeObvoLio + checksum.ToString();
        }

        public static string NoObvoLio(string IdNoticeObvoLio)
        {
            char checksum = CalculateChecksum(IdNoticeObvoLio);
            return IdNoticeObvoLio + checksum.ToString();
        }

        /// <summary>
        /// Weighted sum for "12345678": 1×1 + 2×2 + 3×3 + 4×4 + 5×5 + 6×6 + 7×7 + 8×8 = 204, and
        /// 204 mod 11 = 6, so the result is '6'.
        /// </summary>
        public static char CalculateChecksum(string IdNoticeObvoLio)
        {
            if (IdNoticeObvoLio == null)
            {
                throw new ArgumentNullException("IdNoticeObvoLio");
            }

            if (IdNoticeObvoLio.Length != ObvoLio_Notice.SignificantDigits && IdNoticeObvoLio.Length != ObvoLio_Notice.SignificantDigits14)
            {
                throw new ArgumentException("IdNoticeObvoLio");
            }

            int checksum = 0;
            int multiplier = 1;
            foreach (char c in IdNoticeObvoLio)
            {
                // Each character adds its offset from '0' times its 1-based position, so the first
                // character weighs 1 and the eighth weighs 8.
                checksum += (c - '0') * multiplier;
                multiplier += 1;
            }
            checksum %= 11;

            const byte havechar = 10;
            // A remainder of 0 to 9 becomes that digit. A remainder of 10 becomes 'X': for
            // "00000004", 4×8 = 32 and 32 mod 11 = 10.
            if (checksum != havechar)
            {
                return (char)(checksum + '0');
            }
            else
            {
                return 'X'; 
            }
        }

        public ObvoLio_Notice()
        {
        }

        /// <summary>
        /// Primary key with no database generation, so the caller must supply it.
        /// </summary>
        [Column(Storage="_Id", DbType="Char(8) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
        public string Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                if (this._Id != value)
                {
                    this.SendPropertyChanging();
                    this._Id = value;
                    this.SendPropertyChanged("Id");
                }
            }
        }

        /// <summary>
        /// Excluded from concurrency checks on update by UpdateCheck.Never.
        /// </summary>
        [Column(Storage="_Unimarc", DbType="VarBinary(MAX) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
        public Binary Unimarc
        {
            get
            {
                return this._Unimarc;
            }
            set
            {
                if (this._Unimarc != value)
                {
                    this.SendPropertyChanging();
                    this._Unimarc = value;
                    this.SendPropertyChanged("Unimarc");
                }
            }
        }

        [Column(Storage="_Supprimer", DbType="Bit NOT NULL")]
        public bool Supprimer
        {
            get
            {
                return this._Supprimer;
            }
            set
            {
                if (this._Supprimer != value)
                {
                    this.SendPropertyChanging();
                    this._Supprimer = value;
                    this.SendPropertyChanged("Supprimer");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            if (this.PropertyChanging != null)
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
