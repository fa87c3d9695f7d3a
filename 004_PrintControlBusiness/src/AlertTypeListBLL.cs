/*
 * Static pass-through layer for alert types: each method forwards its arguments unchanged to one
 * shared data-access instance and returns its result, so listing, checking and saving an alert's
 * flag all use the same store.
 */
using System.Collections.Generic;
using PrintControl.Dal;
using PrintControl.Entity;

namespace PrintControl.Business
{
    public class AlertTypeListBLL : AbstractBLL
    {
        private static readonly IAlertTypeListDal AlertTypeListDal = new AlertTypeListDal();

        public static List<AlertTypeListEntity> GetAlertTypeList()
        {
            return (AlertTypeListDal.GetAlertTypeList());
        }

        public static bool GetAlerted(int alertCode)
        {
            return (AlertTypeListDal.GetAlerted(alertCode));
        }

        public static void SaveAlertTypeListEntity(int alertCode, string isAlerted)
        {
            AlertTypeListDal.SaveAlertTypeListEntity(alertCode, isAlerted);
        }
    }
}
