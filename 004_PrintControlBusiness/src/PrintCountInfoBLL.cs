/*
 * Static business layer for print count records: each method forwards its arguments to one shared
 * data-access object and returns that result as is.
 */
using System;
using System.Collections.Generic;
using PrintControl.Dal;
using PrintControl.Entity;

namespace PrintControl.Business
{
    public class PrintCountInfoBLL : AbstractBLL
    {
        /// <summary>
        /// Created once for the type and shared by every static call.
        /// </summary>
        private static readonly IPrintCountInfoDal PrintCountInfoDal = new PrintCountInfoDal();
       
       public static PrintCountInfoEntity GetPrintCountInfoByIP(string ip){
            return PrintCountInfoDal.GetPrintCountInfoByIP(ip);
        }

        public static List<PrintCountInfoEntity> GetPrintCountInfos()
        {
            return PrintCountInfoDal.GetPrintCountInfos();
        }

        /// <summary>
        /// start and end are passed on unchecked, so a reversed range reaches the data layer as
        /// given.
        /// </summary>
        public static List<PrintCountInfoEntity> GetPrintCountInfosFromTimeToTime(DateTime start, DateTime end)
        {
            return PrintCountInfoDal.GetPrintCountInfosFromTimeToTime(start, end);
        }

        public static List<PrintCountInfoEntity> GetPrintCountFromTimeToTime(DateTime start, DateTime end)
        {
            return PrintCountInfoDal.GetPrintCountFromTimeToTime(start, end);
        }
    }
}
