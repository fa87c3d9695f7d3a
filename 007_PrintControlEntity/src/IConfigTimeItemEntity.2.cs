namespace PrintControl.Entity
{
    /// <summary>
    /// One slot of a weekly time rule, tied to its parent rule by ConfigID.
    /// </summary>
    public partial interface IConfigTimeItemEntity
    {
        int ItemID
        {
            get;
            set;
        }
        int ConfigID
        {
            get;
            set;
        }
        /// <summary>
        /// Held as an int, so the day numbering must match whatever code writes and reads it.
        /// </summary>
        int WeekDay
        {
            get;
            set;
        }
        int ItemTime
        {
            get;
            set;
        }
        string IsMonitored
        {
            get;
            set;
        }
    }
}
