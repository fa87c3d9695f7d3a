/*
 * Describes a user group: its id, name, type and description, add and update times, running totals
 * of jobs, pages and cost, a linked ConfigID, several string audit and follow-me switches, and ten
 * spare strings Uda01 to Uda10.
 */
using System;

namespace PrintControl.Entity
{
    public interface IGroupsEntity
    {
        int GroupID
        {
            get;
            set;
        }
        string GroupName
        {
            get;
            set;
        }
        string GroupType
        {
            get;
            set;
        }
        string GroupDesc
        {
            get;
            set;
        }
        DateTime AddDate
        {
            get;
            set;
        }
        DateTime UpdateDate
        {
            get;
            set;
        }
        /// <summary>
        /// TotalJobs, TotalPages and TotalCost are all decimal, so whole-number counts share the
        /// type used for money, and nothing here keeps them in step with per-job records.
        /// </summary>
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
        string IsDeleted
        {
            get;
            set;
        }
        /// <summary>
        /// ConfigID is an int, with the same name and type as the key in IConfigsEntity.
        /// </summary>
        int ConfigID
        {
            get;
            set;
        }
        /// <summary>
        /// The Is... switches below are strings rather than bools, so every reader must agree on
        /// the text that means on, and an unset string may be null.
        /// </summary>
        string IsManualAudit
        {
            get;
            set;
        }
        string IsClientAudit
        {
            get;
            set;
        }
        string IsCardAudit
        {
            get;
            set;
        }
        string IsFollowMe
        {
            get;
            set;
        }
        
        string IsAudit
        {
            get;
            set;
        }
        /// <summary>
        /// Uda01 to Uda10 have no meaning fixed in this interface; the code that fills them decides
        /// what each one holds.
        /// </summary>
        string Uda01
        {
            get;
            set;
        }
        string Uda02
        {
            get;
            set;
        }
        string Uda03
        {
            get;
            set;
        }
        string Uda04
        {
            get;
            set;
        }
        string Uda05
        {
            get;
            set;
        }
        string Uda06
        {
            get;
            set;
        }
        string Uda07
        {
            get;
            set;
        }
        string Uda08
        {
            get;
            set;
        }
        string Uda09
        {
            get;
            set;
        }
        string Uda10
        {
            get;
            set;
        }
        /// <summary>
        /// IsUniversalDriverUserAudit follows the same string-switch convention as the other Is...
        /// members.
        /// </summary>
        string IsUniversalDriverUserAudit
        {
            get;
            set;
        }
    }
}
