/*
 * Builds data-access objects by reflection. Each Create method joins DALPath with a fixed class
 * name, loads the assembly whose name is DALPath, and instantiates that class as the matching
 * interface. DALPath therefore serves both as the assembly name and as the namespace prefix of
 * every implementation, so the implementing assembly must declare its classes under a namespace
 * equal to its own name. Each call creates a new instance, and nothing is cached here.
 */
using System.Reflection;
using PrintControl.Common;

namespace PrintControl.DAL
{
    /// <summary>
    /// 数据访问抽象工厂
    /// 简单工厂模式
    /// </summary>
    public class DALFactory
    {
        /// <summary>
        /// DLL路径
        /// </summary>
        public static string DALPath = Utility.GetDalPath();

        /// <summary>
        /// 创建服务器数据访问接口的实例
        /// </summary>
        public static IServersDAL CreateServers()
        {
            // For example, if DALPath held "X.Y", the type looked up is "X.Y.ServersDAL" inside
            // the assembly named "X.Y"; the other Create methods differ only in the suffix.
            string strClassName = DALPath + ".ServersDAL";
            // Assembly.Load takes an assembly name, not a file path, and throws if no such
            // assembly can be found. CreateInstance needs a public parameterless constructor and
            // returns null when no type of that name exists. The cast passes that null through, so
            // a wrong class name gives the caller null rather than an exception.
            return (IServersDAL)Assembly.Load(DALPath).CreateInstance(strClassName);
        }

        /// <summary>
        /// 创建打印机数据访问接口的实例
        /// </summary>
        public static IPrintersDAL CreatePrinters()
        {
            string strClassName = DALPath + ".PrintersDAL";
            return (IPrintersDAL)Assembly.Load(DALPath).CreateInstance(strClassName);
        }

        /// <summary>
        /// 创建用户数据访问接口的实例
        /// </summary>
        public static IUsersDAL CreateUsers()
        {
            string strClassName = DALPath + ".UsersDAL";
            return (IUsersDAL)Assembly.Load(DALPath).CreateInstance(strClassName);
        }

        /// <summary>       
        /// 创建组数据访问接口的实例
        /// </summary>
        public static IGroupsDAL CreateGroups()
        {
            string strClassName = DALPath + ".GroupsDAL";
            return (IGroupsDAL)Assembly.Load(DALPath).CreateInstance(strClassName);
        }

        /// <summary>
        /// 创建管理员数据访问接口的实例
        /// </summary>
        public static IAdminsDAL CreateAdmins()
        {
            string strClassName = DALPath + ".AdminsDAL";
            return (IAdminsDAL)Assembly.Load(DALPath).CreateInstance(strClassName);
        }


        /// <summary>
        /// 创建配置数据访问接口的实例
        /// </summary>
        public static IConfigsDAL CreateConfigs()
        {
            string strClassName = DALPath + ".ConfigsDAL";
            return (IConfigsDAL)Assembly.Load(DALPath).CreateInstance(strClassName);
        }

        /// <summary>
        /// 创建打印记录数据访问接口的实例
        /// </summary>
        public static IPrintLogsDAL CreatePrintLogs()
        {
            string strClassName = DALPath + ".PrintLogsDAL";
            return (IPrintLogsDAL)Assembly.Load(DALPath).CreateInstance(strClassName);
        }

        /// <summary>
        /// 创建选项类数据访问接口的实例
        /// </summary>
        public static IOptionDAL CreateOption()
        {
            string strClassName = DALPath + ".OptionDAL";
            return (IOptionDAL)Assembly.Load(DALPath).CreateInstance(strClassName);
        }


        /// <summary>
        /// 创建打印队列数据访问接口的实例
        /// </summary>
        public static IPrintQueueDAL CreatePrintQueue()
        {
            string strClassName = DALPath + ".PrintQueueDAL";
            return (IPrintQueueDAL)Assembly.Load(DALPath).CreateInstance(strClassName);
        }

        /// <summary>
        /// Same pattern as the other factories: the result is whatever class named Conn exists in
        /// the DALPath assembly, or null if there is none.
        /// </summary>
        public static IConn CreateConn()
        {
          
            string strClassName = DALPath + ".Conn";
            return (IConn)Assembly.Load(DALPath).CreateInstance(strClassName);
        }

        public static IAgentDAL CreateAgent()
        {
            string strClassName = DALPath + ".AgentDAL";
            return (IAgentDAL)Assembly.Load(DALPath).CreateInstance(strClassName);
        }

        public static IPrintLogsSumDAL CreatePrintLogsSum()
        {
            string strClassName = DALPath + ".PrintLogsSumDAL";
            return (IPrintLogsSumDAL)Assembly.Load(DALPath).CreateInstance(strClassName);
        }

        public static IProjectDAL CreateProject()
        {
            string strClassName = DALPath + ".ProjectDAL";
            return (IProjectDAL)Assembly.Load(DALPath).CreateInstance(strClassName);
        }
    }
}
