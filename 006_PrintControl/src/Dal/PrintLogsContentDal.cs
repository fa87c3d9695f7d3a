/*
 * Reads print job IDs from the PrintLogsContent table, either every distinct one or those whose
 * Pu_Content matches a search text. The content search first runs a raw SQL contains() predicate
 * with the text bound as a parameter. If that throws, it closes the session, opens a new one and
 * repeats the search as a LINQ substring Contains.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate.Linq;
using System.Data;
using PrintControl.Common.DataStructure;

namespace PrintControl.Dal
{
    public class PrintLogsContentDal : IPrintLogsContentDal
    {
        private readonly SessionFactory sessionFactory = new SessionFactory();

        public List<int> GetContentIDAndPuJobID()
        {

            List<int> result = new List<int>();


            var session = sessionFactory.OpenSession();


            string sql = "select distinct Pu_JobID from PrintLogsContent";

            var sqlQuery = session.CreateSQLQuery(sql);



            IList<int> resultList = sqlQuery.List<int>();
            foreach (var item in resultList)
            {
                // Each value is turned back into an int by formatting it and parsing the string.
                result.Add(int.Parse(item.ToString()));
            }

            sessionFactory.CloseSession(session);


            return result;

        }

        public List<int> GetJobIdByContent(string content)
        {
            List<int> result = new List<int>();

            var session = sessionFactory.OpenSession();

            try
            {


                // contains() is a full-text predicate, and the search text is bound as the named
                // parameter :content instead of being joined into the SQL.
                string sql = "select Pu_JobID from PrintLogsContent where contains(Pu_Content, :content)";



                var sqlQuery = session.CreateSQLQuery(sql);
                sqlQuery.SetString("content", content);



                IList<int> resultList = sqlQuery.List<int>();
                foreach (var item in resultList)
                {
                    result.Add(int.Parse(item.ToString()));
                }

                sessionFactory.CloseSession(session);
                return result;
            }
            catch (Exception)
            {
                // The failed session is closed, and a fresh one runs the fallback, which matches
                // Pu_Content by plain substring, not full-text rules.
                sessionFactory.CloseSession(session);
                session = sessionFactory.OpenSession();

                result = session.Linq<Entity.PrintLogsContentEntity>().Where(q => q.Pu_Content.Contains(content))
                    .Select(q => q.Pu_JobID).ToList();

                sessionFactory.CloseSession(session);

                return result;
            }
        }


    }
}
