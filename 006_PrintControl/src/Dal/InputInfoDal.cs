/*
 * Reads InputInfoEntity records through NHibernate LINQ, taking a fresh session for each call and
 * handing it back to CloseSession before returning.
 */
namespace PrintControl.Dal
{
    using System.Collections.Generic;
    using NHibernate.Linq;
    using PrintControl.Entity;
    using System.Linq;

    public class InputInfoDal : IInputInfoDal
    {
        private readonly SessionFactory sessionFactory = new SessionFactory();

        private static readonly ICommonDal CommonDal = new CommonDal();

        public InputInfoEntity GetInputInfoByIP(string ip)
        {
            var session = this.sessionFactory.OpenSession();
            var query = session.Linq<InputInfoEntity>().Where(q => q.PrinterIP == ip);
            // Count and First each run the query, so a match costs two database round trips. With
            // no row for the IP the result is null, and with several rows the first one returned
            // is used.
            var inputInfoEntity = query.Count() > 0 ? query.First() : null;
            this.sessionFactory.CloseSession(session);
            return inputInfoEntity;
        }

        public List<InputInfoEntity> GetInputInfos()
        {
            var session = this.sessionFactory.OpenSession();
            var rst = session.Linq<InputInfoEntity>().ToList();
            this.sessionFactory.CloseSession(session);
            return rst;
        }
    }
}
