/*
 * Declares lookups over alert records: one record by IP, the whole list or those between two
 * DateTimes, and a list of IP strings. It also declares five integer results, each computed for
 * one IP between a start and an end DateTime.
 */
using System;
using System.Collections.Generic;
using PrintControl.Entity;

namespace PrintControl.Dal
{
    /// <summary>
    /// Data access for printer alerts reported by the status monitor; implemented by AlertInfoDal.
    /// </summary>
    public interface IAlertInfoDal
    {
        AlertInfoEntity GetAlertInfoByIP(string ip);
        List<AlertInfoEntity> GetAlertInfos();
        List<AlertInfoEntity> GetAlertInfosFromTimeToTime(DateTime start, DateTime end);
        List<string> GetAlertInfosIPList();
        int GetWariningCount(string ip, DateTime start, DateTime end);
        int GetCritiacalCount(string ip, DateTime start, DateTime end);
        int GetWariningTime(string ip, DateTime start, DateTime end);
        int GetAlertTime(string ip, DateTime start, DateTime end);
        int GetPrintCount(string ip, DateTime start, DateTime end);
    }
}
