using System;



namespace PrintControl.Common
{
    /// <summary>
    /// The members have no explicit values, so reordering them changes the integers behind any
    /// stored or cast value.
    /// </summary>
    public enum ColorMode
    {
        /// <summary>
        /// Color
        /// </summary>
        Color,

        /// <summary>
        /// Mono
        /// </summary>
        Mono,

        /// <summary>
        /// Auto
        /// </summary>
        Auto,

        /// <summary>
        /// Single
        /// </summary>
        Single,

        /// <summary>
        /// Dual
        /// </summary>
        Dual
    };

    /// <summary>
    /// No is 0, Yes is 1 and Inherit is 2, so reordering changes stored or cast values.
    /// </summary>
    public enum YesNoInherit
    {
        No,
        Yes,
        Inherit
    };
}
