/*
 * Resolves a host name or address literal to one IPv4 or IPv6 address string through the Winsock
 * GetAddrInfoW call, and returns an empty string instead of throwing when nothing usable comes
 * back. GetIpv4ByName and GetIpv6ByName first try to parse the input as a literal. If that fails,
 * they call GetAddrInfoIpv4 or GetAddrInfoIpv6, which turn a non-success SocketError into a
 * SocketException that the public methods catch. The native result list is held in
 * SafeFreeAddrInfo, and each instance makes its own WSAStartup call and its own WSACleanup call
 * around freeing that list.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using Microsoft.Win32.SafeHandles;

namespace BRIDATO.Util
{
    internal partial class ACDDNS
    {
        private const string WS2_32 = "ws2_32.dll";

        internal static IPEndPoint IPEndPoint_Any = new IPEndPoint(IPAddress.Any, 0);
        internal static IPEndPoint IPEndPoint_IPv6Any = new IPEndPoint(IPAddress.IPv6Any, 0);

        /// <summary>
        /// Owns the addrinfo list returned by GetAddrInfoW; a handle of zero or -1 counts as
        /// invalid, so ReleaseHandle runs only for a real list.
        /// </summary>
        internal sealed class SafeFreeAddrInfo : SafeHandleZeroOrMinusOneIsInvalid
        {
            /// <summary>
            /// The interop marshaler builds the instance through this private constructor when it
            /// fills the out parameter of GetAddrInfoW. Winsock counts startups, so this WSAStartup
            /// is balanced by the single WSACleanup in ReleaseHandle.
            /// </summary>
            private SafeFreeAddrInfo()
                : base(true)
            {
                WSAData wsaData = default(WSAData);
                ACDDNS.WSAStartup(514, out wsaData);
            }

            internal static int GetAddrInfo(string nodename, string servicename, ref AddressInfo hints, out SafeFreeAddrInfo outAddrInfo)
            {
                return SafeNetHandlesXPOrLater.GetAddrInfoW(nodename, servicename, ref hints, out outAddrInfo);
            }

            /// <summary>
            /// The list is freed before the cleanup that balances the constructor's startup;
            /// returning true reports the release as done.
            /// </summary>
            protected override bool ReleaseHandle()
            {
                SafeNetHandlesXPOrLater.freeaddrinfo(handle);
                ACDDNS.WSACleanup();
                return true;
            }
        }

        /// <summary>
        /// Passed by ref as the hints for GetAddrInfoW and read back through ai_next pointers, so
        /// field order and types have to follow the native addrinfo layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        internal struct AddressInfo
        {
            internal AddressInfoHints ai_flags;
            internal AddressFamily ai_family;
            internal SocketType ai_socktype;
            internal ProtocolFamily ai_protocol;
            internal int ai_addrlen;
            internal unsafe sbyte* ai_canonname;
            internal unsafe byte* ai_addr;
            internal unsafe AddressInfo* ai_next;
        }

        /// <summary>
        /// Values are the native AI_* flag bits and may be combined; the lookup here passes only
        /// AI_CANONNAME.
        /// </summary>
        [Flags]
        internal enum AddressInfoHints
        {
            AI_PASSIVE = 0x1,
            AI_CANONNAME = 0x2,
            AI_NUMERICHOST = 0x4,
            AI_FQDN = 0x020000,
        }

        [SuppressUnmanagedCodeSecurity]
        internal static class SafeNetHandlesXPOrLater
        {
            [DllImport("ws2_32.dll", CharSet = CharSet.Unicode, ExactSpelling = true, SetLastError = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
            internal static extern int GetAddrInfoW([In] string nodename, [In] string servicename, [In] ref ACDDNS.AddressInfo hints, out SafeFreeAddrInfo handle);

            [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
            [DllImport("ws2_32.dll", ExactSpelling = true, SetLastError = true)]
            internal extern static void freeaddrinfo([In] IntPtr info);
        }

        [DllImport("ws2_32.dll", CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true, SetLastError = true)]
        internal static extern SocketError WSAStartup([In] short wVersionRequested, out WSAData lpWSAData);

        [DllImport("ws2_32.dll", SetLastError = true)]
        internal static extern SocketError WSACleanup();

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        internal struct WSAData
        {
            internal short wVersion;
            internal short wHighVersion;
            /// <summary>
            /// These sizes are the fixed character buffers of the native WSADATA; ByValTStr copies
            /// each buffer in as a string.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
            internal string szDescription;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 129)]
            internal string szSystemStatus;
            internal short iMaxSockets;
            internal short iMaxUdpDg;
            internal IntPtr lpVendorInfo;
        }

        internal static string GetIpv4ByName(string hostName)
        {

            if (IPAddress.TryParse(hostName, out IPAddress ip))
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                    return ip.ToString();
                return string.Empty;
            }

            // Resolution failures arrive as SocketException from GetAddrInfoIpv4; the catch turns
            // those and any other error into an empty string, so callers test for empty rather
            // than catching.
            try
            {
                IPHostEntry ipo = GetAddrInfoIpv4(hostName);

                if (ipo?.AddressList == null || ipo.AddressList.Length < 1)
                    return string.Empty;

                return ipo.AddressList[0].ToString(); ;

            }
            catch
            {
                return string.Empty;
            }
        }

        internal static string GetIpv6ByName(string hostName)
        {
            if (IPAddress.TryParse(hostName, out IPAddress ip))
            {
                if (ip.AddressFamily == AddressFamily.InterNetworkV6)
                    return ip.ToString();

                return ip.MapToIPv6().ToString();
            }

            try
            {
                IPHostEntry ipo = GetAddrInfoIpv6(hostName);

                if (ipo?.AddressList == null || ipo.AddressList.Length < 1)
                    return string.Empty;

                return ipo.AddressList[0].ToString(); ;

            }
            catch
            {
                return string.Empty;
            }
        }


        private static IPHostEntry GetAddrInfoIpv6(string name)
        {
            SocketError socketerror = TryGetAddrInfo(name, AddressFamily.InterNetworkV6, out IPHostEntry hostinfo);
            // A non-success code is thrown as a SocketException carrying that code; hostinfo is
            // returned only on success.
            if (socketerror != SocketError.Success)
            {
                throw new SocketException((int)socketerror);
            }

            return hostinfo;
        }

        private static IPHostEntry GetAddrInfoIpv4(string name)
        {
            SocketError socketerror = TryGetAddrInfo(name, AddressFamily.InterNetwork, out IPHostEntry hostinfo);
            if (socketerror != SocketError.Success)
            {
                throw new SocketException((int)socketerror);
            }

            return hostinfo;
        }

        private static SocketError TryGetAddrInfo(string name, AddressFamily family, out IPHostEntry hostinfo)
        {
            // Fixes the hint flags to AI_CANONNAME, so both lookups ask for the canonical name
            // along with the addresses.
            return TryGetAddrInfo(name, AddressInfoHints.AI_CANONNAME, family, out hostinfo);
        }
    }
}
