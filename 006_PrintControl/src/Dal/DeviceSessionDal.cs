/*
 * Loads, inserts and updates DeviceSessionEntity rows keyed by serial number, each method opening
 * its own NHibernate session from sessionFactory and closing it before returning.
 */
using System.Linq;
using NHibernate.Linq;
using PrintControl.Entity;


namespace PrintControl.Dal
{
    public class DeviceSessionDal : IDeviceSessionDal
    {
        private readonly SessionFactory sessionFactory = new SessionFactory();

        public DeviceSessionEntity GetDeviceSessionBySerialNumber(string sn)
        {
            var session = sessionFactory.OpenSession();

            var deviceSessionEntityList = session.Linq<DeviceSessionEntity>().Where(q => q.SerialNumber == sn);
            // Any() and First() each query the database; the result is the first match or null.
            var deviceSessionEntity =
                deviceSessionEntityList.Any() ? deviceSessionEntityList.First() : null;
            sessionFactory.CloseSession(session);
           

            return deviceSessionEntity;
        }

        public void UpdateDeviceSession(DeviceSessionEntity deviceSessionEntity)
        {
            var session = sessionFactory.OpenSession();
           
            session.SaveOrUpdate(deviceSessionEntity);
            // Flush writes the change to the database before the session is closed.
            session.Flush();
            sessionFactory.CloseSession(session);
        }

        public void InsertDeviceSession(DeviceSessionEntity deviceSessionEntity)
        {
            var session = sessionFactory.OpenSession();

            // Save persists the entity as new, whereas SaveOrUpdate in UpdateDeviceSession chooses
            // between insert and update.
            session.Save(deviceSessionEntity);
            session.Flush();
            sessionFactory.CloseSession(session);
        }
    }
}
