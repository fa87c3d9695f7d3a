/*
 * Returns printer supplies records through one static ISuppliesInfoDal, either the record for a
 * single IP or the full list.
 */
using System.Collections.Generic;
using PrintControl.Dal;
using PrintControl.Entity;

namespace PrintControl.Business
{
    public class SuppliesInfoBLL : AbstractBLL
    {
        private static readonly ISuppliesInfoDal SuppliesInfoDal = new SuppliesInfoDal();

        /// <summary>
        /// Passes the DAL result straight back, including whatever it returns for an unknown IP.
        /// </summary>
        public static SuppliesInfoEntity GetSuppliesInfoByIP(string ip)
        {
            return SuppliesInfoDal.GetSuppliesInfoByIP(ip);
        }

        public static List<SuppliesInfoEntity> GetSuppliesInfos()
        {
            return SuppliesInfoDal.GetSuppliesInfos();
        }
    }
}
