/*
 * Computes a 16-bit CRC over the UTF-8 bytes of a string, using the CCITT polynomial 0x1021, a
 * starting value of 0xFFFF and no final XOR.
 */
using System;
using System.Text;

namespace Cytebex.POC.DM.CysaVex
{
    public class CRC16CCITT
    {
        public static ushort Calculate(string data)
        {
            // Null or empty input throws, so callers must handle the empty case themselves.
            if (string.IsNullOrEmpty(data))
            {
                throw new Exception("Invalid argument was passed into CRC16CCITT.Calculate()");
            }

            byte[] bytes = Encoding.UTF8.GetBytes(data);

            ushort crc = 0xFFFF;
            for (int i = 0; i < bytes.Length; ++i)
            {
                ushort octet = (ushort)((ushort)((ushort)(crc >> 8) ^ bytes[i]));
                octet = (ushort)(octet ^ (ushort)(octet >> 4));
                crc = (ushort)((ushort)(crc << 8) ^ (ushort)(octet << 12) ^ (ushort)(octet << 5) ^ octet);
            }
            return crc;
        }
    }
}
