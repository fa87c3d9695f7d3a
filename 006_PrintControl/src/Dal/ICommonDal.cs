using System.Collections.Generic;

namespace PrintControl.Dal
{
    /// <summary>
    /// Generic data access for any mapped entity; each call opens and closes its own session.
    /// </summary>
    public interface ICommonDal
    {
        List<T> GetEntityList<T>() where T : class;
        T GetEntityByKey<T>(object id) where T : class;
        void SaveEntity<T>(T entity) where T : class;
        void InsertEntity<T>(T entity) where T : class;
        void DeleteEntity<T>(T entity) where T : class;
    }
}
