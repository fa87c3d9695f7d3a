/*
 * Holds one quota setting tied to a configuration by ConfigID. It carries a decimal quota amount,
 * string settings for overrun, a MaxOver limit and four decimal values split into colour and mono,
 * print and copy.
 */
namespace PrintControl.Entity
{
    public interface IConfigQuotaEntity
    {
        int ConfigID
        {
            get;
            set;
        }
        decimal QuotaValue
        {
            get;
            set;
        }
        string QuotaType
        {
            get;
            set;
        }
        /// <summary>
        /// AllowOver, QuotaType and OverType are plain strings, so only the code that reads them
        /// decides which values they accept.
        /// </summary>
        string AllowOver
        {
            get;
            set;
        }
        string OverType
        {
            get;
            set;
        }
        decimal MaxOver
        {
            get;
            set;
        }
        decimal ColorPrintValue
        {
            get;
            set;
        }
        decimal MonoPrintValue
        {
            get;
            set;
        }
        decimal ColorCopyValue
        {
            get;
            set;
        }
        decimal MonoCopyValue
        {
            get;
            set;
        }
    }
}
