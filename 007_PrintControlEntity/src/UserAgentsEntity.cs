/*
 * Holds one agent link record with change tracking. Its collection class and that collection's
 * interface are both nested inside the entity class, so outside code names them
 * UserAgentsEntity.UserAgentsEntityCollection and UserAgentsEntity.IUserAgentsEntityCollection.
 * Setters OR any difference into _bIsChanged, which then stays true. The three-argument
 * constructor assigns fields directly and leaves it false. The collection keeps its items in an
 * IList and hands out that same list through GetList and SyncRoot.
 */
using System;

namespace PrintControl.Entity
{
	#region UserAgentsEntity

	/// <summary>
	/// This file represents the UserAgents business entity.<br /><br />
	/// </summary>
	[Serializable]
	public class UserAgentsEntity : IUserAgentsEntity
	{
		#region Public Methods

		#endregion

		#region Protected Members
        protected Int32 _AgentId;
        protected Int32 _Userid;
        protected Int32 _AgentUserId;

		protected bool _bIsDeleted;
		/// <summary>
		/// Written only by the three setters: assigning 3 over 3 leaves it false, 3 then 4 sets it
		/// true, and a later 3 does not clear it.
		/// </summary>
		protected bool _bIsChanged;
			
		#endregion

		#region Constructors

		public UserAgentsEntity()
		{
		}

        /// <summary>
        /// Bypasses the setters, so an entity built here reports no change until a property is
        /// assigned a different value.
        /// </summary>
        public UserAgentsEntity(Int32 pAgentId,
				Int32 pUserid,
				Int32 pAgentUserId)
		{
            _AgentId = pAgentId;
            _Userid = pUserid;
            _AgentUserId = pAgentUserId;
		}
		#endregion 

		#region Public Properties
        public virtual Int32 AgentId
		{
            get { return _AgentId; }
			set
			{ 
                // Int32.Equals compares values, so reassigning the stored id is not counted as a
                // change.
                _bIsChanged |= (!(_AgentId.Equals(value))); 
                _AgentId = value;
			}
		}
        public virtual Int32 Userid
		{
            get { return _Userid; }
			set
			{ 
                _bIsChanged |= (!(_Userid.Equals(value))); 
                _Userid = value;
			}
		}
        public virtual Int32 AgentUserId
		{
            get { return _AgentUserId; }
			set
			{ 
                _bIsChanged |= (!(_AgentUserId.Equals(value))); 
                _AgentUserId = value;
			}
        }
        [Serializable]
        public class UserAgentsEntityCollection : UserAgentsEntity.IUserAgentsEntityCollection
        {

            #region Protected Members

            /// <summary>
            /// Every member below delegates to this list; none of them adds change tracking or
            /// validation.
            /// </summary>
            private System.Collections.Generic.IList<UserAgentsEntity> _arrayInternal;

            #endregion

            #region Public Properties

            public UserAgentsEntity this[int index]
            {
                get { return _arrayInternal[index]; }
                set { _arrayInternal[index] = value; }
            }

            #endregion

            #region Constructors

            public UserAgentsEntityCollection()
            {
                _arrayInternal = new System.Collections.Generic.List<UserAgentsEntity>();
            }

            public UserAgentsEntityCollection(System.Collections.Generic.IList<UserAgentsEntity> pSource)
            {
                // pSource is kept by reference, so this collection and the caller's list see the
                // same items. If it is an array, Add and Clear throw NotSupportedException. A null
                // source gets a fresh empty List.
                _arrayInternal = pSource;
                if (_arrayInternal == null)
                {
                    _arrayInternal = new System.Collections.Generic.List<UserAgentsEntity>();
                }
            }

            #endregion

            #region Public Methods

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
                get { return _arrayInternal; }
            }

            public void CopyTo(Array array, int index)
            {
                // array must be a UserAgentsEntity[] at run time; any other element type fails the
                // cast with InvalidCastException.
                _arrayInternal.CopyTo((UserAgentsEntity[])array, index);
            }

            public System.Collections.IEnumerator GetEnumerator()
            {
                return _arrayInternal.GetEnumerator();
            }

            public void Add(UserAgentsEntity pUserAgentsEntity)
            {
                _arrayInternal.Add(pUserAgentsEntity);
            }

            public void Clear()
            {
                _arrayInternal.Clear();
            }

            public System.Collections.Generic.IList<UserAgentsEntity> GetList()
            {
                // Returns the live list, not a copy, so edits made through it skip Add but still
                // show in Count and the indexer.
                return _arrayInternal;
            }

            #endregion
        }

        /// <summary>
        /// The interface is a member of the entity class, so the collection above has to implement
        /// it through the qualified name.
        /// </summary>
        public interface IUserAgentsEntityCollection : System.Collections.ICollection
        {
            UserAgentsEntity this[int index] { get; set; }

            //Adds the pUserAgentsEntity UserAgentsEntity to the internally held IList.
            void Add(UserAgentsEntity pUserAgentsEntity);

            //Clears the internally held IList.
            void Clear();
        }
		#endregion
	}
	#endregion
}
