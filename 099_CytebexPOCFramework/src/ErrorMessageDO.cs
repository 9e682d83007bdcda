/*
 * Describes an error event: its text, the exception raised, the message involved and a reason
 * code.
 */
using System;

namespace Cytebex.POC.Framework
{
    public class ErrorMessageDO : EventMessageDO
    {
        public String ErrorText { get; set; }

        public Exception OriginalException { get; set; }

        public MessageDO OriginalMessage { get; set; }

        public ErrorReason Reason { get; set; }
    }
}
