/*
 * Reads and updates the single supplies-settings record, treating the first SuppliesSettingEntity
 * row as the settings and opening a session for each call.
 */
using System;
using System.Linq;
using NHibernate;
using NHibernate.Cfg;
using PrintControl.Entity;
using NHibernate.Linq;

namespace PrintControl.Dal
{
    public class SuppliesSettingDal : ISuppliesSettingDal
    {
        private readonly SessionFactory sessionFactory = new SessionFactory();

        private static readonly ICommonDal CommonDal = new CommonDal();

        public SuppliesSettingEntity GetSuppliesSettingEntity()
        {
            ISession session = sessionFactory.OpenSession();

            var q = session.Linq<SuppliesSettingEntity>();

            // An empty table gives null, so callers must handle a missing settings record.
            var result = q.Count() > 0 ? q.First() : null;

            sessionFactory.CloseSession(session);

            return result;
        }

        public void SaveSuppliesSetting(int getDataDuration, int threshold, int deliverReportType)
        {
            ISession session = sessionFactory.OpenSession();

            var q = session.Linq<SuppliesSettingEntity>();

            // When no row exists nothing is saved, so this method never creates the settings
            // record.
            var resultMain = q.Count() > 0 ? q.First() : null;

            if (resultMain!=null)
            {
                resultMain.GetDataDuration = getDataDuration;
                resultMain.Threshold = threshold;
                resultMain.DeliverReportType = deliverReportType;

                // The entity comes from this method's session, which stays open until
                // CommonDal.SaveEntity returns.
                CommonDal.SaveEntity(resultMain);
            }
            sessionFactory.CloseSession(session);
        }
    }
}
