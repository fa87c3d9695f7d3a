/*
 * Describes a project with a string id, name, description and status, a deleted flag, a user
 * count, decimal totals of jobs, pages and cost, a site id, and who last updated it, from where
 * and when.
 */
using System;

namespace PrintControl.Entity
{
    public interface IProjectInfoEntity
    {
        string ProjectID
        {
            get;
            set;
        }
        string ProjectName
        {
            get;
            set;
        }
        string ProjectDesc
        {
            get;
            set;
        }
        string Status
        {
            get;
            set;
        }
        string IsDeleted
        {
            get;
            set;
        }
        /// <summary>
        /// UsersCount is an int stored on the row rather than counted from project user rows, so it
        /// changes only when a writer sets it.
        /// </summary>
        int UsersCount
        {
            get;
            set;
        }
        decimal TotalJobs
        {
            get;
            set;
        }
        decimal TotalPages
        {
            get;
            set;
        }
        decimal TotalCost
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
