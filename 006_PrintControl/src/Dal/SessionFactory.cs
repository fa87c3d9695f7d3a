using System;
using NHibernate;
using NHibernate.Cfg;

namespace PrintControl.Dal
{
    /// <summary>
    /// Hands out NHibernate sessions to the Dal classes. Every instance shares one NHibernate
    /// ISessionFactory, built at the first OpenSession from the values given to Init.
    /// Start-up (Global.asax Application_Start, and the tests' fixture) calls once:
    /// <code>SessionFactory.Init(dbType, InitBLL.InitDalFactory());</code>
    /// where dbType is [Database] DBType of the system INI file ("2000" SQL Server,
    /// "4000" MySQL/MariaDB) and the connection string is the one InitBLL.InitDalFactory()
    /// returns for it. The mappings are the *.hbm.xml files embedded in this assembly.
    /// </summary>
    public class SessionFactory
    {
        private static readonly object SyncRoot = new object();
        private static string dbType;
        private static string connectionString;
        private static ISessionFactory factory;

        /// <summary>
        /// Sets the database type and connection string. A later call with other values replaces
        /// both, and the next OpenSession builds the NHibernate factory again from them.
        /// </summary>
        public static void Init(string databaseType, string connectString)
        {
            lock (SyncRoot)
            {
                if (databaseType == dbType && connectString == connectionString)
                {
                    return;
                }
                dbType = databaseType;
                connectionString = connectString;
                if (factory != null)
                {
                    factory.Dispose();
                    factory = null;
                }
            }
        }

        /// <summary>
        /// DBType as given to Init: "1000" Access, "2000" SQL Server, "4000" MySQL.
        /// </summary>
        public string DbType
        {
            get { return dbType; }
        }

        public ISession OpenSession()
        {
            return GetFactory().OpenSession();
        }

        /// <summary>
        /// Closes the session without flushing it: only what a caller has flushed itself reaches
        /// the database, so entities changed after loading stay unsaved.
        /// </summary>
        public void CloseSession(ISession session)
        {
            if (session != null)
            {
                session.Dispose();
            }
        }

        private static ISessionFactory GetFactory()
        {
            lock (SyncRoot)
            {
                if (factory == null)
                {
                    factory = BuildFactory();
                }
                return factory;
            }
        }

        private static ISessionFactory BuildFactory()
        {
            if (string.IsNullOrEmpty(connectionString))
            {
                throw new InvalidOperationException("SessionFactory.Init has not been given a connection string.");
            }

            var configuration = new Configuration();
            switch (dbType)
            {
                case "2000":
                    configuration.SetProperty(NHibernate.Cfg.Environment.Dialect, typeof(NHibernate.Dialect.MsSql2008Dialect).AssemblyQualifiedName);
                    configuration.SetProperty(NHibernate.Cfg.Environment.ConnectionDriver, typeof(NHibernate.Driver.SqlClientDriver).AssemblyQualifiedName);
                    break;
                case "4000":
                    configuration.SetProperty(NHibernate.Cfg.Environment.Dialect, typeof(NHibernate.Dialect.MySQL55InnoDBDialect).AssemblyQualifiedName);
                    configuration.SetProperty(NHibernate.Cfg.Environment.ConnectionDriver, typeof(NHibernate.Driver.MySqlConnector.MySqlConnectorDriver).AssemblyQualifiedName);
                    break;
                default:
                    throw new NotSupportedException("No NHibernate dialect for DBType " + dbType + ".");
            }
            configuration.SetProperty(NHibernate.Cfg.Environment.ConnectionString, connectionString);
            configuration.SetProperty(NHibernate.Cfg.Environment.Hbm2ddlKeyWords, "none");
            configuration.AddAssembly(typeof(SessionFactory).Assembly);
            return configuration.BuildSessionFactory();
        }
    }
}
