/*
 * Declares four ADT message type codes as an enum for the simulator.
 */
namespace Cytebex.POC.Common.SQLDataSimulator
{
    public enum ADTMsgType { A01 , A02 , A03 , A08 }
}
