/*
 * Keeps ConfigKeyWordsEntity items in an IList and forwards every collection operation to it,
 * adding the ICollection members for non-generic callers. A source list passed in is shared rather
 * than copied, and GetList returns that same object.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;

namespace PrintControl.Entity
{
    [Serializable]
    public class ConfigKeyWordsEntityCollection : IConfigKeyWordsEntityCollection, ICollection, IEnumerable
    {
        private IList<ConfigKeyWordsEntity> _arrayInternal;

        #region constructors
        public ConfigKeyWordsEntityCollection()
        {
            this._arrayInternal = new List<ConfigKeyWordsEntity>();
        }
        public ConfigKeyWordsEntityCollection(IList<ConfigKeyWordsEntity> pSource)
        {
            // The caller's list is stored as is, so later Add or Clear calls here also alter it;
            // null is replaced by an empty list below.
            this._arrayInternal = pSource;
            if (this._arrayInternal == null)
            {
                this._arrayInternal = new List<ConfigKeyWordsEntity>();
            }
        }
        #endregion

        #region Properties

        public ConfigKeyWordsEntity this[int index]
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
            // With Count 3, index 2 writes slots 2 to 4 of a length-5 array; index 3 would run
            // past the end and the underlying CopyTo throws ArgumentException.
            this._arrayInternal.CopyTo((ConfigKeyWordsEntity[])array, index);
        }
        public IEnumerator GetEnumerator()
        {
            return this._arrayInternal.GetEnumerator();
        }
        public void Add(ConfigKeyWordsEntity pConfigKeyWordsEntity)
        {
            // If the source was a fixed-size list such as an array, Add and Clear fail with that
            // list's NotSupportedException.
            this._arrayInternal.Add(pConfigKeyWordsEntity);
        }
        public void Clear()
        {
            this._arrayInternal.Clear();
        }
        public IList<ConfigKeyWordsEntity> GetList()
        {
            return this._arrayInternal;
        }
        #endregion
    }
}
