namespace PrintControl.Common.DataStructure
{
    /// <summary>
    /// Log types of a print log: print, copy, scan, fax
    /// </summary>
    public enum PrintLogTypePaperValue
    {
        P,
        C,
        S,
        F
    }
}
