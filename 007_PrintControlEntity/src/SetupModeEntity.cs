/*
 * Holds one set of setup-mode values as a plain property bag, with no logic, validation or shared
 * state. Callers either fill it through the full constructor or build it empty and set properties
 * one by one; both ways give the same object.
 */
namespace PrintControl.Entity
{
    /// <summary>
    /// Purpose : This is Entity Class that handles Release Order Setup Mode
    /// </summary>
    public class SetupModeEntity
    {
        #region Constructor

        /// <summary>
        /// Leaves ModeType, FeePerPage and QuotaValue at 0 and every string property null until
        /// set.
        /// </summary>
        public SetupModeEntity()
        {
        }
        /// <summary>
        /// Copies each argument into its matching property. The twelve string parameters sit side
        /// by side, so swapping two of them at a call site still compiles but stores the values in
        /// the wrong properties.
        /// </summary>
        public SetupModeEntity (int _modeType, double _feePerPage, double _quotaValue, string _quotaType,string _userNotIn,
            string _userNotInNofify,string _userNotInLog,string _userNotInUpdate,string _printerNotIn,string _printerNotInNotify,
            string _printerNotInLog,string _printerNotInUpdate,string _normalNotify,string _normalLog,string _normalUpdate)
        {
            ModeType = _modeType;
            FeePerPage = _feePerPage;
            QuotaValue = _quotaValue;
            QuotaType = _quotaType;
            UserNotIn = _userNotIn;
            UserNotInNofify = _userNotInNofify;
            UserNotInLog = _userNotInLog;
            UserNotInUpdate = _userNotInUpdate;
            PrinterNotIn = _printerNotIn;
            PrinterNotInNotify = _printerNotInNotify;
            PrinterNotInLog = _printerNotInLog;
            PrinterNotInUpdate =_printerNotInUpdate;
            NormalNotify = _normalNotify;
            NormalLog = _normalLog;
            NormalUpdate = _normalUpdate;
        }

        #endregion

        #region Properties

        public int ModeType { set; get; }
        public double FeePerPage { set; get; }
        public double QuotaValue { set; get; }
        public string QuotaType { set; get; }
        /// <summary>
        /// UserNotIn and PrinterNotIn each have a base string plus three follow-up strings; the
        /// Normal group has only the three follow-ups.
        /// </summary>
        public string UserNotIn { set; get; }
        public string UserNotInNofify { set; get; }
        public string UserNotInLog { set; get; }
        public string UserNotInUpdate { set; get; }
        public string PrinterNotIn { set; get; }
        public string PrinterNotInNotify { set; get; }
        public string PrinterNotInLog { set; get; }
        public string PrinterNotInUpdate { set; get; }
        public string NormalNotify { set; get; }
        public string NormalLog { set; get; }
        public string NormalUpdate { set; get; }

        #endregion
    }
}
