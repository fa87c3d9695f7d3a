using System;
using System.Collections.Generic;
using PrintControl.Entity;

namespace PrintControl.Dal
{
    /// <summary>
    /// Data access for printer supplies information; implemented by SuppliesInfoDal.
    /// </summary>
    public interface ISuppliesInfoDal
    {
        SuppliesInfoEntity GetSuppliesInfoByIP(string ip);
        List<SuppliesInfoEntity> GetSuppliesInfos();
    }
}
