/*
 * Reads AuditDetailEntity rows through NHibernate LINQ by composite key, by SN, or by the PU_JobID
 * part of the key. Each method opens its own session from the sessionFactory field, runs one
 * query, closes the session, and then returns results it materialized before the close.
 */
using System.Linq;
using PrintControl.Entity;
using NHibernate.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;

namespace PrintControl.Dal
{
    public class AuditDetailDAL : IAuditDetailDAL
    {
        private readonly SessionFactory sessionFactory = new SessionFactory();
        public AuditDetailEntity GetAuditDetail(AuditDetailPK auditdetailpk)
        {
            var session = sessionFactory.OpenSession();

            // FirstOrDefault runs the query while the session is still open and yields null when
            // no row has this key.
            var auditdetails = session.Linq<AuditDetailEntity>().Where(q => q.AuditdetailPK == auditdetailpk);
            var auditdetail = auditdetails.FirstOrDefault();

            sessionFactory.CloseSession(session);

            return auditdetail;
        }

        public List<AuditDetailEntity> GetAuditDetail(string sn)
        {
            var session = sessionFactory.OpenSession();

            var auditdetailslist = session.Linq<AuditDetailEntity>().Where(q => q.SN == sn).ToList();
            sessionFactory.CloseSession(session);

            return auditdetailslist;
        }

        public List<AuditDetailEntity> GetAuditDetailByJobID(string puJobID)
        {
            var session = sessionFactory.OpenSession();

            // Filters on one member of the composite key, so a single job ID can match several
            // rows.
            var auditdetailslist = session.Linq<AuditDetailEntity>().Where(q => q.AuditdetailPK.PU_JobID==puJobID).ToList();
            

            sessionFactory.CloseSession(session);

            return auditdetailslist;
        }

    }
}
