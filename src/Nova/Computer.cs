using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;

namespace Nova
{
    /// <summary>
    /// 本机信息
    /// </summary>
    public static class Computer
    {
        /// <summary>
        /// Adds the MAC address of each network interface of this machine (not the loopback, each
        /// once) to <paramref name="macList"/>, created when null, in the form "0A-1B-2C-3D-4E-5F"
        /// that the authorised MAC lists use.
        /// </summary>
        public static void GetMacAddress(ref List<string> macList)
        {
            if (macList == null)
            {
                macList = new List<string>();
            }
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (nic.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                    continue;
                byte[] bytes = nic.GetPhysicalAddress().GetAddressBytes();
                if (bytes.Length != 6 || Array.TrueForAll(bytes, b => b == 0))
                    continue;
                string[] parts = new string[bytes.Length];
                for (int i = 0; i < bytes.Length; i++)
                {
                    parts[i] = bytes[i].ToString("X2");
                }
                string mac = string.Join("-", parts);
                if (!macList.Contains(mac))
                {
                    macList.Add(mac);
                }
            }
        }
    }
}
