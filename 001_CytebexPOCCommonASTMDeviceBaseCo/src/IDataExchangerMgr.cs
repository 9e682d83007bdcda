
/*
 * Two boolean-returning operations on an ASTM result group: saving test results and converting its
 * DTOs.
 */
namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    /// <summary>
    /// IDataExchangerMgr
    /// </summary>
    public interface IDataExchangerMgr
    {
        bool SaveTestResults(ASTMMessageResultGroupDTO testResult);

        bool ConvertDtosToInput(ASTMMessageResultGroupDTO msgResultGroupDTO);
    }
}
