using System;
using System.Collections.Generic;
using PrintControl.Entity;

namespace PrintControl.Dal
{
    /// <summary>
    /// Data access for printer input-tray information; implemented by InputInfoDal.
    /// </summary>
    public interface IInputInfoDal
    {
        InputInfoEntity GetInputInfoByIP(string ip);
        List<InputInfoEntity> GetInputInfos();
    }
}
