// Stand-in for Unity's SystemInfo: a device id stable per machine and user, and plain device facts.
using System;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public static class SystemInfo
    {
        private static string s_DeviceId;

        public static string deviceUniqueIdentifier
        {
            get
            {
                if (s_DeviceId == null)
                {
                    byte[] hash = SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
                    s_DeviceId = Convert.ToHexString(hash).ToLowerInvariant();
                }
                return s_DeviceId;
            }
        }

        public static string operatingSystem
        {
            get { return Environment.OSVersion.ToString(); }
        }
    }
}
