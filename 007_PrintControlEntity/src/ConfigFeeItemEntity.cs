/*
 * Holds one fee configuration row: three integer keys and twelve decimal fees, each exposed
 * through a virtual property. Every setter checks whether the incoming value differs from the
 * stored one and ORs the result into the shared _bIsChanged flag, which no member of this class
 * lowers again. The fourteen-argument constructor writes the fields directly, so an instance built
 * from stored data starts unchanged. No setter checks ranges, so zero or negative fees are stored
 * exactly as given.
 */
using System;

namespace PrintControl.Entity
{
    [Serializable]
    public class ConfigFeeItemEntity : IConfigFeeItemEntity
    {
        #region class members

        /// <summary>
        /// Stays 0 after the full constructor, because that constructor takes no item id; only the
        /// ItemID setter assigns it.
        /// </summary>
        protected int _itemid;
        protected int _configid;
        protected int _papertypeid;
        protected decimal _grayfee;
        protected decimal _colorfee;
        protected decimal _pagefee;
        protected decimal _scanfee;
        protected decimal _faxrfee;
        protected decimal _faxsfee;
        protected decimal _printgrayfee;
        protected decimal _printcolorfee;
        protected decimal _copygrayfee;
        protected decimal _copycolorfee;
        protected decimal _scangrayfee;
        protected decimal _scancolorfee;
        protected bool _bIsDeleted;
        /// <summary>
        /// Sticky change flag: once any setter sees a different value it stays true, even if a
        /// later edit restores the old value. Example: GrayFee 1.00 to 1.50 sets it, and 1.50 back
        /// to 1.00 leaves it set.
        /// </summary>
        protected bool _bIsChanged;
        #endregion

        #region constructors

        /// <summary>
        ///	Constructs a new ConfigFeeItemEntity instance.
        ///</summary>
        public ConfigFeeItemEntity()
        {
        }
        /// <summary>
        ///	Constructs a new ConfigFeeItemEntity instance.
        ///</summary>
        public ConfigFeeItemEntity(int pConfigID, int pPaperTypeID, decimal pGrayFee, decimal pColorFee, decimal pPageFee, decimal pScanFee, decimal pFaxrFee, decimal pFaxsFee, decimal pPrintGrayFee, decimal pPrintColorFee, decimal pCopyGrayFee, decimal pCopyColorFee, decimal pScanGrayFee, decimal pScanColorFee)
        {
            // Goes straight to the fields instead of through the setters, so _bIsChanged stays
            // false here.
            _configid = pConfigID;
            _papertypeid = pPaperTypeID;
            _grayfee = pGrayFee;
            _colorfee = pColorFee;
            _pagefee = pPageFee;
            _scanfee = pScanFee;
            _faxrfee = pFaxrFee;
            _faxsfee = pFaxsFee;
            _printgrayfee = pPrintGrayFee;
            _printcolorfee = pPrintColorFee;
            _copygrayfee = pCopyGrayFee;
            _copycolorfee = pCopyColorFee;
            _scangrayfee = pScanGrayFee;
            _scancolorfee = pScanColorFee;
        }
        #endregion

        #region properties
        public virtual int ItemID
        {
            get { return _itemid; }
            set
            {
                // The compound OR keeps an earlier true; assigning the id it already holds leaves
                // the flag as it was.
                _bIsChanged |= _itemid != value;
                _itemid = value;
            }
        }
        public virtual int ConfigID
        {
            get { return _configid; }
            set
            {
                _bIsChanged |= _configid != value;
                _configid = value;
            }
        }
        public virtual int PaperTypeID
        {
            get { return _papertypeid; }
            set
            {
                _bIsChanged |= _papertypeid != value;
                _papertypeid = value;
            }
        }
        public virtual decimal GrayFee
        {
            get { return _grayfee; }
            set
            {
                // Decimal inequality compares numeric value, not scale, so replacing 2.5 with 2.50
                // does not mark the entity changed.
                _bIsChanged |= _grayfee != value;
                _grayfee = value;
            }
        }
        public virtual decimal ColorFee
        {
            get { return _colorfee; }
            set
            {
                _bIsChanged |= _colorfee != value;
                _colorfee = value;
            }
        }
        public virtual decimal PageFee
        {
            get { return _pagefee; }
            set
            {
                _bIsChanged |= _pagefee != value;
                _pagefee = value;
            }
        }
        public virtual decimal ScanFee
        {
            get { return _scanfee; }
            set
            {
                _bIsChanged |= _scanfee != value;
                _scanfee = value;
            }
        }
        public virtual decimal FaxrFee
        {
            get { return _faxrfee; }
            set
            {
                // Same pattern as the other fees: the comparison runs before the assignment, so
                // the flag reflects the old value against the new one.
                _bIsChanged |= _faxrfee != value;
                _faxrfee = value;
            }
        }
        public virtual decimal FaxsFee
        {
            get { return _faxsfee; }
            set
            {
                _bIsChanged |= _faxsfee != value;
                _faxsfee = value;
            }
        }
        public virtual decimal PrintGrayFee
        {
            get { return _printgrayfee; }
            set
            {
                _bIsChanged |= _printgrayfee != value;
                _printgrayfee = value;
            }
        }
        public virtual decimal PrintColorFee
        {
            get { return _printcolorfee; }
            set
            {
                _bIsChanged |= _printcolorfee != value;
                _printcolorfee = value;
            }
        }
        public virtual decimal CopyGrayFee
        {
            get { return _copygrayfee; }
            set
            {
                _bIsChanged |= _copygrayfee != value;
                _copygrayfee = value;
            }
        }
        public virtual decimal CopyColorFee
        {
            get { return _copycolorfee; }
            set
            {
                _bIsChanged |= _copycolorfee != value;
                _copycolorfee = value;
            }
        }

        public virtual decimal ScanGrayFee
        {
            get { return _scangrayfee; }
            set
            {
                _bIsChanged |= _scangrayfee != value;
                _scangrayfee = value;
            }
        }
        public virtual decimal ScanColorFee
        {
            get { return _scancolorfee; }
            set
            {
                // As with every fee here, a negative value is stored without complaint; only the
                // change flag reacts to it.
                _bIsChanged |= _scancolorfee != value;
                _scancolorfee = value;
            }
        }
        #endregion
    }
}
