using System.Collections.Generic;
using PrintControl.Entity;

namespace PrintControl.Dal
{
    /// <summary>
    /// Data access for the alert codes and whether each is reported; implemented by
    /// AlertTypeListDal.
    /// </summary>
    public interface IAlertTypeListDal
    {
        List<AlertTypeListEntity> GetAlertTypeList();
        bool GetAlerted(int alertCode);
        void SaveAlertTypeListEntity(int alertCode, string isAlerted);
    }
}
