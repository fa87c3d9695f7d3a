namespace PrintControl.Common.DataStructure
{
    /// <summary>
    /// One filter item of a report or list query. An empty Type means Name = Value, "IN" puts
    /// Value (a list text such as "(1,2)") after IN, and "Like" matches %Value%.
    /// Serializable: pages keep lists of it in ViewState.
    /// </summary>
    [System.Serializable]
    public class Param
    {
        /// <summary>
        /// Column name; a name ending in S or E marks the start or end of a range
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The value compared with the column
        /// </summary>
        public object Value { get; set; }

        /// <summary>
        /// Upper bound of a BETWEEN filter (ADO providers)
        /// </summary>
        public object Value2 { get; set; }

        /// <summary>
        /// Kind of comparison: null or empty, "IN", "Like"
        /// </summary>
        public string Type { get; set; }
    }
}
