/*
 * Reads and writes admin accounts and their admin-to-role links through NHibernate. Each call
 * opens its own session from sessionFactory and closes it before returning, so the entities it
 * returns are no longer tied to a session.
 */
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using PrintControl.Entity;
using NHibernate.Linq;

namespace PrintControl.Dal
{
    public class AdminsDal : IAdminsDal
    {
        private readonly SessionFactory sessionFactory = new SessionFactory();

        public AdminsEntity GetAdminsByName(string name)
        {
            ISession session = sessionFactory.OpenSession();

            var q = session.Linq<AdminsEntity>().Where(p => p.AdminName == name);

            // Count() and First() each run a query, and a name with no match gives null rather
            // than an exception.
            AdminsEntity e = q.Count() > 0 ? q.First() : null;

            sessionFactory.CloseSession(session);

            return e;
        }

        public void UpdateAdmin(AdminsEntity adminsEntity)
        {
            ISession session = sessionFactory.OpenSession();

            session.SaveOrUpdate(adminsEntity);
            // Flush sends the pending insert or update to the database before the session is
            // closed.
            session.Flush();
            sessionFactory.CloseSession(session);
        }

        public List<AdminsRoleEntity> GetAdminsRoleByAdminName(string adminName)
        {
            ISession session = sessionFactory.OpenSession();

            var list = session.Linq<AdminsRoleEntity>().Where(q => q.AdminName == adminName).ToList();

            sessionFactory.CloseSession(session);

            return list;
        }

        public List<AdminsRoleEntity> GetAdminsRoleByRoleId(int roleId)
        {
            ISession session = sessionFactory.OpenSession();

            var list = session.Linq<AdminsRoleEntity>().Where(q => q.RoleID == roleId).ToList();

            sessionFactory.CloseSession(session);

            return list;
        }

        public void InsertAdminsRole(AdminsRoleEntity adminsRoleEntity)
        {
            ISession session = sessionFactory.OpenSession();

            session.SaveOrUpdate(adminsRoleEntity);
            session.Flush();
            sessionFactory.CloseSession(session);
        }

        public void DeleteAdminsRoleByAdminName(string adminName)
        {
            // The links are loaded in one session and deleted in a second one. An admin with no
            // links gives an empty list, so nothing is deleted.
            var adminsRoleList = GetAdminsRoleByAdminName(adminName);

            ISession session = sessionFactory.OpenSession();

            adminsRoleList.ForEach(session.Delete);

            session.Flush();
            sessionFactory.CloseSession(session);
        }
    }
}
