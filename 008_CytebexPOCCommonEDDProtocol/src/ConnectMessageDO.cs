using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.EDDProtocol
{
    /// <summary>
    /// CONNECT message DO
    /// </summary>
    public class ConnectMessageDO : EDDMessageDO
    {
        /// <summary>
        /// The constructor fixes Name to the command word that the translator writes and matches
        /// on, so it must stay equal to the text on the wire.
        /// </summary>
        public ConnectMessageDO()
        {
            Name = "CONNECT";
        }
        /// <summary>
        /// Port
        /// </summary>
        public int Port { get; set; }
    }
}
