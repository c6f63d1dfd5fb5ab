/*
 * Bindable variant of the id-and-label record with a checked flag, raising PropertyChanged only
 * when a setter stores a different value. Identity is the Id alone, compared with the default
 * equality comparer, so Equals and GetHashCode accept a null Id. GetKnownTypes lets the serializer
 * also accept IdCodeLibelle<T> and FournisseurIdLibelle, and Default holds default(T), an empty
 * label and false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts
{
    [DataContract]
    [KnownType("GetKnownTypes")]
    public class IdLibelleCheck<T> : INotifyPropertyChanged
    {
        private T _id;

        /// <summary>
        /// Temporary solution as IdLibelle seems to be unknown in Converteur.CommandeBatch.Serialization.AsyncSerializationWorker
        /// </summary>
        private static Type[] GetKnownTypes()
        {
            return new[] { typeof(IdCodeLibelle<T>) ,typeof(SynoVex.Welnolia.Refonte.DataContracts.Data.Systeme.FournisseurIdLibelle)};
        }

        public static readonly IdLibelleCheck<T> Default = new IdLibelleCheck<T>(default(T), "", false);

        /// <summary>
        /// Writes the backing fields directly, so construction raises no PropertyChanged event.
        /// </summary>
        public IdLibelleCheck(T id, string libelle, bool check)
        {
            _id = id;
            _libelle = libelle;
            _check = check;
        }

        [DataMember]
        public T Id
        {
            set
            {
                // The default comparer handles a null current or new id without calling a method
                // on null; an equal value raises no event.
                if (!EqualityComparer<T>.Default.Equals(_id, value))
                {
                    _id = value;
                    OnPropertyChanged();
                }
            }
            get { return _id; }
        }

        private string _libelle;

        [DataMember]
        public string Libelle
        {
            set
            {
                // Operator comparison is ordinal, so assigning the same text again raises nothing.
                if (_libelle != value)
                {
                    _libelle = value;
                    OnPropertyChanged();
                }
            }
            get { return _libelle; }
        }

        private bool _check;

        [DataMember]
        public bool Check
        {
            set
            {
                if (_check != value)
                {
                    _check = value;
                    OnPropertyChanged();
                }
            }
            get { return _check; }
        }

        public override bool Equals(object obj)
        {
            // Check and Libelle are ignored, so entries with the same Id are equal whatever their
            // check state. An entry whose Id changes while it is stored in a hash set or
            // dictionary can no longer be found there.
            var o = obj as IdLibelleCheck<T>;
            return o != null && EqualityComparer<T>.Default.Equals(Id, o.Id);
        }

        public override int GetHashCode()
        {
            return Id == null ? 0 : Id.GetHashCode();
        }

        public override string ToString()
        {
            return string.Format("IdLibelleCheck({0}, \"{1}\", {2})", Id, Libelle, Check);
        }

        #region INotifyPropertyChanged Implementation

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Copying the handler to a local keeps an unsubscribe between the null test and the
            // call from causing a null invocation; CallerMemberName supplies the calling setter's
            // name.
            var propChanged = PropertyChanged;
            if (propChanged != null)
                propChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }

    public static class IdLibelleCheck
    {
        public static IdLibelleCheck<T> New<T>(T id, string libelle, bool check)
        {
            return new IdLibelleCheck<T>(id, libelle, check);
        }
    }
}
