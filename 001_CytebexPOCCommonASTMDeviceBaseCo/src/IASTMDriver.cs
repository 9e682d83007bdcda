/*
 * Contract for drivers that hold a mapping file name and process ASTM result groups.
 */
using Cytebex.POC.Common.Utilities.Logger;
using Cytebex.POC.DM.AppCacheMgmt;

namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    public interface IASTMDriver
    {
        string MappingFileName { get; set; }

        bool ProcessASTMDTO(ASTMMessageResultGroupDTO msgResultGroupDTO, DMLogger logger);
    }
}
