/*
 * Loads server settings from an XML file in the working directory, or builds defaults and writes
 * them to that file when it is absent. The loaded object is cached in one field: GetSettings
 * returns it, and SaveSettings replaces it and rewrites the file. Initialize must run before
 * GetSettings, because the field starts null and GetSettings reads it directly.
 */
using System;
using Rensato.Jaltetia.Common.Lib.Utilities.Serializers;
using Rensato.Wave.TransactionServer.ConfigurationCommon.Model;
using System.IO;

namespace Rensato.Wave.TransactionServer.ConfigurationCommon
{
    public class ConfigurationManager
    {
        /// <summary>
        /// The path is relative, so it resolves against the process's current working directory.
        /// </summary>
        private const string filepath = "Configuration.xml";
        private WAVETransactionServerSettings settings = null;
        
       public void Initialize()
        {
            if (!System.IO.File.Exists(filepath))
            {
                CreateDefaultSettings();
            }
            else
            {
                settings = XmlSerializerUtility.Deserialize<WAVETransactionServerSettings>(filepath);
            }
        }
        private void CreateDefaultSettings()
        {
            settings = new WAVETransactionServerSettings();
            settings.NetworkRecoveryRetryIntervalInMilliSeconds = 5000;
            settings.GatewayServerAddress = "127.0.0.1";
            settings.GatewayServerPort = 8080;
            settings.WaveTSAddress = GetLocalIPAddress();
            settings.WaveTSPort = 8088;
            XmlSerializerUtility.Serialize<WAVETransactionServerSettings>(settings, filepath);
        }
        public WAVETransactionServerSettings GetSettings()
        {
            // A blank or whitespace-only address is filled with the detected local IPv4 address.
            // This changes only the cached object and is not written back to the file.
            if (string.IsNullOrWhiteSpace(settings.WaveTSAddress))
            {
                settings.WaveTSAddress = GetLocalIPAddress();
            }
            return settings;
        }
        public void SaveSettings(WAVETransactionServerSettings newSettings)
        {
            settings = newSettings;
            XmlSerializerUtility.Serialize(newSettings, filepath);
        }
        public static string GetLocalIPAddress()
        {
            try
            {
                // Returns the first IPv4 (InterNetwork) address listed for this host. If the
                // lookup throws or finds no IPv4 address, it falls back to loopback.
                foreach (var ip in System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName()).AddressList)
                {
                    if (ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                        return ip.ToString();
                }
            }
            catch (Exception)
            {
            }
            return "127.0.0.1";
        }
    }
}
