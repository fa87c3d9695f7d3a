/*
 * Looks up and stores the cost center assigned to a printer name or a user name, using one shared
 * CommonDal for all reads and writes. A lookup fetches the entity whose key is the given name and
 * returns its CostCenter. If no entity is found, it returns an empty string instead of null.
 */
using System.Collections.Generic;
using System.Linq;
using PrintControl.Dal;
using PrintControl.Entity;

namespace PrintControl.Business
{
    public class CostCenterBLL
    {
        /// <summary>
        /// Static, so every call of this class goes through this single DAL instance.
        /// </summary>
        private static readonly ICommonDal CommonDal = new CommonDal();

        /// <summary>
        /// 根据打印机名称返回所属成本中心
        /// </summary>
        public static string GetCostCenterByPrinterName(string printerName)
        {
            PrinterCostCenterEntity obj = CommonDal.GetEntityByKey<PrinterCostCenterEntity>(printerName);
            if(obj != null)
            {
                return obj.CostCenter;
            }
            return string.Empty;
        }

        public static string GetCostCenterByUserName(string userName)
        {
            UserCostCenterEntity obj = CommonDal.GetEntityByKey<UserCostCenterEntity>(userName);
            if (obj != null)
            {
                return obj.CostCenter;
            }
            return string.Empty;
        }


        public static List<string> GetCostCenter()
        {
            // Only user mappings feed this list, so a cost center set only on printers is left
            // out; users A→"X", B→"X", C→"Y" give ["X","Y"].
            return CommonDal.GetEntityList<UserCostCenterEntity>().Select(q => q.CostCenter).Distinct().ToList();
        }

        public static void SavePrinterCostCenter(string printerName, string costCenter)
        {
            // A fresh entity is built from the two arguments on each call; whether an existing row
            // is replaced is up to SaveEntity.
            CommonDal.SaveEntity(new PrinterCostCenterEntity()
            { 
            PrinterName=printerName,
            CostCenter=costCenter
            });
        }

        public static void SaveUserCostCenter(string userName, string costCenter)
        {
            CommonDal.SaveEntity(new UserCostCenterEntity()
            {
                UserName=userName,
                CostCenter=costCenter
            });
        }
    }
}
