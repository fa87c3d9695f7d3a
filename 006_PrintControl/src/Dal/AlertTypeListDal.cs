using System.Collections.Generic;
using System.Linq;
using NHibernate;
using PrintControl.Entity;

namespace PrintControl.Dal
{
    /// <summary>
    /// One row per printer alert code, with IsAlerted "Y" when that alert is reported.
    /// </summary>
    public class AlertTypeListDal : IAlertTypeListDal
    {
        private readonly SessionFactory sessionFactory = new SessionFactory();

        private static readonly ICommonDal CommonDal = new CommonDal();

        public List<AlertTypeListEntity> GetAlertTypeList()
        {
            ISession session = sessionFactory.OpenSession();

            var list = session.Linq<AlertTypeListEntity>().OrderBy(q => q.AlertCode).ToList();

            sessionFactory.CloseSession(session);

            return list;
        }

        /// <summary>
        /// False for an unknown alert code.
        /// </summary>
        public bool GetAlerted(int alertCode)
        {
            var alertType = GetAlertType(alertCode);

            return alertType != null && alertType.IsAlerted == "Y";
        }

        /// <summary>
        /// Only an existing alert code is updated; no row is created.
        /// </summary>
        public void SaveAlertTypeListEntity(int alertCode, string isAlerted)
        {
            var alertType = GetAlertType(alertCode);

            if (alertType != null)
            {
                alertType.IsAlerted = isAlerted;

                CommonDal.SaveEntity(alertType);
            }
        }

        private AlertTypeListEntity GetAlertType(int alertCode)
        {
            ISession session = sessionFactory.OpenSession();

            var alertType = session.Linq<AlertTypeListEntity>().FirstOrDefault(q => q.AlertCode == alertCode);

            sessionFactory.CloseSession(session);

            return alertType;
        }
    }
}
