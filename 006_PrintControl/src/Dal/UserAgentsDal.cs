/*
 * Maintains the UserAgents table, whose rows pair a user (Userid) with an agent user
 * (AgentUserId), both matched against Users.UserID, and are told apart by AgentId. The insert and
 * update methods check for an existing pair and flush before the session is closed. Deletes go
 * either through a bulk HQL statement or through session.Delete, which loads and removes matching
 * entities. Reads return plain entities via LINQ, Users rows via native SQL subqueries, or
 * flattened UserAgentsData rows from a two-sided join of UserAgents and Users. Every method opens
 * its own session and closes it before returning.
 */
namespace PrintControl.Dal
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using NHibernate;
    using NHibernate.Linq;
    using PrintControl.Common.DataStructure;
    using PrintControl.Entity;
    using System.Data;

    public class UserAgentsDal : IUserAgentsDal
    {
        private readonly SessionFactory sessionFactory = new SessionFactory();

        private static readonly ICommonDal CommonDal = new CommonDal();

        public UserAgentsEntity GetUserAgentsByAgentId(int agentId)
        {
            var session = this.sessionFactory.OpenSession();
            var query = session.Linq<UserAgentsEntity>().Where(q => q.AgentId == agentId);
            // Any and First each hit the database, so a found row costs two queries. Null means no
            // row has this AgentId.
            UserAgentsEntity usersEntity = query.Any() ? query.First() : null;
            this.sessionFactory.CloseSession(session);

            return usersEntity;
        }

        public void UpdateUserAgents(UserAgentsEntity userAgentEntity)
        {
            var session = this.sessionFactory.OpenSession();
            // Looks for a row with the same Userid and AgentUserId pair; the two Where calls
            // combine as an AND.
            var query = session.Linq<UserAgentsEntity>().Where(q => q.Userid == userAgentEntity.Userid).Where(q => q.AgentUserId == userAgentEntity.AgentUserId);

            // An existing pair makes the call return without writing anything, so this method only
            // persists a pair that is not yet stored.
            if (query.Any())
            {
                // The session is closed on this path too, because the early return skips the close
                // at the end of the method.
                this.sessionFactory.CloseSession(session);
                return;
            }
            else
            {
                // SaveOrUpdate inserts when NHibernate treats the entity as transient and updates
                // when it carries an existing identifier.
                session.SaveOrUpdate(userAgentEntity);
            }

            // Flush sends the pending write to the database before the session is closed.
            session.Flush();
            this.sessionFactory.CloseSession(session);
        }

        public void InsertUserAgents(UserAgentsEntity userAgentEntity)
        {
            var session = this.sessionFactory.OpenSession();
            var query = session.Linq<UserAgentsEntity>().Where(q => q.Userid == userAgentEntity.Userid).Where(q => q.AgentUserId == userAgentEntity.AgentUserId);

            if (query.Any())
            {
                this.sessionFactory.CloseSession(session);
                return;
            }
            else
            {
                // Save always schedules an insert. The pair check before it means this method
                // never adds a second row for the same Userid and AgentUserId.
                session.Save(userAgentEntity);
            }

            session.Flush();
            this.sessionFactory.CloseSession(session);
        }

        public int DeleteAllUserAgents()
        {
            var session = this.sessionFactory.OpenSession();
            // The HQL names the mapped entity, not the table. The bulk delete runs directly in the
            // database without loading rows, so no Flush follows. ExecuteUpdate returns the number
            // of rows removed, which is 0 on an empty table.
            var hqlstr = "Delete from UserAgentsEntity";

            var rst = session.CreateQuery(hqlstr).ExecuteUpdate();
            this.sessionFactory.CloseSession(session);
            return rst;
        }
        
        public int DeleteUserAgentsByAgentId(int agentId)
        {
            var session = this.sessionFactory.OpenSession();
            // The ? placeholder is bound to agentId. session.Delete loads every matching entity,
            // marks each for deletion and returns how many it found; the Flush after it issues the
            // DELETE statements.
            var hqlstr = " from UserAgentsEntity p where p.AgentId= ?";
            var rst = session.Delete(hqlstr, agentId, NHibernate.NHibernateUtil.Int32);
            session.Flush();
            this.sessionFactory.CloseSession(session);
            return rst;
        }

        public int DeleteAllUserAgentsByAgentUserId(int agentUserId)
        {
            var session = this.sessionFactory.OpenSession();
            var hqlstr = " from UserAgentsEntity p where p.AgentUserId= ?";
            // Uses the same load-then-delete pattern, here removing every row where the given user
            // is the agent; returns 0 when none match.
            var rst = session.Delete(hqlstr, agentUserId, NHibernate.NHibernateUtil.Int32);
            session.Flush();
            this.sessionFactory.CloseSession(session);
            return rst;
        }

        public int DeleteAllUserAgentsByUserId(int userId)
        {
            var session = this.sessionFactory.OpenSession();
            var hqlstr = " from UserAgentsEntity p where p.Userid= ?";
            // Removes every row owned by the given user; returns 0 when none match.
            var rst = session.Delete(hqlstr, userId, NHibernate.NHibernateUtil.Int32);
            session.Flush();
            this.sessionFactory.CloseSession(session);
            return rst;
        }

        public List<UserAgentsEntity> GetUserAgentsByUserId(int userId)
        {
            var session = this.sessionFactory.OpenSession();
            // Returns an empty list, not null, when the user has no agent rows.
            var usersEntity = session.Linq<UserAgentsEntity>().Where(q => q.Userid == userId).ToList();

            this.sessionFactory.CloseSession(session);

            return usersEntity;
        }

        public List<UserAgentsEntity> GetUserAgentsByAgentUserId(int agentUserId)
        {
            var session = this.sessionFactory.OpenSession();
            // Returns the rows where the given user is the agent, or an empty list when there are
            // none.
            var usersEntity = session.Linq<UserAgentsEntity>().Where(q => q.AgentUserId == agentUserId).ToList();

            this.sessionFactory.CloseSession(session);

            return usersEntity;
        }

        public List<UsersEntity> GetUsersEntitiesWithAgentsByUserId(int userId)
        {
            var session = this.sessionFactory.OpenSession();
            // Returns the Users rows of userId's agents. The subquery collects the agentuserid
            // values paired with that user, and the outer query returns each matching Users row
            // once, even if the pair is stored twice.
            var sql = "Select * from Users where userid in (select agentuserid from UserAgents where userid= ?)";
            // AddEntity maps the SELECT * columns onto UsersEntity. The single ? is bound by
            // position 0 on the next line.
            var query = session.CreateSQLQuery(sql).AddEntity(typeof(UsersEntity));
            query.SetParameter(0, userId, NHibernate.NHibernateUtil.Int32);
            var rst = query.List<UsersEntity>().ToList();

            this.sessionFactory.CloseSession(session);

            return rst;
        }

        public List<UsersEntity> GetUsersEntitiesWithAgentsByAgentUserId(int agentUserId)
        {
            var session = this.sessionFactory.OpenSession();
            // Works in the reverse direction: returns the users for whom agentUserId is recorded
            // as agent.
            var sql = "Select * from Users where userid in (select userid from UserAgents where AgentUserId= ?)";
            var query = session.CreateSQLQuery(sql).AddEntity(typeof(UsersEntity));
            query.SetParameter(0, agentUserId, NHibernate.NHibernateUtil.Int32);
            var rst = query.List<UsersEntity>().ToList();

            this.sessionFactory.CloseSession(session);

            return rst;
        }

        public List<UserAgentsData> GetAllUserAgentsDatas()
        {
            var session = this.sessionFactory.OpenSession();
            // Subquery a takes each UserAgents row with the principal user's name, full name and
            // card ID. Its LEFT JOIN keeps the row even when Userid has no Users match, leaving
            // those columns null. Subquery b gives, per AgentId, the same three values for the
            // agent user, and its RIGHT JOIN keeps every UserAgents row. Joining a and b on
            // AgentId puts both sides of one pairing on a single row, sorted by the principal's
            // user name.
            var sql = @"SELECT  a.* ,
		b.AgentName ,
		b.AgentFullName,
		b.AgentCardId
FROM    ( SELECT    dbo.UserAgents.AgentId ,
					dbo.UserAgents.UserId ,
					dbo.UserAgents.AgentUserId ,
					Users.UserName AS UserName ,
					Users.UserFullName AS UserFullName,
					Users.CardID AS UserCardId
		  FROM      dbo.UserAgents
					LEFT JOIN Users ON Users.UserID = UserAgents.Userid
		) a
		LEFT
JOIN ( SELECT   UserAgents.AgentId ,
				Users.UserName AS AgentName ,
				Users.UserFullName AS AgentFullName,
				Users.CardID AS AgentCardId
	   FROM     Users
				RIGHT JOIN dbo.UserAgents ON Users.UserID = UserAgents.AgentUserId
	 ) b ON a.AgentId = b.AgentId
ORDER BY a.UserName;";


            var query = session.CreateSQLQuery(sql);
            
            // AddScalar fixes which columns come back and their types. Each row's object array
            // follows this declaration order, and the index-based mapping below depends on that
            // order.
            query.AddScalar("AgentId", NHibernate.NHibernateUtil.Int32);
            query.AddScalar("UserId", NHibernate.NHibernateUtil.Int32);
            query.AddScalar("AgentUserId", NHibernate.NHibernateUtil.Int32);
            query.AddScalar("UserName", NHibernate.NHibernateUtil.String);
            query.AddScalar("UserFullName", NHibernate.NHibernateUtil.String);
            query.AddScalar("UserCardId", NHibernate.NHibernateUtil.String);
            query.AddScalar("AgentName", NHibernate.NHibernateUtil.String);
            query.AddScalar("AgentFullName", NHibernate.NHibernateUtil.String);
            query.AddScalar("AgentCardId", NHibernate.NHibernateUtil.String);
            
            //轉換到view data
            IList<object[]> data = query.List<object[]>();
            var rst = new List<UserAgentsData>();

            foreach (var item in data)
            {
                // With nine scalars declared, each array has nine entries; a row of any other
                // length is skipped.
                if (item.Length == 9)
                {
                    // Null columns from the outer joins convert to 0 for the ID fields and to an
                    // empty string for the text fields. For example, a pairing whose agent has no
                    // Users row gets an AgentName of "".
                    rst.Add(
                        new UserAgentsData
                        {
                                       AgentId = Convert.ToInt32(item[0]),
                                       UserId = Convert.ToInt32(item[1]),
                                       AgentUserId = Convert.ToInt32(item[2]),
                                       UserName = Convert.ToString(item[3]),
                                       UserFullName = Convert.ToString(item[4]),
                                       UserCardId = Convert.ToString(item[5]),
                                       AgentName = Convert.ToString(item[6]),
                                       AgentFullName = Convert.ToString(item[7]),
                                       AgentCardId = Convert.ToString(item[8]),
                        });
                }
            }
            this.sessionFactory.CloseSession(session);
            return rst;
        }

        /// <summary>
        /// Uses the same join as GetAllUserAgentsDatas, limited to pairings owned by UserId and
        /// sorted by agent name instead of user name.
        /// </summary>
        public List<UserAgentsData> GetAllUserAgentsDatasByUserId(int UserId)
        {
            var session = this.sessionFactory.OpenSession();
            var sql = @"SELECT  a.* ,
		b.AgentName ,
		b.AgentFullName,
		b.AgentCardId
FROM    ( SELECT    dbo.UserAgents.AgentId ,
					dbo.UserAgents.UserId ,
					dbo.UserAgents.AgentUserId ,
					Users.UserName AS UserName ,
					Users.UserFullName AS UserFullName,
					Users.CardID AS UserCardId
		  FROM      dbo.UserAgents
					LEFT JOIN Users ON Users.UserID = UserAgents.Userid
		) a
		LEFT
JOIN ( SELECT   UserAgents.AgentId ,
				Users.UserName AS AgentName ,
				Users.UserFullName AS AgentFullName,
				Users.CardID AS AgentCardId
	   FROM     Users
				RIGHT JOIN dbo.UserAgents ON Users.UserID = UserAgents.AgentUserId
	 ) b ON a.AgentId = b.AgentId Where a.UserId=?
ORDER BY b.AgentName;";
            var query = session.CreateSQLQuery(sql);
            // Binds UserId to the only ? in the statement, which is the filter on a.UserId.
            query.SetParameter(0, UserId, NHibernate.NHibernateUtil.Int32);

            query.AddScalar("AgentId", NHibernate.NHibernateUtil.Int32);
            query.AddScalar("UserId", NHibernate.NHibernateUtil.Int32);
            query.AddScalar("AgentUserId", NHibernate.NHibernateUtil.Int32);
            query.AddScalar("UserName", NHibernate.NHibernateUtil.String);
            query.AddScalar("UserFullName", NHibernate.NHibernateUtil.String);
            query.AddScalar("UserCardId", NHibernate.NHibernateUtil.String);
            query.AddScalar("AgentName", NHibernate.NHibernateUtil.String);
            query.AddScalar("AgentFullName", NHibernate.NHibernateUtil.String);
            query.AddScalar("AgentCardId", NHibernate.NHibernateUtil.String);

            //轉換到view data
            IList<object[]> data = query.List<object[]>();
            // The rows are already in memory as arrays, so the session can be closed before they
            // are converted.
            this.sessionFactory.CloseSession(session);
            var rst = new List<UserAgentsData>();

            foreach (var item in data)
            {
                if (item.Length == 9)
                {
                    rst.Add(
                        new UserAgentsData
                        {
                            AgentId = Convert.ToInt32(item[0]),
                            UserId = Convert.ToInt32(item[1]),
                            AgentUserId = Convert.ToInt32(item[2]),
                            UserName = Convert.ToString(item[3]),
                            UserFullName = Convert.ToString(item[4]),
                            UserCardId = Convert.ToString(item[5]),
                            AgentName = Convert.ToString(item[6]),
                            AgentFullName = Convert.ToString(item[7]),
                            AgentCardId = Convert.ToString(item[8]),
                        });
                }
            }
            return rst;
        }

        /// <summary>
        /// Uses the same join, limited to pairings where AgentUserId is the agent and sorted by the
        /// principal's user name.
        /// </summary>
        public List<UserAgentsData> GetAllUserAgentsDatasByAgentUserId(int AgentUserId)
        {
            var session = this.sessionFactory.OpenSession();
            var sql = @"SELECT  a.* ,
		b.AgentName ,
		b.AgentFullName,
		b.AgentCardId
FROM    ( SELECT    dbo.UserAgents.AgentId ,
					dbo.UserAgents.UserId ,
					dbo.UserAgents.AgentUserId ,
					Users.UserName AS UserName ,
					Users.UserFullName AS UserFullName,
					Users.CardID AS UserCardId
		  FROM      dbo.UserAgents
					LEFT JOIN Users ON Users.UserID = UserAgents.Userid
		) a
		LEFT
JOIN ( SELECT   UserAgents.AgentId ,
				Users.UserName AS AgentName ,
				Users.UserFullName AS AgentFullName,
				Users.CardID AS AgentCardId
	   FROM     Users
				RIGHT JOIN dbo.UserAgents ON Users.UserID = UserAgents.AgentUserId
	 ) b ON a.AgentId = b.AgentId where a.AgentUserId=?
ORDER BY a.UserName;";

            var query = session.CreateSQLQuery(sql);
            // Binds AgentUserId to the only ? in the statement, which is the filter on
            // a.AgentUserId.
            query.SetParameter(0, AgentUserId, NHibernate.NHibernateUtil.Int32);

            query.AddScalar("AgentId", NHibernate.NHibernateUtil.Int32);
            query.AddScalar("UserId", NHibernate.NHibernateUtil.Int32);
            query.AddScalar("AgentUserId", NHibernate.NHibernateUtil.Int32);
            query.AddScalar("UserName", NHibernate.NHibernateUtil.String);
            query.AddScalar("UserFullName", NHibernate.NHibernateUtil.String);
            query.AddScalar("UserCardId", NHibernate.NHibernateUtil.String);
            query.AddScalar("AgentName", NHibernate.NHibernateUtil.String);
            query.AddScalar("AgentFullName", NHibernate.NHibernateUtil.String);
            query.AddScalar("AgentCardId", NHibernate.NHibernateUtil.String);

            //轉換到view data
            IList<object[]> data = query.List<object[]>();
            this.sessionFactory.CloseSession(session);
            var rst = new List<UserAgentsData>();

            foreach (var item in data)
            {
                // Rows are mapped by position exactly as in GetAllUserAgentsDatas, and nulls
                // convert the same way.
                if (item.Length == 9)
                {
                    rst.Add(
                        new UserAgentsData
                        {
                            AgentId = Convert.ToInt32(item[0]),
                            UserId = Convert.ToInt32(item[1]),
                            AgentUserId = Convert.ToInt32(item[2]),
                            UserName = Convert.ToString(item[3]),
                            UserFullName = Convert.ToString(item[4]),
                            UserCardId = Convert.ToString(item[5]),
                            AgentName = Convert.ToString(item[6]),
                            AgentFullName = Convert.ToString(item[7]),
                            AgentCardId = Convert.ToString(item[8]),
                        });
                }
            }
            return rst;
        }
    }
}
