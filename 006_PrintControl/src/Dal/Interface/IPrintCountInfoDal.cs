using System;
using System.Collections.Generic;
using PrintControl.Entity;

namespace PrintControl.Dal
{
    /// <summary>
    /// Data access for printer page-counter readings; implemented by PrintCountInfoDal.
    /// </summary>
    public interface IPrintCountInfoDal
    {
        PrintCountInfoEntity GetPrintCountInfoByIP(string ip);
        List<PrintCountInfoEntity> GetPrintCountInfos();
        List<PrintCountInfoEntity> GetPrintCountInfosFromTimeToTime(DateTime start, DateTime end);
        List<PrintCountInfoEntity> GetPrintCountFromTimeToTime(DateTime start, DateTime end);
    }
}
