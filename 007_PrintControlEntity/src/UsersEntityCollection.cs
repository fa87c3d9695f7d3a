/*
 * Holds UsersEntity rows in a wrapped IList<UsersEntity>. The indexer, Count, Add, Clear, CopyTo
 * and enumeration forward to that list, and GetList and SyncRoot return the same list reference.
 */
using System;
using System.Collections;
using System.Collections.Generic;




namespace PrintControl.Entity
{
    /// <summary>
    ///  UsersEntityCollection
    /// </summary>
    [System.Serializable()]
	public class UsersEntityCollection : IUsersEntityCollection
    {


        #region Constructors

        public UsersEntityCollection()
        {
            _arrayInternal = new List<UsersEntity>();
        }

        public UsersEntityCollection(IList<UsersEntity> pSource)
        {
            // Keeps the supplied list by reference. A fixed-size source such as an array lets the
            // indexer work but makes Add and Clear throw NotSupportedException.
            _arrayInternal = pSource;

            if(_arrayInternal == null)
            {
                _arrayInternal = new List<UsersEntity>();
            }
        }

        #endregion

        #region Collection Members


        /// <summary>
        /// Provides a read/write indexer into the collection.
        /// </summary>
        public UsersEntity this[int index]
        {
            get { return _arrayInternal[index]; }
            // Writes into an existing slot. Unlike Add, it cannot extend the list, and no null
            // check is made on the value.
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
            _arrayInternal.CopyTo((UsersEntity[])array, index);
        }

        #endregion



        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            // Returns the wrapped list's non-generic enumerator. With a List underneath, calling
            // Add or Clear during a foreach loop makes the next step throw
            // InvalidOperationException.
            return _arrayInternal.GetEnumerator();
        }
        #endregion
        #region Add
        public void Add(UsersEntity pUsersEntity)
        {
            _arrayInternal.Add(pUsersEntity);
        }
        #endregion
        #region Clear
        /// <summary>
        /// Clear
        /// </summary>
        public void Clear()
        {
            _arrayInternal.Clear();
        }
        #endregion
        #region IList Members
        public IList<UsersEntity> GetList()
        {
            return _arrayInternal;
        }
        #endregion

        #region Private Member Variables

        private IList<UsersEntity> _arrayInternal;

        #endregion
    }
}
