/*
 * Wraps an IList of SettingsEntity objects and forwards indexing, counting, enumeration, adding
 * and clearing to it, alongside the ICollection members. A list given to the constructor is shared
 * rather than copied, and GetList returns the same object. CopyTo accepts either a
 * SettingsEntity[] or any other array whose element type can hold the items.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;

namespace PrintControl.Entity
{
    [Serializable]
    public class SettingsEntityCollection : ISettingsEntityCollection, ICollection, IEnumerable
    {
        private IList<SettingsEntity> _arrayInternal;

        #region constructors

        /// <summary>
        ///	Constructs a new instance of SettingsEntityCollection.
        ///</summary>
        public SettingsEntityCollection()
        {
            this._arrayInternal = new List<SettingsEntity>();
        }
        public SettingsEntityCollection(IList<SettingsEntity> pSource)
        {
            // The caller's list is kept by reference, so both sides see later changes; null
            // becomes an empty list.
            this._arrayInternal = pSource;
            if (this._arrayInternal == null)
            {
                this._arrayInternal = new List<SettingsEntity>();
            }
        }
        #endregion

        #region Properties

        public SettingsEntity this[int index]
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
            // Copies directly into a SettingsEntity[]; any other compatible array is filled element by element.
            SettingsEntity[] typedArray = array as SettingsEntity[];
            // The typed path hands the whole copy to the list in one call, along with its range
            // checks.
            if (typedArray != null)
            {
                this._arrayInternal.CopyTo(typedArray, index);
                return;
            }
            // Example: an object[] of length 5 with index 1 and Count 3 gets the items in slots 1,
            // 2 and 3.
            for (int i = 0; i < this._arrayInternal.Count; i++)
            {
                // SetValue checks each item as it writes, so an incompatible element type or a
                // slot past the end throws after the earlier slots have already been filled.
                array.SetValue(this._arrayInternal[i], index + i);
            }
        }

        /// <summary>
        /// Gets the enumerator
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            return this._arrayInternal.GetEnumerator();
        }
        public void Add(SettingsEntity pSettingsEntity)
        {
            this._arrayInternal.Add(pSettingsEntity);
        }
        public void Clear()
        {
            this._arrayInternal.Clear();
        }
        public IList<SettingsEntity> GetList()
        {
            // The live internal list, not a copy; clearing it empties this collection.
            return this._arrayInternal;
        }
        #endregion
    }
}
