/*
 * Computes a 16-bit CRC over the UTF-8 bytes of a string, and throws a plain Exception on null or
 * empty input; the operator, patient and lot list builders use it to checksum concatenated ID
 * strings.
 */
using System;
using System.Text;

namespace Cytebex.POC.DM.DragonflyConnectivity
{
    public class CRC16CCITT
    {
        public static ushort Calculate(string data)
        {
            if (string.IsNullOrEmpty(data))
            {
                throw new Exception("Invalid argument was passed into CRC16CCITT.Calculate()");
            }
            byte[] input = Encoding.UTF8.GetBytes(data);
            
            // Implement CRC-16 CCITT True (CRC-CCITT) algorithm that the analyzer uses to calculate CRC
            ushort crc = 65535;             // Initial value

            for (int i = 0; i < input.Length; i++)
            {
                // Folds each input byte into the high byte of the running CRC, and the shifts by
                // 12, 5 and 0 below apply the 0x1021 polynomial without a lookup table.
                ushort temp = (ushort)((crc >> 8) ^ input[i]);
                temp = (ushort)(temp ^ (temp >> 4));
                
                crc = (ushort)((crc << 8) ^ (temp << 12) ^ (temp << 5) ^ temp);                
            }

            return crc;
        }
    }
}
