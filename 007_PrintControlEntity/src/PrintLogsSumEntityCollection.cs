/*
 * Wraps an IList of PrintLogsSumEntity objects behind a typed indexer, Add, Clear and GetList,
 * plus the ICollection members. The list passed in is kept by reference, so this wrapper and its
 * creator see the same items, and a null list is replaced by an empty one.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;

namespace PrintControl.Entity
{
    [Serializable]
    public class PrintLogsSumEntityCollection : IPrintLogsSumEntityCollection, ICollection, IEnumerable
    {
        private IList<PrintLogsSumEntity> _arrayInternal;

        #region constructors

        /// <summary>
        ///	Constructs a new instance of PrintLogsSumEntityCollection.
        ///</summary>
        public PrintLogsSumEntityCollection()
        {
            this._arrayInternal = new List<PrintLogsSumEntity>();
        }
        public PrintLogsSumEntityCollection(IList<PrintLogsSumEntity> pSource)
        {
            // No copy is made; Clear on this collection empties the caller's list as well.
            this._arrayInternal = pSource;
            if (this._arrayInternal == null)
            {
                this._arrayInternal = new List<PrintLogsSumEntity>();
            }
        }
        #endregion

        #region Properties

        public PrintLogsSumEntity this[int index]
        {
            get { return _arrayInternal[index]; }
            set { _arrayInternal[index] = value; }
        }
        public int Count
        {
            get { return _arrayInternal.Count; }
        }
        public bool IsSynchronized
        {
            // Reports no built-in synchronisation; nothing in this class takes a lock.
            get { return false; }
        }
        public object SyncRoot
        {
            // Returns the wrapped list itself, so locks taken on SyncRoot by different wrappers of
            // the same list coordinate with each other.
            get { return this._arrayInternal; }
        }
        #endregion

        #region Methods
        public void CopyTo(Array array, int index)
        {
            this._arrayInternal.CopyTo((PrintLogsSumEntity[])array, index);
        }

        /// <summary>
        /// Gets the enumerator
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            // With the default List, adding or clearing during a foreach makes the enumerator's
            // next MoveNext throw InvalidOperationException.
            return this._arrayInternal.GetEnumerator();
        }
        public void Add(PrintLogsSumEntity pPrintLogsSumEntity)
        {
            this._arrayInternal.Add(pPrintLogsSumEntity);
        }
        public void Clear()
        {
            this._arrayInternal.Clear();
        }
        public IList<PrintLogsSumEntity> GetList()
        {
            return this._arrayInternal;
        }
        #endregion
    }
}
