/*
 * Reads printer supplies records, either the one for a printer IP or all of them. Each method
 * opens a session from the instance SessionFactory, runs one LINQ query, closes the session and
 * returns the loaded entities.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PrintControl.Entity;
using NHibernate;
using NHibernate.Linq;
using PrintControl.Common;
using PrintControl.Dal.Interface;

namespace PrintControl.Dal
{
    public class SuppliesInfoDal: ISuppliesInfoDal
    {
        private readonly SessionFactory sessionFactory  = new SessionFactory();
        private static readonly ICommonDal CommonDal = new CommonDal();

        /// <summary>
        /// 根据打印机IP获取耗材信息实体
        /// </summary>
        /// <param name="ip"></param>
        /// <returns></returns>
        public SuppliesInfoEntity GetSuppliesInfoByIP(string ip)
        {
            ISession session = this.sessionFactory.OpenSession();

            IQueryable<SuppliesInfoEntity> entities = session.Linq<SuppliesInfoEntity>();
            // Exact match on PrinterIP; if several rows share the IP only the first is returned,
            // and null if none match.
            entities = entities.Where(q => q.PrinterIP == ip);

            SuppliesInfoEntity model = entities.Count() > 0 ? entities.First() : null;

            this.sessionFactory.CloseSession(session);

            return model;
        }

        /// <summary>
        /// 查询列表
        /// </summary>
        /// <returns></returns>
        public List<SuppliesInfoEntity> GetSuppliesInfos()
        {
            ISession session = this.sessionFactory.OpenSession();

            var entities = session.Linq<SuppliesInfoEntity>();

            // ToList runs the query now, while the session is still open; an empty table gives an
            // empty list, not null.
            List<SuppliesInfoEntity> lstSuppliesInfoEntities = entities.ToList();

            this.sessionFactory.CloseSession(session);

            return lstSuppliesInfoEntities;
        }
    }
}
