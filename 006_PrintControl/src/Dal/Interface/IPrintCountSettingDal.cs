using System;
using System.Collections.Generic;
using PrintControl.Entity;

namespace PrintControl.Dal
{
    /// <summary>
    /// Data access for the single print-counting settings record; implemented by PrintCountSettingDal.
    /// </summary>
    public interface IPrintCountSettingDal
    {
        PrintCountEntity GetPrintCountSettingEntity();
        void SavePrintCountSetting(int getDataDuration, int deliverReportDuration, int deliverReportType);
    }
}
