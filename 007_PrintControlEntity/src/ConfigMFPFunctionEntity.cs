 
namespace PrintControl.Entity
{
    /// <summary>
    /// Purpose: This class is used to save ConfigMFPFunction Information.
    /// </summary>
    public class ConfigMFPFunctionEntity
    {
          #region Constructor

        /// <summary>
        /// Default form leaves ConfigID at zero and all six function flags null.
        /// </summary>
        public ConfigMFPFunctionEntity()
        {
        }

        /// <summary>
        /// Every function flag after the ID is a string, so allowed and denied values depend on the
        /// text the caller stores.
        /// </summary>
        public ConfigMFPFunctionEntity(int _configID, string _colorCopy, string _monoCopy, string _colorPrint, 
            string _monoPrint, string _scan, string _fax)
        {
            // The ID is copied as given with no check that it exists.
            ConfigID = _configID;
            ColorCopy = _colorCopy;
            MonoCopy = _monoCopy;
            ColorPrint = _colorPrint;
            MonoPrint = _monoPrint;
            Scan = _scan;
            Fax = _fax;
        }

        #endregion

        #region Properties

        /// <summary>
        /// To Set and Get the ConfigID
        /// </summary>
        public int ConfigID
        {
            get;
            set;
        }

        /// <summary>
        /// To Set and Get the ColorCopy
        /// </summary>
        public string ColorCopy
        {
            get;
            set;
        }

        /// <summary>
        /// To Set and Get the MonoCopy
        /// </summary>
        public string MonoCopy
        {
            get;
            set;
        }

        /// <summary>
        /// To Set and Get the ColorPrint
        /// </summary>
        public string ColorPrint
        {
            get;
            set;
        }

        /// <summary>
        /// To Set and Get the MonoPrint
        /// </summary>
        public string MonoPrint
        {
            get;
            set;
        }

        /// <summary>
        /// To Set and Get the Scan
        /// </summary>
        public string Scan
        {
            get;
            set;
        }

         /// <summary>
        /// To Set and Get the Fax
        /// </summary>  
        public string Fax
        {
            get;
            set;
        }
        #endregion
    }
}
