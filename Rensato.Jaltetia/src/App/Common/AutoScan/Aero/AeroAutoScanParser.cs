/*
 * Builds an AeroAutoScanDevice from an mDNS service announcement. It reads the hostname, the first
 * address, the port, and fixed positions in the TXT records, each of which holds "key=value" text.
 * GetMacAddress formats the raw MAC text with colons. Any exception during parsing writes a
 * message to the console and returns null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rensato.Jaltetia.Api.Model;
using Tmds.MDns;
using ControllerType = Rensato.Jaltetia.Api.Model.DeviceType.ControllerType;

namespace Rensato.Jaltetia.App.Common.AutoScan.Aero
{
    static class AeroAutoScanParser
    {
        public static AeroAutoScanDevice Parse(ServiceAnnouncement service)
        {
            AeroAutoScanDevice device = null;
            // TXT entries are picked by position, not by key, so the announcement must list them
            // in this order. An index out of range throws, and the whole parse then returns null.
            int macaddressIndex = 11;
            int modelIndex = 1;
            int versionMajorIndex = 3;
            int versionMinorIndex = 4;
            int versionPatchIndex = 5;
            try
            {
                // A null service skips the block and reaches the final return with device still
                // null.
                if (service != null)
                {
                    device = new AeroAutoScanDevice();

                    device.Name = service.Hostname;
                    device.Mac = GetMacAddress(service.Txt[macaddressIndex].Split('=')[1]);
                    // The numeric model text is cast to ControllerType. A number with no named
                    // member gives its digits from ToString.
                    device.Model = ((ControllerType)(int.Parse((service.Txt[modelIndex].Split('=')[1])))).ToString();
                    device.Address = service.Addresses[0].ToString();
                    device.Version = string.Format("{0}.{1}.{2}", service.Txt[versionMajorIndex].Split('=')[1], service.Txt[versionMinorIndex].Split('=')[1], service.Txt[versionPatchIndex].Split('=')[1]);
                    device.Port = service.Port;
                    device.InternalId = "1234";
                    // The colon-formatted MAC serves as the device's unique identity.
                    device.UniqueId = device.Mac;
                    device.ModelType = ((ControllerType)int.Parse(service.Txt[modelIndex].Split('=')[1]));
                    return device;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("AeroAutoScanParser : parse Failed");
                Console.WriteLine(ex.Message);
                return null;
            }
            return device;
        }

        private static string GetMacAddress(string macString)
        {
            List<char> macAddress=new List<char>();
            // Adds a colon before every even index except 0. For example, "001122AABBCC" becomes
            // "00:11:22:AA:BB:CC". Text of odd length ends with a single character after the last
            // colon.
            for (int i = 0; i < macString.Length; i++)
            {
                if (i != 0)
                {
                    if (i % 2 == 0)
                    {
                        macAddress.Add(':');
                    }
                }
                macAddress.Add(macString[i]);
                
            }
            return new string(macAddress.ToArray());
        }
    }
}
