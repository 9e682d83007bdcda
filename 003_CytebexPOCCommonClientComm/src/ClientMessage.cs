/*
 * Holds a framework MessageDO together with a string method-name tag.
 */
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.ClientComm
{
	public class ClientMessage
	{
		#region Properties

				public MessageDO Message { get; set; }
		public string MethodNameTag { get; set; }

		#endregion
	}
}
