using System.Collections.Generic;
using PrintControl.Entity;

namespace PrintControl.Dal
{
    /// <summary>
    /// Data access for document serial numbers; implemented by SerialNumberDAL.
    /// </summary>
    public interface ISerialNumberDAL
    {
        List<SerialNumberEntity> GetSerialNumberByGourpIDandYear(int groupID, string year, int isSecret);
    }
}
