/*
 * Reads server records in two ways: a raw-SQL count of rows whose IsDeleted flag is 'N', and LINQ
 * lookups by configuration ID or by server name. Each method opens its own session and closes it
 * before returning, so no session is kept between calls.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Text;

using PrintControl.Entity;
using PrintControl.Common;
using PrintControl.Common.Expansion;
using PrintControl.Common.DataStructure;

using NHibernate;
using NHibernate.Linq;

namespace PrintControl.Dal
{
    public class ServersDal : IServersDal
    {
        private readonly SessionFactory sessionFactory = new SessionFactory();
     
        /// <summary>
        /// 取得设备数量
        /// </summary>
        /// <returns>int</returns>
        public int GetServersCount()
        {
            var session = sessionFactory.OpenSession();
            var rst = new StringBuilder();

            rst.Append("select COUNT(ServerID) from Servers where IsDeleted = 'N' ");
            var sqlstr = rst.ToString();
            var querySQL = session.CreateSQLQuery(sqlstr);
            // COUNT yields exactly one row even on an empty table (value 0), so First always has a
            // value to read. Convert.ToInt32 turns that returned scalar object into an int.
            var data = Convert.ToInt32(querySQL.List<object>().First());

            sessionFactory.CloseSession(session);
            return data;
        }

        /// <summary>
        /// 根据ID取设备基本资讯
        /// </summary>
        /// <param name="configID"></param>
        /// <returns></returns>
        public List<ServersEntity> GetServersByConfigID(int configID)
        {
            var session = sessionFactory.OpenSession();            

            //Lambda
            var query = session.Linq<ServersEntity>().Where(q => q.ConfigID == configID);
            // The list is empty when no server has the given ConfigID.
            var configEntity = query.ToList();

            sessionFactory.CloseSession(session);

            return configEntity;
        }

        /// <summary>
        /// 根据ServerName取基本资讯
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public ServersEntity GetServerByServerName(string name)
        {
            var session = sessionFactory.OpenSession();

            //Lambda
            var serverEntity = session.Linq<ServersEntity>().Where(q => q.ServerName == name).FirstOrDefault();

            sessionFactory.CloseSession(session);

            return serverEntity;
        }
    }
}
