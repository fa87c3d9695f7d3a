using System;

namespace PrintControl.Entity
{
    /// <summary>
    /// Purpose:This class is used to save the information of Rights 
    /// </summary>
    public class RightsInfoEntity
    {
        #region Constructor

        /// <summary>
        /// Leaves the longs at zero and the strings null, so a caller using this form must set each
        /// property itself.
        /// </summary>
        public RightsInfoEntity()
        {

        }
        /// <summary>
        /// Fills every property in one call; the arguments are copied as given, with no check that
        /// the parent rights code exists or differs from this rights code.
        /// </summary>
        public RightsInfoEntity(long _rightsID, string _rightsName, long _rightsCode, long _parentRightsCode,
            string _moduleCode, string _operateType)
        {
            RightsID = _rightsID;
            RightsName = _rightsName;
            RightsCode = _rightsCode;
            ParentRightsCode = _parentRightsCode;
            ModuleCode = _moduleCode;
            OperateType = _operateType;
        }

        #endregion

        #region Properties

        /// <summary>
        /// To Set and Get the Rights ID
        /// </summary>
        public long RightsID { get; set; }

        /// <summary>
        /// To Set and Get the Rights Name
        /// </summary>
        public string RightsName { get; set; }

        /// <summary>
        /// To Set and Get the Rights Code
        /// </summary>
        public long RightsCode { get; set; }

        /// <summary>
        /// To Set and Get the Parent Rights Code
        /// </summary>
        public long ParentRightsCode { get; set; }

        /// <summary>
        /// To Set and Get the Module Code
        /// </summary>
        public string ModuleCode { set; get; }

        /// <summary>
        /// To Set and Get the Operate Type
        /// </summary>
        public string OperateType { set; get; }

        #endregion
    }
}
