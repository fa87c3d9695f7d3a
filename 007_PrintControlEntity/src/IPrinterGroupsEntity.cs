/*
 * Describes a printer group by int id, name and server name, with a string IsDeleted flag.
 */
namespace PrintControl.Entity
{
    public interface IPrinterGroupsEntity
    {
        int PrinterGroupID
        {
            get;
            set;
        }
        string PrinterGroupName
        {
            get;
            set;
        }
        /// <summary>
        /// The server is linked by name here, not by an int ServerID.
        /// </summary>
        string ServerName
        {
            get;
            set;
        }
        string IsDeleted
        {
            get;
            set;
        }
    }
}
