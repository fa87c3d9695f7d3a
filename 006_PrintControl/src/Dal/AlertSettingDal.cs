/*
 * Reads and updates the alert settings row. GetAlertSettingEntity opens a session, takes the first
 * row or null and closes the session. SaveAlertSetting reuses that read and sets four fields on
 * the detached entity it returns. It then hands the entity to the static CommonDal, which writes
 * it with SaveOrUpdate in a session of its own.
 */
using System.Linq;
using NHibernate;
using PrintControl.Entity;

namespace PrintControl.Dal
{
    public class AlertSettingDal : IAlertSettingDal
    {
        private readonly SessionFactory sessionFactory = new SessionFactory();

        private static readonly ICommonDal CommonDal = new CommonDal();

        public AlertSettingEntity GetAlertSettingEntity()
        {
            ISession session = sessionFactory.OpenSession();

            var q = session.Linq<AlertSettingEntity>();

            // Count guards First, which would throw on an empty table, so an empty table gives
            // null instead.
            var result = q.Count() > 0 ? q.First() : null;

            sessionFactory.CloseSession(session);

            return result;
        }

        /// <summary>
        /// Only an existing settings row is updated; an empty table stays empty.
        /// </summary>
        public void SaveAlertSetting(int getDataDuration, int deliverAlertType, int deliverReportDuration, int deliverReportType)
        {
            var resultMain = GetAlertSettingEntity();

            if (resultMain != null)
            {
                resultMain.GetDataDuration = getDataDuration;
                resultMain.DeliverAlertType = deliverAlertType;
                resultMain.DeliverReportDuration = deliverReportDuration;
                resultMain.DeliverReportType = deliverReportType;

                CommonDal.SaveEntity(resultMain);
            }
        }
    }
}
