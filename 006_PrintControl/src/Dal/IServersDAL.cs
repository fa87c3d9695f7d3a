/*
 * Declares data access for servers: list, lookup by ID or name, insert, update and delete.
 */
namespace PrintControl.DAL
{
    using PrintControl.Entity;
    using System.Collections.Generic;

    public interface IServersDAL
    {
        List<ServersEntity> GetServers();
        ServersEntity GetServerByServerId(int id);
        ServersEntity GetServerByServerName(string name);
        void DeleteServer(int serverId);
        void UpdateServer(ServersEntity serversEntity);
        /// <summary>
        /// Insert returns an int, unlike update and delete.
        /// </summary>
        int InsertServer(ServersEntity serversEntity);
    }
}
