/*
 * Holds the gateway connection settings: server address, SQL Server instance name and two port
 * numbers. Each property setter raises a change notification so bound views refresh. A copy is
 * made by passing the current values to the full constructor.
 */
using GalreTia.MVVM;
using System;
using System.ServiceModel;

namespace GalreTia.Gateway.ConfigurationTool.Model.Library
{
    public class GatewaySettings:Notifier, ICloneable
    {

        private int _notificiationPort;
        public int NotificationPort
        {
            get { return _notificiationPort; }
            set
            {
                _notificiationPort = value;
                OnPropertyChanged();
            }
        }

        private int _gatewayPort;
        public int GatewayPort
        {
            get { return _gatewayPort; }
            set
            {
                _gatewayPort = value;
                OnPropertyChanged();
            }
        }

        string serverIP;
        public string ServerIP
        {
            get { return serverIP; }
            set
            {
                serverIP = value;
                OnPropertyChanged();
            }
        }

        private string sqlServerInstance;
        public string SQLServerInstance
        {
            get { return sqlServerInstance; }
            set
            {
                sqlServerInstance = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The defaults point at the local machine with ports 501 and 502. serverIP is assigned
        /// through its field, so, unlike the other three values, no change notification is raised
        /// for it here.
        /// </summary>
        public GatewaySettings()
        {
            GatewayPort = 501;
            NotificationPort = 502;
            serverIP = @"localhost";
            SQLServerInstance = @"SQLEXPRESS14BS";
        }

        public GatewaySettings(string ip, int notificationPort, int gatewayPort, string sqlInstance)
        {
            ServerIP = ip;
            NotificationPort = notificationPort;
            GatewayPort = gatewayPort;
            SQLServerInstance = sqlInstance;
        }
        #region "IClonable Implementation"
        public object Clone()
        {
            // Ports are ints and strings are immutable, so passing the values through the
            // constructor gives an independent copy. The constructor's property assignments raise
            // notifications on the new object, not on this one.
            return new GatewaySettings(serverIP, NotificationPort, GatewayPort, sqlServerInstance);
        }
        #endregion

    }
}
