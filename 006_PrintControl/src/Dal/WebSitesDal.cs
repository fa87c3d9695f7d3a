/*
 * Reads and updates the WebSites table with native SQL. It offers three operations: a full list
 * mapped straight onto WebSitesEntity, a single lookup by WebID built by hand from raw row arrays,
 * and an update of one row's description. Each method opens its own session and closes it before
 * returning.
 */
namespace PrintControl.Dal
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using PrintControl.Entity;
    using PrintControl.Common.DataStructure;

    public class WebSitesDal : IWebSitesDal
    {
        private readonly SessionFactory sessionFactory = new SessionFactory();
        
        public List<WebSitesEntity> GetWebSites()
        {
            var session = this.sessionFactory.OpenSession();

            StringBuilder sqlStr = new StringBuilder();
            sqlStr.Append("SELECT WebID,WebSite,WebDescription ");
            sqlStr.Append("FROM WebSites ");

            // AddEntity maps the three selected columns onto WebSitesEntity, so the SELECT list
            // has to supply the columns the entity mapping expects.
            var query = session.CreateSQLQuery(sqlStr.ToString()).AddEntity(typeof(WebSitesEntity));
            var rst = query.List<WebSitesEntity>().ToList();

            this.sessionFactory.CloseSession(session);

            return rst;
        }

        public WebSitesEntity GetWebSitesByID(int id)
        {
            var session = sessionFactory.OpenSession();

            StringBuilder sqlStr = new StringBuilder();
            sqlStr.Append("SELECT WebID,WebSite,WebDescription ");
            sqlStr.Append("FROM WebSites ");
            sqlStr.Append("WHERE WebID=? ");

            var query = session.CreateSQLQuery(sqlStr.ToString());
            query.SetParameter(0, id, NHibernate.NHibernateUtil.Int32);

            // Without AddEntity or declared scalars, each row comes back as an object array in
            // SELECT order: WebID, WebSite, WebDescription.
            var rstDatas = query.List<object[]>();
            var rst = new List<WebSitesEntity>();
            int time;
            foreach (object[] o in rstDatas)
            {
                time = 0;
                // TryParse leaves time at 0 when the first column does not parse. A WebID of 5
                // becomes the string "5" and parses back to 5.
                var result = int.TryParse(o[0].ToString(), out time);
                rst.Add(new WebSitesEntity{WebID=time,WebSite=o[1].ToString(),WebDescription=o[2].ToString()});
            }

            // Returns null when no row has the ID; otherwise returns the first row built.
            WebSitesEntity rstWebSitesEntity = rst.Count > 0 ? rst.First(): null;
            sessionFactory.CloseSession(session);
            return rstWebSitesEntity;
        }

        public void UpdateDescription(int webID,string newWebDescription)
        {
            var session = sessionFactory.OpenSession();

            StringBuilder sqlStr = new StringBuilder();
            sqlStr.Append("Update WebSites Set ");
            sqlStr.Append("WebDescription=? ");
            sqlStr.Append("WHERE WebID=? ");


            var query = session.CreateSQLQuery(sqlStr.ToString());
            // Positional parameters follow the order of the ? marks: index 0 is the new
            // description and index 1 is the WebID.
            query.SetParameter(0,newWebDescription,NHibernate.NHibernateUtil.String);
            query.SetParameter(1, webID, NHibernate.NHibernateUtil.Int32);

            // Runs the UPDATE at once and discards the affected-row count, so an unknown WebID
            // changes nothing and raises no error.
            query.ExecuteUpdate();

            sessionFactory.CloseSession(session);
        }
    }
}
