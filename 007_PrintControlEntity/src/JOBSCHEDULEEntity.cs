using System;

namespace PrintControl.Entity
{
    /// <summary>
    /// Holds one scheduled job row; property names follow the upper-case column style instead of
    /// the style used by the other entities.
    /// </summary>
    public class JOBSCHEDULEEntity
    {
        /// <summary>
        /// Default form leaves every date at DateTime.MinValue and every count at zero.
        /// </summary>
        public JOBSCHEDULEEntity() { }

        /// <summary>
        /// Takes twenty-one values in fixed order; many neighbouring parameters share a type, so
        /// swapped arguments still compile.
        /// </summary>
        public JOBSCHEDULEEntity(string _jOB_ID, string _jOB_NAME, string _jOB_DESC, string _sERVER, 
            string _sERVICE_TYPE, string _jOB_COMMAND, string _cOMMAND_TYPE, string _lAST_RESULT, 
            string _lAST_ERROR_MSG, string _eNABLED, string _fREQ_TYPE, int _fREQ_INTERVAL, int _fREQ_OFFSET, 
            string _fREQ_SUB_TYPE, int _fREQ_SUB_INTERVAL, DateTime _aCTIVE_START_TIME, DateTime _sTART_DATE, 
            DateTime _eND_DATE, DateTime _lASTRUN_DTTM, DateTime _nEXTRUN_DTTM, DateTime _cREATE_DTTM)
    {
        JOB_ID = _jOB_ID;
        JOB_NAME = _jOB_NAME;
        JOB_DESC = _jOB_DESC;
        SERVER = _sERVER;
        SERVICE_TYPE = _sERVICE_TYPE;
        JOB_COMMAND = _jOB_COMMAND;
        COMMAND_TYPE = _cOMMAND_TYPE;
        LAST_RESULT = _lAST_RESULT;
        LAST_ERROR_MSG = _lAST_ERROR_MSG;
        // Enabled is a string, not a bool, so its meaning depends on the text stored.
        ENABLED = _eNABLED;
        FREQ_TYPE = _fREQ_TYPE;
        // Interval, offset and sub-interval are plain ints taken unchecked, so zero or negative
        // values pass through.
        FREQ_INTERVAL = _fREQ_INTERVAL;
        FREQ_OFFSET = _fREQ_OFFSET;
        FREQ_SUB_TYPE = _fREQ_SUB_TYPE;
        FREQ_SUB_INTERVAL = _fREQ_SUB_INTERVAL;
        // All five run-time fields are non-nullable DateTime, so an unset value shows as
        // DateTime.MinValue, not null.
        ACTIVE_START_TIME = _aCTIVE_START_TIME;
        START_DATE = _sTART_DATE;
        END_DATE = _eND_DATE;
        LASTRUN_DTTM = _lASTRUN_DTTM;
        NEXTRUN_DTTM = _nEXTRUN_DTTM;
        CREATE_DTTM = _cREATE_DTTM;
    }

        #region Properties

        /// <summary>
        /// To Set and Get the JOB_ID
        /// </summary>
    public string JOB_ID { get; set; }

        /// <summary>
        /// To Set and Get the JOB_NAME
        /// </summary>
    public string JOB_NAME {get;set;}

        /// <summary>
        /// To Set and Get the JOB_DESC
        /// </summary>
    public string JOB_DESC { get; set; }

        /// <summary>
        /// To Set and Get the SERVER
        /// </summary>
    public string SERVER {get;set;}

        /// <summary>
        /// To Set and Get the SERVICE_TYPE
        /// </summary>
    public string SERVICE_TYPE {get;set;}

        /// <summary>
        /// To Set and Get the JOB_COMMAND
        /// </summary>
    public string JOB_COMMAND {get;set;}

        /// <summary>
        /// To Set and Get the COMMAND_TYPE
        /// </summary>
    public string COMMAND_TYPE {get;set;}

        /// <summary>
        /// To Set and Get the LAST_RESULT
        /// </summary>
    public string LAST_RESULT {get;set;}

        /// <summary>
        /// To Set and Get the LAST_ERROR_MSG
        /// </summary>
    public string LAST_ERROR_MSG {get;set;}

        /// <summary>
        /// To Set and Get the ENABLED
        /// </summary>
    public string ENABLED {get;set;}

        /// <summary>
        /// To Set and Get the FREQ_TYPE
        /// </summary>
    public string FREQ_TYPE {get;set;}

        /// <summary>
        /// To Set and Get the FREQ_INTERVAL
        /// </summary>
    public int FREQ_INTERVAL {get;set;}

        /// <summary>
        /// To Set and Get the FREQ_OFFSET
        /// </summary>
    public int FREQ_OFFSET {get;set;}

        /// <summary>
        /// To Set and Get the FREQ_SUB_TYPE
        /// </summary>
    public string FREQ_SUB_TYPE {get;set;}

        /// <summary>
        /// To Set and Get the FREQ_SUB_INTERVAL
        /// </summary>
    public int FREQ_SUB_INTERVAL {get;set;}

        /// <summary>
        /// To Set and Get the ACTIVE_START_TIME
        /// </summary>
    public DateTime ACTIVE_START_TIME {get;set;}

        /// <summary>
        /// To Set and Get the START_DATE
        /// </summary>
    public DateTime START_DATE {get;set;}

        /// <summary>
        /// To Set and Get the END_DATE
        /// </summary>
    public DateTime END_DATE {get;set;}

        /// <summary>
        /// To Set and Get the LASTRUN_DTTM
        /// </summary>
    public DateTime LASTRUN_DTTM {get;set;}

        /// <summary>
        /// To Set and Get the NEXTRUN_DTTM
        /// </summary>
    public DateTime NEXTRUN_DTTM {get;set;}

        /// <summary>
        /// To Set and Get the CREATE_DTTM
        /// </summary>
    public DateTime CREATE_DTTM {get;set;}
        #endregion
}
}
