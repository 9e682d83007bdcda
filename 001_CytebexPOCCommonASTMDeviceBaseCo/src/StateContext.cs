using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using Cytebex.POC.Common.Utilities.Logger;

namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    /// <summary>
    /// Shared state of the ASTM low-level (E1381) link that the state processors read and change:
    /// the current state, the triggering events, the timeout timer, the frames being sent and the
    /// records being received. It also builds and checks the frames and sends through the channel.
    /// </summary>
    public class StateContext
    {
        private readonly ASTMServerChannel _channel;

        public StateContext(ASTMServerChannel channel)
        {
            _channel = channel;
            ReceivedFrames = string.Empty;
        }

        public event EventHandler<ASTMMessageReceivedEventArgs> MessageReceivedEvent;

        public event EventHandler<OutgoingMessageSentEventArgs> MessageSentEvent;

        public LowLevelStates CurrentState { get; set; }

        public ConcurrentDictionary<StateEvents, ManualResetEvent> TriggeringEventDictionary { get; set; }

        public System.Timers.Timer TimeoutTimer { get; set; }

        public DMLogger Logger
        {
            get { return _channel.Logger; }
        }

        #region Sending

        /// <summary>
        /// Records to send, one a frame (a record longer than a frame is split into sub-frames).
        /// </summary>
        public List<string> PendingMessages { get; set; }

        /// <summary>
        /// Index of the record being sent; -1 before the first.
        /// </summary>
        public int PendingMessageIndex { get; set; }

        /// <summary>
        /// The rest of a record that was too long for one frame, sent in the following frames.
        /// </summary>
        public List<string> PendingSubFrames { get; set; }

        /// <summary>
        /// The whole frame last sent, kept so that a NAK resends it unchanged.
        /// </summary>
        public string PendingFrame { get; set; }

        public int ResendCount { get; set; }

        /// <summary>
        /// Counts NAKs and timeouts to the ENQ that bids for the line.
        /// </summary>
        public int LineBidRetryCount { get; set; }

        /// <summary>
        /// Number of the last frame sent, 0 to 7; a send starts from 0 so the first frame is 1.
        /// </summary>
        public byte FrameNumber { get; set; }

        #endregion

        #region Receiving

        /// <summary>
        /// The last text the channel delivered: one control character or one whole frame.
        /// </summary>
        public string ReceivedMessage { get; set; }

        /// <summary>
        /// Whole records received (each ending in CR), handed on at EOT or on timeout.
        /// </summary>
        public List<string> ReceivedMessages { get; set; }

        /// <summary>
        /// Text of the record being received whose frames have not yet ended it.
        /// </summary>
        public string ReceivedFrames { get; set; }

        /// <summary>
        /// Number the next frame from the sender must carry.
        /// </summary>
        public byte ExpectedFrameNumber { get; set; }

        #endregion

        public void SendControlCharacter(char character)
        {
            _channel.Send(character.ToString());
        }

        public void SendChannelMessage(string message)
        {
            _channel.Send(message);
        }

        /// <summary>
        /// Starts the one-shot timeout timer again with the given time in milliseconds.
        /// </summary>
        public void ResetTimeoutTimer(int milliseconds)
        {
            TimeoutTimer.Enabled = false;
            TimeoutTimer.Interval = milliseconds;
            TimeoutTimer.Enabled = true;
        }

        public void StopTimeoutTimer()
        {
            TimeoutTimer.Enabled = false;
        }

        /// <summary>
        /// Hands a copy of the received records on, so that a later transfer can reuse the list.
        /// </summary>
        public void RaiseMessageReceivedEvent(bool status)
        {
            if (MessageReceivedEvent != null)
            {
                MessageReceivedEvent(this, new ASTMMessageReceivedEventArgs(new List<string>(ReceivedMessages), status));
            }
        }

        public void RaiseMessageSentEvent(ASTMSendStatus status)
        {
            if (MessageSentEvent != null)
            {
                MessageSentEvent(this, new OutgoingMessageSentEventArgs(status));
            }
        }

        /// <summary>
        /// Moves to the next frame number (7 wraps to 0) and frames the text:
        /// STX, frame number digit, text, ETB (more frames follow) or ETX (last frame), two
        /// checksum characters, CR, LF.
        /// </summary>
        public string BuildFrame(string text, bool lastFrame)
        {
            FrameNumber = (byte)(FrameNumber >= ASTMConstants.LastFrameNumber ? ASTMConstants.InitialFrameNumber : FrameNumber + 1);

            string body = (char)(ControlCharacters._CHARACTER_0 + FrameNumber) + text
                          + (char)(lastFrame ? ControlCharacters._ETX : ControlCharacters._ETB);

            return (char)ControlCharacters._STX + body + GetChecksum(body)
                   + (char)ControlCharacters._CR + (char)ControlCharacters._LF;
        }

        /// <summary>
        /// The frame checksum: the sum of the characters from the frame number to the end
        /// character (ETB or ETX) inclusive, modulo 256, as two upper-case hex digits.
        /// For example "1A" + ETX gives 49 + 65 + 3 = 117, so "75".
        /// </summary>
        public static string GetChecksum(string body)
        {
            int sum = 0;
            foreach (char character in body)
            {
                sum += character;
            }

            return (sum % 256).ToString("X2");
        }

        /// <summary>
        /// Checks a received frame: STX first, a frame number digit, the end character followed by
        /// the right checksum, then CR LF. Gives the frame number, the text between number and end
        /// character, and whether it was the last frame (ETX) of its record.
        /// </summary>
        public static bool VerifyFrame(string frame, out byte frameNumber, out string text, out bool lastFrame)
        {
            frameNumber = byte.MaxValue;
            text = null;
            lastFrame = false;

            // STX, number, end character, two checksum characters, CR and LF at the least.
            if (frame == null || frame.Length < ASTMConstants.FrameOverhead || frame[0] != (char)ControlCharacters._STX)
            {
                return false;
            }

            int endIndex = frame.Length - 5;
            char endCharacter = frame[endIndex];
            if ((endCharacter != (char)ControlCharacters._ETX && endCharacter != (char)ControlCharacters._ETB)
                || frame[frame.Length - 2] != (char)ControlCharacters._CR
                || frame[frame.Length - 1] != (char)ControlCharacters._LF)
            {
                return false;
            }

            string body = frame.Substring(1, endIndex);
            if (string.Compare(GetChecksum(body), frame.Substring(endIndex + 1, 2), StringComparison.OrdinalIgnoreCase) != 0)
            {
                return false;
            }

            int number = frame[1] - (char)ControlCharacters._CHARACTER_0;
            if (number < ASTMConstants.InitialFrameNumber || number > ASTMConstants.LastFrameNumber)
            {
                return false;
            }

            frameNumber = (byte)number;
            text = frame.Substring(2, endIndex - 2);
            lastFrame = endCharacter == (char)ControlCharacters._ETX;
            return true;
        }

        /// <summary>
        /// Adds the received text of a frame to the record being received; text that ends in CR
        /// closes its records (a frame may hold more than one), which are kept with their CR.
        /// </summary>
        public void AddReceivedText(string text)
        {
            ReceivedFrames += text;
            if (ReceivedFrames.EndsWith("\r", StringComparison.Ordinal))
            {
                foreach (string record in ReceivedFrames.Split(new[] { '\r' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    ReceivedMessages.Add(record + "\r");
                }

                ReceivedFrames = string.Empty;
            }
        }
    }
}
