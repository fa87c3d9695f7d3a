/*
 * Keeps ProjectInfoEntity items in a wrapped IList and forwards indexing, counting, enumeration,
 * adding and clearing to it. A list handed to the constructor is shared rather than copied, and
 * GetList returns it unchanged, so all holders see the same items.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;

namespace PrintControl.Entity
{
    [Serializable]
    public class ProjectInfoEntityCollection : IProjectInfoEntityCollection, ICollection, IEnumerable
    {
        private IList<ProjectInfoEntity> _arrayInternal;

        #region constructors

        /// <summary>
        ///	Constructs a new instance of ProjectInfoEntityCollection.
        ///</summary>
        public ProjectInfoEntityCollection()
        {
            this._arrayInternal = new List<ProjectInfoEntity>();
        }
        public ProjectInfoEntityCollection(IList<ProjectInfoEntity> pSource)
        {
            // Stores the caller's list reference; null is replaced below so later calls never meet
            // a null list.
            this._arrayInternal = pSource;
            if (this._arrayInternal == null)
            {
                this._arrayInternal = new List<ProjectInfoEntity>();
            }
        }
        #endregion

        #region Properties

        public ProjectInfoEntity this[int index]
        {
            get { return _arrayInternal[index]; }
            // Replaces the item at an existing position; an index outside 0 to Count-1 is rejected
            // by the underlying list.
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
            this._arrayInternal.CopyTo((ProjectInfoEntity[])array, index);
        }

        /// <summary>
        /// Gets the enumerator
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            return this._arrayInternal.GetEnumerator();
        }
        public void Add(ProjectInfoEntity pProjectInfoEntity)
        {
            // Null entries are not filtered: with the default List, Add(null) stores null and the
            // indexer later returns it.
            this._arrayInternal.Add(pProjectInfoEntity);
        }
        public void Clear()
        {
            this._arrayInternal.Clear();
        }
        public IList<ProjectInfoEntity> GetList()
        {
            // The same list object the collection uses, so edits to it take effect here
            // immediately.
            return this._arrayInternal;
        }
        #endregion
    }
}
