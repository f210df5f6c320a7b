using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace BRIDATO.Util
{
    internal partial class ACDDNS
    {
        /// <summary>
        /// Resolves a host name to the addresses of one family through the framework's resolver,
        /// which works under Mono too (GetAddrInfoW exists only in Windows' ws2_32). The canonical
        /// name asked with AI_CANONNAME is the resolved host name.
        /// </summary>
        private static SocketError TryGetAddrInfo(string name, AddressInfoHints flags, AddressFamily family, out IPHostEntry hostinfo)
        {
            hostinfo = null;
            try
            {
                IPHostEntry entree = Dns.GetHostEntry(name);
                IPAddress[] adresses = entree.AddressList.Where(T => T.AddressFamily == family).ToArray();
                if (adresses.Length == 0)
                    return SocketError.HostNotFound;
                hostinfo = new IPHostEntry
                {
                    HostName = (flags & AddressInfoHints.AI_CANONNAME) != 0 ? entree.HostName : name,
                    Aliases = entree.Aliases,
                    AddressList = adresses
                };
                return SocketError.Success;
            }
            catch (SocketException e)
            {
                return e.SocketErrorCode;
            }
            catch (ArgumentException)
            {
                return SocketError.HostNotFound;
            }
        }
    }
}
