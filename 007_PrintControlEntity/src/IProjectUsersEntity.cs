/*
 * Links one user, by int UserID, to one project, by string ProjectID, with its own string key, a
 * site id and last-update details.
 */
using System;

namespace PrintControl.Entity
{
    public interface IProjectUsersEntity
    {
        string ProjectUserID
        {
            get;
            set;
        }
        /// <summary>
        /// ProjectID has the same string type as the ProjectID in IProjectInfoEntity.
        /// </summary>
        string ProjectID
        {
            get;
            set;
        }
        int UserID
        {
            get;
            set;
        }
        string SiteID
        {
            get;
            set;
        }
        string UpdateBy
        {
            get;
            set;
        }
        string UpdateIP
        {
            get;
            set;
        }
        DateTime UpdateDttm
        {
            get;
            set;
        }
    }
}
