using System;
using System.Collections.Generic;
using PrintControl.Entity;

namespace PrintControl.Dal
{
    /// <summary>
    /// Data access for the single supplies settings record; implemented by SuppliesSettingDal.
    /// </summary>
    public interface ISuppliesSettingDal
    {
        SuppliesSettingEntity GetSuppliesSettingEntity();
        void SaveSuppliesSetting(int getDataDuration, int threshold, int deliverReportType);
    }
}
