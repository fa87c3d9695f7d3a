/*
 * Reads and updates the print count setting, stored as a single row: the first PrintCountEntity
 * found. Each method opens its own session from the instance SessionFactory, queries through it,
 * and closes it before returning. The update writes through the static CommonDal.
 */
using System;
using System.Linq;
using PrintControl.Entity;
using NHibernate;
using NHibernate.Linq;
using PrintControl.Common;
using PrintControl.Dal.Interface;

namespace PrintControl.Dal
{
    public class PrintCountSettingDal: IPrintCountSettingDal
    {
        private readonly SessionFactory sessionFactory  = new SessionFactory();
        private static readonly ICommonDal CommonDal = new CommonDal();

        /// <summary>
        /// 查询记录
        /// </summary>
        /// <returns></returns>
        public PrintCountEntity GetPrintCountSettingEntity()
        {
            ISession session = this.sessionFactory.OpenSession();

            var entities = session.Linq<PrintCountEntity>();

            // Count runs first so that an empty table yields null instead of First throwing; with
            // several rows only the first is used.
            PrintCountEntity model = entities.Count() > 0 ? entities.First() : null;

            this.sessionFactory.CloseSession(session);

            return model;
        }

        /// <summary>
        /// 修改记录
        /// </summary>
        /// <param name="getDataDuration"></param>
        /// <param name="deliverReportDuration"></param>
        /// <param name="deliverReportType"></param>
        public void SavePrintCountSetting(int getDataDuration, int deliverReportDuration, int deliverReportType)
        {
            ISession session = this.sessionFactory.OpenSession();

            var entities = session.Linq<PrintCountEntity>();

            PrintCountEntity model = entities.Count() > 0 ? entities.First() : null;

            // When no row exists, nothing is saved and no new row is created; the call only closes
            // the session.
            if (model != null)
            {
                model.GetDataDuration = getDataDuration;
                model.DeliverReportDuration = deliverReportDuration;
                model.DeliverReportType = deliverReportType;

                // The changed entity is saved through the shared static CommonDal before the
                // session is closed.
                CommonDal.SaveEntity(model);
            }

            this.sessionFactory.CloseSession(session);
        }
    }
}
