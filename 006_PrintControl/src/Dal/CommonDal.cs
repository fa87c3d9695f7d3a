using System.Collections.Generic;
using System.Linq;

namespace PrintControl.Dal
{
    /// <summary>
    /// Generic data access for any mapped entity. Each call opens its own session, so the
    /// entities it takes and returns are detached; writes are flushed before the session closes.
    /// </summary>
    public class CommonDal : ICommonDal
    {
        private readonly SessionFactory sessionFactory = new SessionFactory();

        /// <summary>
        /// Every row of the entity's table, unfiltered.
        /// </summary>
        public List<T> GetEntityList<T>() where T : class
        {
            var session = sessionFactory.OpenSession();
            var list = session.Query<T>().ToList();
            sessionFactory.CloseSession(session);
            return list;
        }

        /// <summary>
        /// The row with this identifier, or null. The id must have the mapped key's type (int or
        /// string).
        /// </summary>
        public T GetEntityByKey<T>(object id) where T : class
        {
            var session = sessionFactory.OpenSession();
            var entity = session.Get<T>(id);
            sessionFactory.CloseSession(session);
            return entity;
        }

        /// <summary>
        /// Inserts a new entity or updates a detached one (SaveOrUpdate). Generated keys count as
        /// new while 0; assigned keys are looked up in the database.
        /// </summary>
        public void SaveEntity<T>(T entity) where T : class
        {
            var session = sessionFactory.OpenSession();
            session.SaveOrUpdate(entity);
            session.Flush();
            sessionFactory.CloseSession(session);
        }

        /// <summary>
        /// Always inserts (Save).
        /// </summary>
        public void InsertEntity<T>(T entity) where T : class
        {
            var session = sessionFactory.OpenSession();
            session.Save(entity);
            session.Flush();
            sessionFactory.CloseSession(session);
        }

        /// <summary>
        /// Deletes the entity; a null entity (a row the caller looked up and did not find) is
        /// nothing to delete.
        /// </summary>
        public void DeleteEntity<T>(T entity) where T : class
        {
            if (entity == null)
            {
                return;
            }
            var session = sessionFactory.OpenSession();
            session.Delete(entity);
            session.Flush();
            sessionFactory.CloseSession(session);
        }
    }
}
