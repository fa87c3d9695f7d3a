/*
 * Records one consumable entry for a printer: its index, printer id, type, time added, decimal
 * price, int count and a comment.
 */
using System;

namespace PrintControl.Entity
{
    public interface IPrinterConsumableEntity
    {
        int ConsumIndex
        {
            get;
            set;
        }
        int Printerid
        {
            get;
            set;
        }
        string ConsumType
        {
            get;
            set;
        }
        DateTime ConsumAddDateTime
        {
            get;
            set;
        }
        /// <summary>
        /// ConsumPrice and ConsumCount are stored apart, and any line total is left for the reader
        /// to compute.
        /// </summary>
        decimal ConsumPrice
        {
            get;
            set;
        }
        int ConsumCount
        {
            get;
            set;
        }
        string ConsumComment
        {
            get;
            set;
        }
    }
}
