using System.Collections.Generic;
using System.Text;

namespace Cytebex.POC.Common.TransportChannels.HL7TransportChannel
{
    /// <summary>
    /// MLLP framing: a message goes on the wire as VT (0x0B), the message bytes, FS (0x1C) and CR
    /// (0x0D). Decode keeps the bytes of an unfinished frame until the rest of it arrives, so one
    /// parser serves one byte stream.
    /// </summary>
    public class MllpParser
    {
        public const byte StartBlock = 0x0B;
        public const byte EndBlock = 0x1C;
        public const byte CarriageReturn = 0x0D;

        private readonly List<byte> _frame = new List<byte>();
        private bool _inFrame;

        public byte[] Encode(string message)
        {
            byte[] body = Encoding.UTF8.GetBytes(message);
            byte[] frame = new byte[body.Length + 3];
            frame[0] = StartBlock;
            body.CopyTo(frame, 1);
            frame[frame.Length - 2] = EndBlock;
            frame[frame.Length - 1] = CarriageReturn;
            return frame;
        }

        public List<string> Decode(byte[] buffer)
        {
            List<string> messages = new List<string>();

            lock (_frame)
            {
                foreach (byte b in buffer)
                {
                    if (b == StartBlock)
                    {
                        // A start block inside a frame drops the unfinished frame.
                        _frame.Clear();
                        _inFrame = true;
                    }
                    else if (_inFrame)
                    {
                        if (b == EndBlock)
                        {
                            messages.Add(Encoding.UTF8.GetString(_frame.ToArray()));
                            _frame.Clear();
                            _inFrame = false;
                        }
                        else
                        {
                            _frame.Add(b);
                        }
                    }
                    // Bytes outside a frame, such as the CR after FS, are skipped.
                }
            }

            return messages;
        }
    }
}
