using System;
using System.Configuration;
using System.Net;

namespace FoodServerIPUpdater
{
    /// <summary>
    /// Asks the address-echo service named by the app setting IpFinderURL for this machine's public
    /// address.
    /// </summary>
    public static class IpFinder
    {
        /// <summary>
        /// Null when the service can't be reached or answers with no address.
        /// </summary>
        public static IPAddress GetExternalIp()
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    IPAddress address;
                    if (IPAddress.TryParse(client.DownloadString(ConfigurationManager.AppSettings["IpFinderURL"]).Trim(), out address))
                        return address;
                }
            }
            catch (Exception)
            {
            }
            return null;
        }
    }
}
