/*
 * Declares data access for cost-center assignments per user and per printer. Each has a list read,
 * a lookup by name, insert, update and a call that creates its table.
 */
namespace PrintControl.DAL
{
    using PrintControl.Entity;
    using System.Collections.Generic;
    using System.Data.Common;

    public interface IAgentDAL
    {
        List<UserCostCenterEntity> GetUserCostCenter();
        /// <summary>
        /// Overload of the list read that returns one entry for the given user name.
        /// </summary>
        UserCostCenterEntity GetUserCostCenter(string userName);
        void InsertUserCostCenter(UserCostCenterEntity userCostCenterEntity);
        void UpdateUserCostCenter(UserCostCenterEntity userCostCenterEntity);
        void CreateUserCostCenterTable();
        
        void CreatePrinterCostCenterTable();
        List<PrinterCostCenterEntity> GetPrinterCostCenter();
        PrinterCostCenterEntity GetPrinterCostCenter(string printerName);
        void InsertPrinterCostCenter(PrinterCostCenterEntity printerCostCenterEntity);
        void UpdatePrinterCostCenter(PrinterCostCenterEntity printerCostCenterEntity);
    }
}
