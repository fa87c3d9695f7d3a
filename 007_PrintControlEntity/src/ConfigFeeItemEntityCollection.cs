/*
 * Wraps an IList of ConfigFeeItemEntity objects and forwards indexing, counting, enumeration,
 * adding and clearing to it, while also offering the non-generic ICollection members. The list
 * given to the second constructor is kept by reference rather than copied, and GetList returns
 * that same instance, so a change made through any of these handles is visible through all of
 * them.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;

namespace PrintControl.Entity
{
    [Serializable]
    public class ConfigFeeItemEntityCollection : IConfigFeeItemEntityCollection, ICollection, IEnumerable
    {
        private IList<ConfigFeeItemEntity> _arrayInternal;

        #region constructors

        /// <summary>
        ///	Constructs a new instance of ConfigFeeItemEntityCollection.
        ///</summary>
        public ConfigFeeItemEntityCollection()
        {
            this._arrayInternal = new List<ConfigFeeItemEntity>();
        }
        public ConfigFeeItemEntityCollection(IList<ConfigFeeItemEntity> pSource)
        {
            this._arrayInternal = pSource;
            // A null source falls back to a new empty list, so _arrayInternal is never null after
            // construction.
            if (this._arrayInternal == null)
            {
                this._arrayInternal = new List<ConfigFeeItemEntity>();
            }
        }
        #endregion

        #region Properties

        public ConfigFeeItemEntity this[int index]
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
            get { return false; }
        }
        public object SyncRoot
        {
            get { return this._arrayInternal; }
        }
        #endregion

        #region Methods
        public void CopyTo(Array array, int index)
        {
            // The cast needs a ConfigFeeItemEntity[]; an array of any other element type throws
            // InvalidCastException before anything is copied.
            this._arrayInternal.CopyTo((ConfigFeeItemEntity[])array, index);
        }

        /// <summary>
        /// Gets the enumerator
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            return this._arrayInternal.GetEnumerator();
        }
        public void Add(ConfigFeeItemEntity pConfigFeeItemEntity)
        {
            this._arrayInternal.Add(pConfigFeeItemEntity);
        }
        public void Clear()
        {
            this._arrayInternal.Clear();
        }
        /// <summary>
        /// Returns the live internal list, not a snapshot, so edits to it change this collection.
        /// </summary>
        public IList<ConfigFeeItemEntity> GetList()
        {
            return this._arrayInternal;
        }
        #endregion
    }
}
