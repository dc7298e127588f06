/*
 * Gathers a hardware fingerprint through WMI: a processor ID, a network adapter MAC address and
 * the machine name, returned as one tuple. Both helpers scan every query result and keep the last
 * one, so the final match wins and no match leaves an empty string.
 */
using System.Management;

namespace Core.ClientService.Client
{
    public static class HardwareHelper
    {
        public static (string cpuSerialNumber, string netCardMacAddress, string machineName) GetHardwareInformation()
        {
            var macAddress = GetNetCardMacAddress();
            return (GetCpuSerialNumber() ?? "",
                    macAddress,
                    System.Environment.MachineName);
        }

        private static string GetNetCardMacAddress()
        {
            // Filters out adapters that have no MAC address and those whose manufacturer is
            // Microsoft.
            var macs = new ManagementObjectSearcher("SELECT * FROM Win32_NetworkAdapter WHERE ((MACAddress Is Not NULL) AND (Manufacturer <> 'Microsoft'))");
            var macAddress = string.Empty;
            foreach (var mac in macs.Get())
            {
                macAddress = ((ManagementObject)mac)["MACAddress"].ToString().Trim();
            }
            return macAddress;
        }
        private static string GetCpuSerialNumber()
        {
            string cpuSerialNumber = string.Empty;//cpu序列号
            var msc = new ManagementObjectSearcher("Select * From Win32_Processor");
            foreach (ManagementObject cpuinfo in msc.Get())
            {
                cpuSerialNumber = cpuinfo["ProcessorId"].ToString().Trim();
            }
            return cpuSerialNumber;
        }
    }
}
