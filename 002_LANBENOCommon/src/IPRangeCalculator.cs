/*
 * Expands a network address and prefix length into its usable host addresses, leaving out the
 * network and broadcast addresses. An unparsable address yields an empty array, and a /32 yields
 * the address itself.
 */
using System;
using System.Net;
using System.Linq;
using System.Collections.Generic;
namespace LANBENO.Common
{
    public static class IPRangeCalculator
    {
        public static String[] GetHostAddresses(String Network, int MaskLength)
        {
            var retlist = new List<String>(0);
            // Remove unnecessary whitespace
            Network = Network.Trim();
            IPAddress addr;
            if (IPAddress.TryParse(Network, out addr))
            {
                if (MaskLength == 32) { retlist.Add(Network); }
                else 
                {  
                    // Translate the mask length into a native uint32
                    UInt32 mask = ~(UInt32.MaxValue >> MaskLength);

                    // Translate the network address into an unsigned integer we can perform bitmath against.
                    byte[] addrbytes = addr.GetAddressBytes();
                    // Address bytes arrive in network order, so on little-endian hosts they are
                    // reversed to make the first octet the most significant.
                    UInt32 netaddr = BitConverter.IsLittleEndian ? 
                        BitConverter.ToUInt32(addrbytes.Reverse().ToArray(), 0) : 
                        BitConverter.ToUInt32(addrbytes, 0);
                    // Holds the host bits of the given address; any set bit means it is not a
                    // network base, and a FormatException is thrown.
                    UInt32 netmask = netaddr & ~mask;
                    if (netmask == 0)
                    {
                        for (uint i = 1; i <= ~mask - 1; i++)
                        {
                            var tmpadddr =  netaddr + i;
                            var tmpbytes = BitConverter.IsLittleEndian ? BitConverter.GetBytes(tmpadddr).Reverse().ToArray() : BitConverter.GetBytes(tmpadddr);
                            var bcaddr = new IPAddress(tmpbytes);
                            retlist.Add(bcaddr.ToString());
                        }
                    } else { throw new FormatException("Inconsistent network address and mask length : " + Network + "/" + MaskLength); }
                }

            }
            return retlist.ToArray();
        }
    }
}
