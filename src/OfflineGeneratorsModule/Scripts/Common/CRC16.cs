/*
 * Computes a 16-bit CRC over bytes or a hex string using a lookup table built once in the static
 * constructor. It can also brute-force a byte sequence of a given length whose CRC matches a
 * target. ComputeChecksum works least-significant-bit first, starting from 0xFFFF with no final
 * XOR. FindOriginalBytes tries combinations through the recursive TryFindOriginalBytes.
 */
using System;
using System.Linq;

namespace SolreTec.Common.Tools
{
    public class CRC16
    {
        private static readonly ushort[] crc16Table;
        private const ushort polynomial = 0xA001; // Standard CRC-16 polynomial

        /// <summary>
        /// Fills entry i with the remainder of byte i, shifted out bit by bit against the reflected
        /// polynomial, so ComputeChecksum can process a whole byte per lookup.
        /// </summary>
        static CRC16()
        {
            crc16Table = new ushort[256];
            for (ushort i = 0; i < crc16Table.Length; ++i)
            {
                ushort value = 0;
                ushort temp = i;
                for (byte j = 0; j < 8; ++j)
                {
                    if (((value ^ temp) & 0x0001) != 0)
                    {
                        value = (ushort)((value >> 1) ^ polynomial);
                    }
                    else
                    {
                        value >>= 1;
                    }
                    temp >>= 1;
                }
                crc16Table[i] = value;
            }
        }

       
        
        /// <summary>
        /// Reads two characters per byte at even offsets, so "0AFF" gives {0x0A, 0xFF}. An odd
        /// length fails on the last Substring, and a non-hex pair throws FormatException.
        /// </summary>
        public static byte[] HexStringToByteArray(string hex) {
            return Enumerable.Range(0, hex.Length)
                .Where(x => x % 2 == 0)
                .Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
                .ToArray();
        }
        
        public static ushort ComputeChecksum(string str)
        {
            return ComputeChecksum(HexStringToByteArray(str));
        }
        
        public static ushort ComputeChecksum(byte[] bytes)
        {
            ushort crc = 0xFFFF;
            foreach (var b in bytes)
            {
                byte tableIndex = (byte)((crc ^ b) & 0xFF);
                crc = (ushort)((crc >> 8) ^ crc16Table[tableIndex]);
            }
            return crc;
        }
        
        /// <summary>
        /// Tries up to possibleValues.Length to the power byteLength combinations; for example, 4
        /// candidates over 3 bytes is 64 checks. Returns the first match in candidate order, or
        /// null if none matches.
        /// </summary>
        public static byte[] FindOriginalBytes(ushort targetCrc, int byteLength, byte[] possibleValues)
        {
            byte[] possibleBytes = new byte[byteLength];
            if (TryFindOriginalBytes(possibleBytes, 0, targetCrc, possibleValues))
            {
                return possibleBytes;
            }

            // If no solution is found, return null
            return null;
        }

        private static bool TryFindOriginalBytes(byte[] bytes, int index, ushort targetCrc, byte[] possibleValues)
        {
            if (index >= bytes.Length)
            {
                // If all bytes are set, check the CRC
                return ComputeChecksum(bytes) == targetCrc;
            }

            foreach (byte possibleValue in possibleValues)
            {
                bytes[index] = possibleValue;

                if (TryFindOriginalBytes(bytes, index + 1, targetCrc, possibleValues))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
