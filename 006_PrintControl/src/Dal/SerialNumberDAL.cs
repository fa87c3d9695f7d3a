using System.Collections.Generic;
using System.Linq;
using NHibernate;
using PrintControl.Entity;

namespace PrintControl.Dal
{
    /// <summary>
    /// Document serial numbers per group, year and secrecy.
    /// </summary>
    public class SerialNumberDAL : ISerialNumberDAL
    {
        private readonly SessionFactory sessionFactory = new SessionFactory();

        /// <summary>
        /// The numbers of one group, year and secrecy, highest Num first (Num is zero-padded
        /// text).
        /// </summary>
        public List<SerialNumberEntity> GetSerialNumberByGourpIDandYear(int groupID, string year, int isSecret)
        {
            ISession session = sessionFactory.OpenSession();

            var list = session.Linq<SerialNumberEntity>()
                .Where(q => q.GroupID == groupID && q.Years == year && q.IsSecret == isSecret)
                .OrderByDescending(q => q.Num).ToList();

            sessionFactory.CloseSession(session);

            return list;
        }
    }
}
