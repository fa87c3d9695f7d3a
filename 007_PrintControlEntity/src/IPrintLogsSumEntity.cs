/*
 * Holds one summary row of printing. It carries user, group and printer ids and names, colour, log
 * type, paper size and a month, plus decimal totals of pages and cost.
 */
using System;

namespace PrintControl.Entity
{
    public interface IPrintLogsSumEntity
    {
        /// <summary>
        /// PrintLogSumid is a string key, while the user, group and printer ids are ints.
        /// </summary>
        string PrintLogSumid
        {
            get;
            set;
        }
        int Userid
        {
            get;
            set;
        }
        string UserName
        {
            get;
            set;
        }
        string UserFullName
        {
            get;
            set;
        }
        int Groupid
        {
            get;
            set;
        }
        string GroupName
        {
            get;
            set;
        }
        int Printerid
        {
            get;
            set;
        }
        string PrinterName
        {
            get;
            set;
        }
        string Color
        {
            get;
            set;
        }
        string LogType
        {
            get;
            set;
        }
        string PaperSize
        {
            get;
            set;
        }
        /// <summary>
        /// SubmitMonth is a full DateTime, and nothing here fixes its day or time parts, so two
        /// rows for the same month can differ in them.
        /// </summary>
        DateTime SubmitMonth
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
    }
}
