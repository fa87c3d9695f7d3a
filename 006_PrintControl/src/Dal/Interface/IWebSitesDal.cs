using System;
using System.Collections.Generic;
using PrintControl.Entity;

namespace PrintControl.Dal
{
    /// <summary>
    /// Data access for web-site links; implemented by WebSitesDal.
    /// </summary>
    public interface IWebSitesDal
    {
        List<WebSitesEntity> GetWebSites();
        WebSitesEntity GetWebSitesByID(int id);
        void UpdateDescription(int webID, string newWebDescription);
    }
}
