/*
 * Reads and updates the input settings row the same way. GetInputSettingEntity returns the first
 * row or null from a short-lived session. SaveInputSetting sets GetDataDuration, Threshold and
 * DeliverReportType on that detached entity, and CommonDal then writes it in a new session.
 */
using System.Linq;
using NHibernate;
using PrintControl.Entity;

namespace PrintControl.Dal
{
    public class InputSettingDal : IInputSettingDal
    {
        private readonly SessionFactory sessionFactory = new SessionFactory();

        private static readonly ICommonDal CommonDal = new CommonDal();

        public InputSettingEntity GetInputSettingEntity()
        {
            ISession session = sessionFactory.OpenSession();

            var q = session.Linq<InputSettingEntity>();

            // With no rows Count is 0, so null comes back and First, which would throw, is never
            // run.
            var result = q.Count() > 0 ? q.First() : null;

            sessionFactory.CloseSession(session);

            return result;
        }

        /// <summary>
        /// Only an existing settings row is updated; an empty table stays empty.
        /// </summary>
        public void SaveInputSetting(int getDataDuration, int threshold, int deliverReportType)
        {
            var resultMain = GetInputSettingEntity();

            if (resultMain != null)
            {
                resultMain.GetDataDuration = getDataDuration;
                resultMain.Threshold = threshold;
                resultMain.DeliverReportType = deliverReportType;

                CommonDal.SaveEntity(resultMain);
            }
        }
    }
}
