namespace PrintControl.Common.DataStructure
{
    using System;
    using System.Reflection;

    /// <summary>
    /// The 24 hourly slots of one weekday of a time config. Each slot holds "Y" (printing
    /// allowed) or "N"; a new day has every slot "Y". The properties are the grid columns
    /// (Week, H00 .. H23).
    /// Serializable: pages keep lists of it in ViewState.
    /// </summary>
    [Serializable]
    public class ConfigTime
    {
        /// <summary>
        /// Weekday, "1" .. "7"
        /// </summary>
        public string Week { get; set; }

        public string H00 { get; set; }

        public string H01 { get; set; }

        public string H02 { get; set; }

        public string H03 { get; set; }

        public string H04 { get; set; }

        public string H05 { get; set; }

        public string H06 { get; set; }

        public string H07 { get; set; }

        public string H08 { get; set; }

        public string H09 { get; set; }

        public string H10 { get; set; }

        public string H11 { get; set; }

        public string H12 { get; set; }

        public string H13 { get; set; }

        public string H14 { get; set; }

        public string H15 { get; set; }

        public string H16 { get; set; }

        public string H17 { get; set; }

        public string H18 { get; set; }

        public string H19 { get; set; }

        public string H20 { get; set; }

        public string H21 { get; set; }

        public string H22 { get; set; }

        public string H23 { get; set; }

        public ConfigTime()
        {
            for (int hour = 0; hour < 24; hour++)
            {
                SetValue(hour, "Y");
            }
        }

        /// <summary>
        /// Sets the slot of one hour (0 .. 23)
        /// </summary>
        public void SetValue(int hour, string isMonitored)
        {
            HourProperty(hour).SetValue(this, isMonitored, null);
        }

        /// <summary>
        /// The slot of one hour (0 .. 23)
        /// </summary>
        public string GetValue(int hour)
        {
            return (string)HourProperty(hour).GetValue(this, null);
        }

        /// <summary>
        /// True when every hour of the day is "Y"
        /// </summary>
        public bool IsActive()
        {
            for (int hour = 0; hour < 24; hour++)
            {
                if (GetValue(hour) != "Y")
                {
                    return false;
                }
            }

            return true;
        }

        private static PropertyInfo HourProperty(int hour)
        {
            if (hour < 0 || hour > 23)
            {
                throw new ArgumentOutOfRangeException("hour");
            }

            return typeof(ConfigTime).GetProperty("H" + hour.ToString("00"));
        }
    }
}
