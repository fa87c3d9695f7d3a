/*
 * Static facade over print log content. ID lookups go to the print-log data object, and both write
 * methods make the same generic entity save call on the common data object.
 */
using System;
using System.Collections.Generic;
using PrintControl.Dal;
using PrintControl.Entity;
using log4net;
using PrintControl.Common;

namespace PrintControl.Business
{
    public class PrintLogsContentBLL : AbstractBLL
    {

        /// <summary>
        /// Each data object is created once, in the static initializer, and shared by every caller
        /// of these static methods.
        /// </summary>
        private static readonly IPrintLogsContentDal PrintLogsDal = new PrintLogsContentDal();
        private static readonly ICommonDal CommonDal = new CommonDal();

        /// <summary>
        /// 获取缓存中未处理的作业ID和内容ID
        /// </summary>
        public static List<int> GetContentIDAndPuJobID()
        {
            return PrintLogsDal.GetContentIDAndPuJobID();
        }
        public static void UpdatePrintLogsContent(PrintLogsContentEntity printLogsContentEntity)
        {
            CommonDal.SaveEntity<PrintLogsContentEntity>(printLogsContentEntity);
        }

        /// <summary>
        /// 插入完整的PrintLogs
        /// </summary>
        public static void InsertPrintLog(PrintLogsContentEntity printLogsContentEntity)
        {
            // This is the same call as UpdatePrintLogsContent, so nothing here distinguishes an
            // insert from an update.
            CommonDal.SaveEntity<PrintLogsContentEntity>(printLogsContentEntity);
        }

        public static List<int> GetJobIdByContent(String content)
        {
            return PrintLogsDal.GetJobIdByContent(content);
        }


    }
}
