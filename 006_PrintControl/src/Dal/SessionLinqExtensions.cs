using System.Linq;
using NHibernate;

namespace PrintControl.Dal
{
    /// <summary>
    /// The Dal classes query with session.Linq&lt;T&gt;(), the form of the old NHibernate.Linq
    /// add-on; NHibernate 5 has the same LINQ provider built in as session.Query&lt;T&gt;().
    /// </summary>
    public static class SessionLinqExtensions
    {
        public static IQueryable<T> Linq<T>(this ISession session)
        {
            return session.Query<T>();
        }
    }
}
