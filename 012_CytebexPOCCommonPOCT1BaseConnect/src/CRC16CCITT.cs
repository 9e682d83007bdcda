/*
 * Computes a 16-bit CCITT CRC over the UTF-8 bytes of a string, starting from 0xFFFF with no final
 * inversion; null or empty input throws instead of returning the initial value.
 */
namespace Cytebex.POC.Common.POCT1BaseConnector
{
    using System;
    using System.Text;
    
    public class CRC16CCITT
    {
        public static ushort Calculate(string data)
        {
            if (string.IsNullOrEmpty(data))
            {
                throw new System.Exception("Invalid argument was passed into CRC16CCITT.Calculate()");
            }

            byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(data);

            ushort crc = 0xffff;
            for (int i = 0; i < byteArray.Length; i++)
            {
                // Table-free byte step: the shifts by 12, 5 and 0 apply the polynomial 0x1021.
                ushort tmp = (ushort)((crc >> 8) ^ byteArray[i]);
                tmp ^= (ushort)(tmp >> 4);
                crc = (ushort)((crc << 8) ^ (tmp << 12) ^ (tmp << 5) ^ tmp);
            }
            return crc;
        }
    }
}
