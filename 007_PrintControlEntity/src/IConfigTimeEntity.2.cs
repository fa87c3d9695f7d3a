namespace PrintControl.Entity
{
    /// <summary>
    /// Time rule for a configuration; NoPrintFlag is a string flag, not a bool.
    /// </summary>
    public partial interface IConfigTimeEntity
    {
        int ConfigID
        {
            get;
            set;
        }
        string NoPrintFlag
        {
            get;
            set;
        }
    }
}
