/*
 * Holds the model names of the simulated devices as string constants, for code that sets or
 * compares a device's model by name.
 */
namespace Cytebex.POC.Common.SQLDataSimulator
{
    public class DeviceModelType
    {
        public const string IVISHem = "IVIS-Hem";
        public const string ISTAT300 = "i-STAT300";
        public const string ISTAT400 = "i-STAT400";
        public const string Telvimex = "Telvimex";
        public const string iSTATDL = "i-STATDL";
    }
}
