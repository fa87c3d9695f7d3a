namespace PrintControl.Web.Common
{
    /// <summary>
    /// How a row of the rights tree (Control/RightsItem) is expanded; the values are the ones
    /// RightsItem.RightsExpandStatus stores.
    /// </summary>
    public enum ExpandStatus
    {
        /// <summary>
        /// A row with no children: no expand button.
        /// </summary>
        None = 0,

        /// <summary>
        /// Children hidden.
        /// </summary>
        Minimize = 1,

        /// <summary>
        /// Children shown.
        /// </summary>
        Maximize = 2
    }
}
