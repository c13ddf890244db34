/*
 * Message numbers of the middleware protocol, held in network byte order
 * */

using System.Net;

namespace App.Embedded
{
    /// <summary>
    /// the message numbers exchanged with the middleware component
    /// </summary>
    public static class ProtocolConstants
    {
        /// <summary>
        /// numbers to send: the two bytes of each value are the number in network byte order
        /// </summary>
        public static class HostToNetworkValues
        {
            /// <summary>
            /// Each value holds the number's two bytes in network (big-endian) order.
            /// ProtocolChannel.send(short) writes those bytes as they are, framed by the 4-byte
            /// length 00 00 00 02.
            /// </summary>
            public static readonly short HostToNetwork2 = IPAddress.HostToNetworkOrder((short)2);
            public static readonly short HostToNetwork18 = IPAddress.HostToNetworkOrder((short)18);
            public static readonly short HostToNetwork20 = IPAddress.HostToNetworkOrder((short)20);
            public static readonly short HostToNetwork22 = IPAddress.HostToNetworkOrder((short)22);
            public static readonly short HostToNetwork23 = IPAddress.HostToNetworkOrder((short)23);
            public static readonly short HostToNetwork24 = IPAddress.HostToNetworkOrder((short)24);
            public static readonly short HostToNetwork25 = IPAddress.HostToNetworkOrder((short)25);
            public static readonly short HostToNetwork26 = IPAddress.HostToNetworkOrder((short)26);
            public static readonly short HostToNetwork27 = IPAddress.HostToNetworkOrder((short)27);
            public static readonly short HostToNetwork28 = IPAddress.HostToNetworkOrder((short)28);
            public static readonly short HostToNetwork30 = IPAddress.HostToNetworkOrder((short)30);
            public static readonly short HostToNetwork31 = IPAddress.HostToNetworkOrder((short)31);
            public static readonly short HostToNetwork32 = IPAddress.HostToNetworkOrder((short)32);
            public static readonly short HostToNetwork48 = IPAddress.HostToNetworkOrder((short)48);
            public static readonly short HostToNetwork49 = IPAddress.HostToNetworkOrder((short)49);
            public static readonly short HostToNetwork50 = IPAddress.HostToNetworkOrder((short)50);
            public static readonly short HostToNetwork52 = IPAddress.HostToNetworkOrder((short)52);
            /// <summary>
            /// On a little-endian host, 144 (0x0090) becomes 0x9000, which is -28672 as a short.
            /// The sign does not matter because only the two bytes are compared or sent.
            /// </summary>
            public static readonly short HostToNetwork144 = IPAddress.HostToNetworkOrder((short)144);
            public static readonly short HostToNetwork145 = IPAddress.HostToNetworkOrder((short)145);
            public static readonly short HostToNetwork146 = IPAddress.HostToNetworkOrder((short)146);
            public static readonly short HostToNetwork147 = IPAddress.HostToNetworkOrder((short)147);
            public static readonly short HostToNetwork160 = IPAddress.HostToNetworkOrder((short)160);
            public static readonly short HostToNetwork161 = IPAddress.HostToNetworkOrder((short)161);
            public static readonly short HostToNetwork162 = IPAddress.HostToNetworkOrder((short)162);
            public static readonly short HostToNetwork163 = IPAddress.HostToNetworkOrder((short)163);
            public static readonly short HostToNetwork179 = IPAddress.HostToNetworkOrder((short)179);
            /// <summary>
            /// On a little-endian host 254 becomes -512 and 255 becomes -256. On a big-endian host
            /// every value stays the number itself.
            /// </summary>
            public static readonly short HostToNetwork254 = IPAddress.HostToNetworkOrder((short)254);
            public static readonly short HostToNetwork255 = IPAddress.HostToNetworkOrder((short)255);
            //sent when the report to archive is missing
            public static readonly short HostToNetwork224 = IPAddress.HostToNetworkOrder((short)224);
        }

        /// <summary>
        /// numbers received, compared with the raw two bytes the server sent
        /// </summary>
        public static class NetworkToHostValues
        {
            /// <summary>
            /// For shorts, NetworkToHostOrder swaps bytes just as HostToNetworkOrder does. On a
            /// little-endian host 32 becomes 8192 (0x2000). That is what BitConverter.ToInt16 gives
            /// for the received bytes 00 20, so a reply can be matched without converting it.
            /// </summary>
            public static readonly short NetworkToHost32 = IPAddress.NetworkToHostOrder((short)32);
            public static readonly short NetworkToHost33 = IPAddress.NetworkToHostOrder((short)33);
            public static readonly short NetworkToHost161 = IPAddress.NetworkToHostOrder((short)161);
            /// <summary>
            /// 176 becomes 0xB000 (-20480) on a little-endian host. A value the server sent in host
            /// order would match none of these.
            /// </summary>
            public static readonly short NetworkToHost176 = IPAddress.NetworkToHostOrder((short)176);
        }
    }
}
