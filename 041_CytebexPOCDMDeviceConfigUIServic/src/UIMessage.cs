/*
 * Data shapes for a UI message: whether to show it, its message type, and a list of entries, each
 * with a class name, an HTML element and text strings.
 */
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.DeviceConfigUIService
{
    public class UIMessageDTO
    {
        public bool DisplayMessage { get; set; }
        public string MsgType { get; set; }
        public List<MessageObj> MessageList { get; set; }
    }

    public class MessageObj
    {
        public string ClassName { get; set; }
        public string HTMLElement { get; set; }
        public List<string> MsgString { get; set; }
    }
}
