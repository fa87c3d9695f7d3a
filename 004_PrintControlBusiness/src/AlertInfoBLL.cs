/*
 * Read-only access to stored alert records, passed straight through to one shared data-access
 * object. Callers can get records by IP, get all records or records between two times, get the
 * list of alerting IPs, and get per-IP counts and times for a time range. No method checks or
 * changes its arguments or results.
 */
using System;
using System.Collections.Generic;
using PrintControl.Entity;
using PrintControl.Dal;
using PrintControl.Common;
using PrintControl.ResStrings;


namespace PrintControl.Business
{
    public class AlertInfoBLL:AbstractBLL
    {
        /// <summary>
        /// Created once and shared by all methods of this class.
        /// </summary>
        private static readonly IAlertInfoDal AlertInfoDal = new AlertInfoDal();
        public static AlertInfoEntity GetAlertInfoByIP(string ip)
        {
            return AlertInfoDal.GetAlertInfoByIP(ip);
        }
        public static List<AlertInfoEntity> GetAlertInfos()
        {
            return AlertInfoDal.GetAlertInfos();
        }
        public static List<AlertInfoEntity> GetAlertInfosFromTimeToTime(DateTime start, DateTime end)
        {
            return AlertInfoDal.GetAlertInfosFromTimeToTime(start,end);
        }
        public static List<string> GetAlertInfosIPList() 
        {
            return AlertInfoDal.GetAlertInfosIPList();
        }
        /// <summary>
        /// Each of the range methods below passes the IP and the start and end times unchanged to
        /// the method of the same name in the data layer.
        /// </summary>
        public static int GetWariningCount(string ip,DateTime start,DateTime end)
        {
            return AlertInfoDal.GetWariningCount(ip, start, end);
        }
        public static int GetCritiacalCount(string ip, DateTime start, DateTime end)
        {
            return AlertInfoDal.GetCritiacalCount(ip, start, end);
        }
        public static int GetWariningTime(string ip, DateTime start, DateTime end) 
        {
            return AlertInfoDal.GetWariningTime(ip, start, end);
        }
        public static int GetAlertTime(string ip, DateTime start, DateTime end) 
        {
            return AlertInfoDal.GetAlertTime(ip, start, end);
        }
        public static int GetPrintCount(string ip, DateTime start, DateTime end) 
        {
            return AlertInfoDal.GetPrintCount(ip, start, end);
        }
    }
}
