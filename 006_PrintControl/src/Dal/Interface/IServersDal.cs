using System;
using System.Collections.Generic;
using PrintControl.Entity;

namespace PrintControl.Dal
{
    /// <summary>
    /// Data access for print servers; implemented by ServersDal.
    /// </summary>
    public interface IServersDal
    {
        int GetServersCount();
        List<ServersEntity> GetServersByConfigID(int configID);
        ServersEntity GetServerByServerName(string name);
    }
}
