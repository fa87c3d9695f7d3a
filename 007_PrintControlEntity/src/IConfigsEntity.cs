/*
 * Describes a named configuration record with its type, a template flag, a target, a description,
 * and who added it, from where and when.
 */
using System;

namespace PrintControl.Entity
{
    public interface IConfigsEntity
    {
        int ConfigID
        {
            get;
            set;
        }
        string ConfigName
        {
            get;
            set;
        }
        string ConfigType
        {
            get;
            set;
        }
        string IsTemplate
        {
            get;
            set;
        }
        /// <summary>
        /// TargetID is decimal rather than int like ConfigID, so values moved between them need a
        /// conversion.
        /// </summary>
        decimal TargetID
        {
            get;
            set;
        }
        string ConfigDesc
        {
            get;
            set;
        }
        string AddBy
        {
            get;
            set;
        }
        /// <summary>
        /// AddDttm is a non-nullable DateTime, so a record with no add time must still hold some
        /// value instead of null.
        /// </summary>
        DateTime AddDttm
        {
            get;
            set;
        }
        string AddIP
        {
            get;
            set;
        }
    }
}
