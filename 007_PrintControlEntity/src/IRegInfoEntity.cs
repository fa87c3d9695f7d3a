/*
 * Holds a company name and a registration code together with ten more string values, F0 through
 * F9, all as read-write properties.
 */
namespace PrintControl.Entity
{
    public interface IRegInfoEntity
    {
        string CompanyName
        {
            get;
            set;
        }
        /// <summary>
        /// RegCode is a plain string, and this interface does no checking of its form or of how it
        /// relates to CompanyName.
        /// </summary>
        string RegCode
        {
            get;
            set;
        }
        string F0
        {
            get;
            set;
        }
        string F1
        {
            get;
            set;
        }
        string F2
        {
            get;
            set;
        }
        string F3
        {
            get;
            set;
        }
        string F4
        {
            get;
            set;
        }
        string F5
        {
            get;
            set;
        }
        string F6
        {
            get;
            set;
        }
        string F7
        {
            get;
            set;
        }
        string F8
        {
            get;
            set;
        }
        string F9
        {
            get;
            set;
        }
    }
}
