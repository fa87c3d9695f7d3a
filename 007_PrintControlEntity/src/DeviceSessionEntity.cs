/*
 * Represents one device-session record as five fields behind virtual properties. The two
 * identifier setters reject over-long strings, and every setter ORs a per-instance change flag
 * when the new value differs from the stored one. The nested collection wraps an
 * IList<DeviceSessionEntity>. It forwards its indexer, Count, Add, Clear, CopyTo and enumeration
 * to that list, while GetList and SyncRoot hand back the list itself. The nested interface adds
 * the typed indexer, Add and Clear on top of ICollection, and the collection meets it.
 */
using System;
using System.Collections;
using System.Collections.Generic;


namespace PrintControl.Entity
{
    /// <summary>
    /// An instance of this class will represent an entire row
    ///  in the <see cref="DeviceSession">DeviceSession</see> table contained in the
    /// database.
    ///
    /// </summary>
    /// <remarks>
    /// None.
    ///
    /// </remarks>
    [System.Serializable()]
	public class DeviceSessionEntity : IDeviceSessionEntity
    {
        #region Private members.
        protected string _serialnumber;
        protected string _deviceid;
        protected string _devicesession;
        protected DateTime _createdate;
        protected DateTime _updatedate;
        protected bool  _bIsDeleted;
        /// <summary>
        /// Set to true by any property setter that receives a value different from the current one.
        /// Setters only OR into it, so putting the original value back afterwards leaves it true.
        /// </summary>
        protected bool  _bIsChanged;


        #endregion
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceSessionEntity"></see> class.
        /// </summary>
        /// <remarks>
        /// None.
        /// </remarks>
	    public DeviceSessionEntity()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceSessionEntity"></see> class with the given column values.
        /// </summary>
        /// <remarks>
        /// None.
        /// </remarks>
	    public DeviceSessionEntity(String pSerialNumber, String pDeviceId, String pDeviceSession, DateTime pCreateDate, DateTime pUpdateDate)
        {
            // Assigns the fields without going through the properties, so neither the length caps
            // nor the change flag apply here. An entity built this way starts with _bIsChanged
            // false, even if a value passed in is longer than its setter would allow.
            _serialnumber = pSerialNumber;
            _deviceid = pDeviceId;
            _devicesession = pDeviceSession;
            _createdate = pCreateDate;
            _updatedate = pUpdateDate;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets and sets SerialNumber.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual string SerialNumber
        {
            get{return _serialnumber;}
            set
            {
                // The cap is checked before the flag and field are touched. A 51-character value
                // throws and leaves both unchanged, while null or an empty string is accepted.
                if(value!=null && value.Length>50)
                {
                    throw new System.ArgumentOutOfRangeException("SerialNumber", "SerialNumber value, cannot contain more than 50 characters");
                }
                // String inequality compares contents, so assigning an equal string held in a
                // different instance does not mark the entity as changed. Going from null to an
                // empty string does mark it.
                _bIsChanged |= (_serialnumber != value);
                _serialnumber = value;
            }
        }
        /// <summary>
        /// Gets and sets DeviceId.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual string DeviceId
        {
            get{return _deviceid;}
            set
            {
                if(value!=null && value.Length>200)
                {
                    throw new System.ArgumentOutOfRangeException("DeviceId", "DeviceId value, cannot contain more than 200 characters");
                }
                _bIsChanged |= (_deviceid != value);
                _deviceid = value;
            }
        }
        /// <summary>
        /// Gets and sets DeviceSession.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual string DeviceSession
        {
            get{return _devicesession;}
            set
            {
                _bIsChanged |= (_devicesession != value);
                _devicesession = value;
            }
        }
        /// <summary>
        /// Gets and sets CreateDate.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual DateTime CreateDate
        {
            get{return _createdate;}
            set
            {
                // DateTime inequality compares ticks only, so a value that differs only in Kind
                // counts as unchanged and leaves the flag as it was.
                _bIsChanged |= (_createdate != value);
                _createdate = value;
            }
        }
        /// <summary>
        /// Gets and sets UpdateDate.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual DateTime UpdateDate
        {
            get{return _updatedate;}
            set
            {
                _bIsChanged |= (_updatedate != value);
                _updatedate = value;
            }
        }
        #endregion

        /// <summary>
        ///  DeviceSessionEntityCollection
        /// </summary>
        [System.Serializable()]
        public class DeviceSessionEntityCollection : DeviceSessionEntity.IDeviceSessionEntityCollection
        {
            #region Constructors

            public DeviceSessionEntityCollection()
            {
                // The parameterless constructor starts with its own empty List, so Add and Clear
                // work on this path.
                _arrayInternal = new List<DeviceSessionEntity>();
            }

            public DeviceSessionEntityCollection(IList<DeviceSessionEntity> pSource)
            {
                // Keeps the caller's list reference rather than copying it, so changes made
                // through this collection and through the caller's list are seen by both. A
                // fixed-size source such as an array makes Add and Clear throw
                // NotSupportedException.
                _arrayInternal = pSource;

                // A null source falls back to a new empty list, so the other members can use
                // _arrayInternal without a null check.
                if(_arrayInternal == null)
                {
                    _arrayInternal = new List<DeviceSessionEntity>();
                }
            }

            #endregion

            #region Collection Members

            /// <summary>
            /// Provides a read/write indexer into the collection.
            /// </summary>
            public DeviceSessionEntity this[int index]
            {
                get { return _arrayInternal[index]; }
                // Only replaces an existing slot. With a List underneath, an index equal to Count
                // throws rather than appending, so use Add to grow the collection.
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
                // Hands out the wrapped list as the lock object. IsSynchronized is false, so
                // callers that share the collection across threads must lock on this object
                // themselves.
                get { return _arrayInternal; }
            }
            #endregion
            #region ICollection Members
            public void CopyTo(System.Array array, int index)
            {
                // The array is cast to DeviceSessionEntity[] before copying, so an array of
                // another element type, such as object[], throws InvalidCastException.
                _arrayInternal.CopyTo((DeviceSessionEntity[])array, index);
            }

            #endregion



            #region IEnumerable Members

            public IEnumerator GetEnumerator()
            {
                return _arrayInternal.GetEnumerator();
            }
            #endregion
            #region Add
            public void Add(DeviceSessionEntity pDeviceSessionEntity)
            {
                // No null or duplicate check is made. The same entity added twice takes two slots
                // and is counted twice.
                _arrayInternal.Add(pDeviceSessionEntity);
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
            public IList<DeviceSessionEntity> GetList()
            {
                return _arrayInternal;
            }
            #endregion

            #region Private Member Variables

            private IList<DeviceSessionEntity> _arrayInternal;

            #endregion
        }

        /// <summary>
        ///  IDeviceSessionEntityCollection
        /// </summary>
        public interface IDeviceSessionEntityCollection : ICollection, IEnumerable
        {
            DeviceSessionEntity this[int index] { get; set; }

            void Add(DeviceSessionEntity pDeviceSessionEntity);

            void Clear();
        }
    }
}
