/*
 * An exception type that carries its message text, plus a settable OriginalCommand property
 * holding a command message.
 */
using System;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.ClientComm
{
	public class CommandTimeoutException : System.Exception
	{
        public CommandTimeoutException(string message) : base(message)
        {
            
        }
		public CommandMessageDO OriginalCommand { get; set; }
	}
}
