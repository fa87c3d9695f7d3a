/*
 * Static business layer for the website list. Reads and description updates go through the website
 * data-access object. Inserts and deletes go through the generic common data-access object with a
 * WebSitesEntity, and each delete first loads that entity.
 */
using System.Collections.Generic;
using PrintControl.Dal;
using PrintControl.Entity;

namespace PrintControl.Business
{
    public class WebSitesBLL : AbstractBLL
    {
        private static readonly IWebSitesDal WebsitesDal = new WebSitesDal();
        private static readonly ICommonDal CommonDal = new CommonDal();

        public static List<WebSitesEntity> GetWebSites()
        {
            return WebsitesDal.GetWebSites();
        }

        public static WebSitesEntity GetWebSitesByID(int id)
        {
            return WebsitesDal.GetWebSitesByID(id);
        }

        public static void UpdateDescription(int webID, string newWebDescription)
        {
            WebsitesDal.UpdateDescription(webID, newWebDescription);
        }

        /// <summary>
        /// Loads the entity first because the generic delete needs the object itself. An ID with no
        /// match does nothing.
        /// </summary>
        public static void DeleteWebSite(int id)
        {
            WebSitesEntity webSite = GetWebSitesByID(id);
            if (webSite != null)
                CommonDal.DeleteEntity(webSite);
        }

        /// <summary>
        /// Deletes row by row through the generic delete. A null or empty list, or null entries,
        /// are skipped.
        /// </summary>
        public static void DeleteAllWebSites()
        {
            List<WebSitesEntity> webSiteLst = GetWebSites();
            if (webSiteLst != null && webSiteLst.Count > 0)
                foreach (WebSitesEntity webSite in webSiteLst)
                    if (webSite != null)
                        CommonDal.DeleteEntity(webSite);
        }

        public static void InsertWebSite(string webSite, string webDescription)
        {
            // Passes 0 as the first constructor argument, alongside the site text and description.
            var newWebSite = new WebSitesEntity(0, webSite, webDescription);
            CommonDal.InsertEntity(newWebSite);
        }
    }
}
