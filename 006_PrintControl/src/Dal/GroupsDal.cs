/*
 * Reads group records through NHibernate sessions from a per-instance SessionFactory, and most
 * queries keep only rows whose IsDeleted flag is "N". Each method opens its own session and runs
 * either a LINQ query or a raw SQL string mapped onto GroupsEntity. It then materializes the
 * results and closes the session through the factory before returning. GetGroupsByFilter builds
 * its SQL from Param name/value/type entries and changes literal and row-limit syntax according to
 * the factory's DbType string, while EscapeSqlValue doubles single quotes in string values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Globalization;
using NHibernate.Linq;
using PrintControl.Common.DataStructure;


namespace PrintControl.Dal
{
    public class GroupsDal : IGroupsDal
    {
        /// <summary>
        /// Each GroupsDal owns its own factory, and its DbType string decides the SQL syntax used
        /// in GetGroupsByFilter.
        /// </summary>
        private readonly SessionFactory sessionFactory = new SessionFactory();

        public List<Entity.GroupsEntity> GetGroups()
        {
            using (var session = sessionFactory.OpenSession())
            {
                // ToList runs the query while the session is still open, so the returned list is
                // already filled when CloseSession runs.
                List<Entity.GroupsEntity> results = session.Linq<Entity.GroupsEntity>()
                    .Where(q => q.IsDeleted == "N").ToList();

                sessionFactory.CloseSession(session);

                return results;
            }
        }

        public List<Entity.GroupsEntity> GetGroupsOrderByGroupName()
        {
            using (var session = sessionFactory.OpenSession())
            {
                List<Entity.GroupsEntity> results = session.Linq<Entity.GroupsEntity>()
                    .Where(q => q.IsDeleted == "N").OrderBy(q => q.GroupName).ToList(); ;

                sessionFactory.CloseSession(session);

                return results;
            }
        }

        /// <summary>
        /// The count is taken in memory by loading every non-deleted group, not by a COUNT query.
        /// </summary>
        public int GetGroupsCount()
        {
            List<Entity.GroupsEntity> list = GetGroups();
            return list.Count;
        }

        public Entity.GroupsEntity GetGroupsByGroupId(int groupid)
        {
            var session = sessionFactory.OpenSession();
            StringBuilder sb = new StringBuilder();
            sb.Append("select * from Groups where IsDeleted = 'N' ");
            // The int id is written as a quoted literal, so 42 gives "AND GroupID = '42' ".
            sb.Append(string.Format("AND GroupID = '{0}' ", groupid));

            var sqlQuery = session.CreateSQLQuery(sb.ToString()).AddEntity(typeof(Entity.GroupsEntity));

            var list = sqlQuery.List<Entity.GroupsEntity>().ToList();

            sessionFactory.CloseSession(session);

            // Returns the first matching row, or null when no non-deleted group has that id.
            if (list != null && list.Count > 0)
            {
                return list.FirstOrDefault();
            }

            return null;
        }

        public List<Entity.GroupsEntity> GetGroupsByConfigId(int configId)
        {
            using (var session = sessionFactory.OpenSession())
            {
                var list = session.Linq<Entity.GroupsEntity>()
                    .Where(q => q.IsDeleted == "N" && q.ConfigID == configId).ToList();


                sessionFactory.CloseSession(session);

                return list;
            }
        }

        /// <summary>
        /// 根据父账号ID查询所有子账号
        /// </summary>
        /// <param name="parentGroupId"></param>
        /// <returns></returns>
        public List<Entity.GroupsEntity> GetGroupsByParentGroupId(string parentGroupId)
        {
            using (var session = sessionFactory.OpenSession())
            {
                var list = session.Linq<Entity.GroupsEntity>()
                    .Where(q => q.IsDeleted == "N" && q.Uda01 == parentGroupId).ToList();


                sessionFactory.CloseSession(session);

                return list;
            }
        }

        public Entity.GroupsEntity GetGroupByName(string name)
        {
            using (var session = sessionFactory.OpenSession())
            {
                // Unlike the other lookups, this query has no IsDeleted condition, so a deleted
                // group with the name can be returned.
                var list = session.Linq<Entity.GroupsEntity>().Where(q => q.GroupName == name);


                // Count() and First() each run the query against the open session; with no match
                // the result is null.
                var result = list.Count() > 0 ? list.First() : null;

                sessionFactory.CloseSession(session);

                return result;
            }
        }

        public List<Entity.GroupsEntity> GetGroupsByFilter(List<Param> filters, int topNum)
        {
            var session = sessionFactory.OpenSession();
            StringBuilder sb = new StringBuilder();

            // A topNum of 0 means no row limit, and a positive value limits rows through TOP or
            // LIMIT.
            if (topNum == 0)
            {
                sb.Append("select * from Groups p where p.IsDeleted = 'N' ");
            }
            else if (topNum > 0)
            {
                // For DbType "4000" the select has no TOP, and the limit is added as a trailing
                // LIMIT after the filters.
                if (sessionFactory.DbType == "4000")
                {
                    sb.Append(string.Format("select * from Groups p where p.IsDeleted = 'N' ", topNum));
                }
                else
                {
                    sb.Append(string.Format("select top {0} * from Groups p where p.IsDeleted = 'N' ", topNum));
                }
            }


            StringBuilder sbWhere = new StringBuilder();

            // Each filter adds "AND p.<Name>..." after the base IsDeleted condition, and the Name
            // is written into the SQL exactly as given.
            foreach (var param in filters)
            {
                if (sessionFactory.DbType == "1000" && param.Name.StartsWith("Pu_SubmitTime"))
                {
                    // Submit-time filters are rewritten as an invariant "yyyy-MM-dd HH:mm:ss"
                    // literal between # signs, e.g. "AND p.Pu_SubmitTimeS=#<value>#", which is
                    // later turned into a range test.
                    sbWhere.Append("AND p.").Append(param.Name).Append("=#").Append(Convert.ToDateTime(param.Value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)).Append("# ");

                }
                else if (sessionFactory.DbType == "1000" && param.Name.StartsWith("GroupID") && string.IsNullOrEmpty(param.Type))
                {
                    if (string.IsNullOrEmpty(param.Type))
                    {
                        // A GroupID filter with no Type is written unquoted after Convert.ToInt64,
                        // so "5" gives "AND p.GroupID=5 ".
                        sbWhere.Append("AND p.").Append(param.Name).Append("=").Append(Convert.ToInt64(param.Value)).Append(" ");
                    }
                    else if (param.Type == "IN")
                    {
                        sbWhere.Append("AND p.").Append(param.Name).Append(" IN ").Append(param.Value).Append(" ");
                    }
                    else if (param.Type == "Like")
                    {
                        sbWhere.Append("AND p.").Append(param.Name).Append(" LIKE '%").Append(EscapeSqlValue(param.Value)).Append("%' ");
                    }
                }
                else
                {
                    // An empty Type gives a quoted equality, "IN" and "Like" use their own forms,
                    // and any other Type value adds no condition.
                    if (string.IsNullOrEmpty(param.Type))
                    {
                        sbWhere.Append("AND p.").Append(param.Name).Append("='").Append(EscapeSqlValue(param.Value)).Append("' ");
                    }
                    else if (param.Type == "IN")
                    {
                        // Value is inserted without change, so the caller must pass the whole list
                        // with its brackets, e.g. "(1,2,3)".
                        sbWhere.Append("AND p.").Append(param.Name).Append(" IN ").Append(param.Value).Append(" ");
                    }
                    else if (param.Type == "Like")
                    {
                        sbWhere.Append("AND p.").Append(param.Name).Append(" LIKE '%").Append(EscapeSqlValue(param.Value)).Append("%' ");
                    }
                }
            }


            if (sessionFactory.DbType == "4000" && topNum > 0)
            {
                sbWhere.Append(string.Format(" LIMIT {0}", topNum));
            }

            // The S/E suffixes mark range bounds: "p.Pu_SubmitTimeS='x'" becomes
            // "p.Pu_SubmitTime>='x'" and the E form becomes "<=".
            var sbWhereString = sbWhere.ToString().Replace("Pu_SubmitTimeS=", "Pu_SubmitTime>=").Replace("Pu_SubmitTimeE=", "Pu_SubmitTime<=");

            sb.Append(sbWhereString);



            var sqlQuery = session.CreateSQLQuery(sb.ToString()).AddEntity(typeof(Entity.GroupsEntity));

            var list = sqlQuery.List<Entity.GroupsEntity>().ToList();
            sessionFactory.CloseSession(session);
            return list;

        }

        /// <summary>
        /// Doubles single quotes so the value stays inside its quoted literal, e.g. it's becomes
        /// it''s; a null value gives null, which Append adds as nothing.
        /// </summary>
        private static string EscapeSqlValue(object value)
        {
            if (value == null)
            {
                return null;
            }

            return value.ToString().Replace("'", "''");
        }


    }
}
