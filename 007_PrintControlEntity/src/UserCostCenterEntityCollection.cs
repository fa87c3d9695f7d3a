/*
 * Wraps an IList<UserCostCenterEntity> in a typed collection. The constructors supply the list,
 * either a new empty List or the caller's own, and the indexer, Count, Add, Clear, CopyTo and
 * enumeration forward to it; GetList and SyncRoot return the list itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;




namespace PrintControl.Entity
{
    /// <summary>
    ///  UserCostCenterEntityCollection
    /// </summary>
    [System.Serializable()]
	public class UserCostCenterEntityCollection : IUserCostCenterEntityCollection
    {


        #region Constructors

        public UserCostCenterEntityCollection()
        {
            _arrayInternal = new List<UserCostCenterEntity>();
        }

        public UserCostCenterEntityCollection(IList<UserCostCenterEntity> pSource)
        {
            // Stores the caller's list by reference, so both sides see later changes. A null
            // source is replaced by an empty List below.
            _arrayInternal = pSource;

            if(_arrayInternal == null)
            {
                _arrayInternal = new List<UserCostCenterEntity>();
            }
        }

        #endregion

        #region Collection Members


        /// <summary>
        /// Provides a read/write indexer into the collection.
        /// </summary>
        public UserCostCenterEntity this[int index]
        {
            get { return _arrayInternal[index]; }
            set { _arrayInternal[index] = value; }
        }

        public int Count
        {
            get { return _arrayInternal.Count; }
        }
        #endregion
        #region ICollection Members

        public bool IsSynchronized
        {
            get { return false; }
        }

        public object SyncRoot
        {
            get { return _arrayInternal; }
        }
        #endregion
        #region ICollection Members
        public void CopyTo(System.Array array, int index)
        {
            // CopyTo accepts a System.Array but casts it to UserCostCenterEntity[], so any other
            // array type throws InvalidCastException.
            _arrayInternal.CopyTo((UserCostCenterEntity[])array, index);
        }

        #endregion



        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            return _arrayInternal.GetEnumerator();
        }
        #endregion
        #region Add
        public void Add(UserCostCenterEntity pUserCostCenterEntity)
        {
            _arrayInternal.Add(pUserCostCenterEntity);
        }
        #endregion
        #region Clear
        /// <summary>
        /// Clear
        /// </summary>
        public void Clear()
        {
            // Clears the wrapped list itself, so a list passed to the second constructor is also
            // emptied for anyone else holding it.
            _arrayInternal.Clear();
        }
        #endregion
        #region IList Members
        public IList<UserCostCenterEntity> GetList()
        {
            return _arrayInternal;
        }
        #endregion

        #region Private Member Variables

        private IList<UserCostCenterEntity> _arrayInternal;

        #endregion
    }
}
