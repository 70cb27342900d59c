using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Rensato.Jaltetia.Common.Util.Functions
{
    /// <summary>
    /// Kernel DllImport
    /// </summary>
    public abstract class Kernel
    {
        /// <summary>
        /// Write Private Profile String
        /// </summary>
        /// <param name="lpAppName">lpAppName</param>
        /// <param name="lpKeyName">lpKeyName</param>
        /// <param name="lpString">lpString</param>
        /// <param name="lpFileName">lpFileName</param>
        /// <returns>bool</returns>
        [DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
        public static extern bool WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFileName);

        /// <summary>
        /// Get Private Profile String
        /// </summary>
        /// <param name="lpApplicationName">application name</param>
        /// <param name="lpKeyName">key name</param>
        /// <param name="lpDefault">Default</param>
        /// <param name="lpReturnedString">String Builder</param>
        /// <param name="nSize">number</param>
        /// <param name="lpFileName">File name</param>
        /// <returns></returns>
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        public static extern int GetPrivateProfileString(string lpApplicationName,
                                                         string lpKeyName, string lpDefault,
                                                         System.Text.StringBuilder lpReturnedString,
                                                         int nSize,
                                                         string lpFileName);

    }

    /// <summary>
    /// IniConfigManager
    /// </summary>
    public class IniConfigManager
    {
        /// <summary>
        /// Must be set, through the constructor or the property, before Read or Write, which
        /// otherwise throw ArgumentException.
        /// </summary>
        private string m_ConfigurationFile = null;
        /// <summary>
        /// IniConfigManager
        /// </summary>
        public IniConfigManager()
        { }

        /// <summary>
        /// IniConfigManager
        /// </summary>
        /// <param name="configurationFile">config file</param>
        public IniConfigManager(string configurationFile)
        {
            m_ConfigurationFile = configurationFile;
        }

        /// <summary>
        /// Config File
        /// </summary>
        public string ConfigurationFile
        {
            get { return m_ConfigurationFile; }
            set { m_ConfigurationFile = value; }
        }

        /// <summary>
        /// Section Key Value Write
        /// </summary>
        /// <param name="section">section</param>
        /// <param name="key">key</param>
        /// <param name="value">value</param>
        public void Write(string section, string key, string value)
        {
            try
            {
                if (section == null) throw new ArgumentException();
                if (key == null) throw new ArgumentException();
                if (value == null) throw new ArgumentException();
                if (m_ConfigurationFile == null) throw new ArgumentException();

                // The Win32 result is ignored, so a failed write is not reported.
                Kernel.WritePrivateProfileString(section, key, value, m_ConfigurationFile);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Section Key Value Read
        /// </summary>
        /// <param name="section">section</param>
        /// <param name="key">key</param>
        /// <returns></returns>
        public string Read(string section, string key)
        {
            StringBuilder sb = new StringBuilder(256);
            try
            {
                if (section == null) throw new ArgumentException();
                if (key == null) throw new ArgumentException();
                if (m_ConfigurationFile == null) throw new ArgumentException();

                // Values longer than 255 characters are cut off, since the buffer holds 256
                // including the terminator. A missing key returns the empty default.
                Kernel.GetPrivateProfileString(section, key, string.Empty, sb, 256, m_ConfigurationFile);

                if (sb != null) return sb.ToString();
                return string.Empty;
            }
            catch
            {
                throw;
            }
        }
    }
}
