using System;

namespace PrintControl.Entity
{
    /// <summary>
    /// Purpose:This class is used to save the information of Service Pulse 
    /// </summary>
    public class ServicePulseEntity
    {
        #region Constructor

        /// <summary>
        /// Default form leaves both timestamps at DateTime.MinValue.
        /// </summary>
        public ServicePulseEntity()
        {
        }

        /// <summary>
        /// The pulse interval and port are taken unchecked, so zero or negative values pass through
        /// as given.
        /// </summary>
        public ServicePulseEntity(string _serverName, int _pulseInterval, DateTime _lastUpdate, int _port, DateTime _httpLastUpdate)
        {
            ServerName = _serverName;
            PulseInterval = _pulseInterval;
            // Two separate timestamps are kept, one for the general pulse and one for the HTTP
            // side.
            LastUpdate = _lastUpdate;
            Port = _port;
            HttpLastUpdate = _httpLastUpdate;
        }

        #endregion

        #region Properties

        /// <summary>
        /// To Set and Get the ServerName
        /// </summary>
        public string ServerName { get; set; }

        /// <summary>
        /// To Set and Get the Pulse Interval
        /// </summary>
        public int PulseInterval { get; set; }

        
        /// <summary>
        /// To Set and Get the LastUpdate
        /// </summary>
        public DateTime LastUpdate { get; set; }

        /// <summary>
        /// To Set and Get the Port
        /// </summary>
        public int Port { get; set; }

        /// <summary>
        /// To Set and Get the HttpLastUpdate
        /// </summary>
        public DateTime HttpLastUpdate { get; set; }
        #endregion
    }
}
