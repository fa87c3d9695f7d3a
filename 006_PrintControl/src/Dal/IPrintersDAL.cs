/*
 * Declares data access for printers and printer groups: lists, lookup by ID, printer lookup by IP,
 * group lookup by name, and insert, update and delete for each.
 */
namespace PrintControl.DAL
{
    using PrintControl.Entity;
    using System.Collections.Generic;

    public interface IPrintersDAL
    {
        List<PrintersEntity> GetPrinters();
        List<PrinterGroupsEntity> GetPrinterGroups();
        PrintersEntity GetPrinterByID(int id);
        PrintersEntity GetPrinterByPrinterIP(string printerIP);

        PrinterGroupsEntity GetPrinterGroupByID(int printergroupid);

        PrinterGroupsEntity GetPrinterGroupByPrinterGroupName(string printergroupname);
        /// <summary>
        /// Each insert returns nothing, so this contract hands back no new ID.
        /// </summary>
        void InsertPrinter(PrintersEntity printersEntity);
        void InsertPrinterGroup(PrinterGroupsEntity printerGroupsEntity);
        void UpdatePrinter(PrintersEntity printersEntity);
        void UpdatePrinterGroup(PrinterGroupsEntity printerGroupsEntity);
        void DeletePrinter(int printerID);
        void DeletePrinterGroup(int printerGroupID);
    }
}
