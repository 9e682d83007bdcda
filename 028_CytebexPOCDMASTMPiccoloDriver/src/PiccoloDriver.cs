using Cytebex.POC.Common.ASTMDeviceBaseConnector;
using Cytebex.POC.Common.Utilities.Logger;

namespace Cytebex.POC.DM.ASTMPiccoloDriver
{
    /// <summary>
    /// A general data download tool, which monitor port and receive data. Then translate ASTM data to common resultDTO. 
    /// </summary>
    public class PiccoloDriver : IASTMDriver
    {
        /// <summary>
        /// This name must match the mapping file that is deployed with the driver.
        /// </summary>
        private const string _MappingFileName = "PiccoloMappingTable.xml";//It must be consistent with the file in Deployment folder.
        private DMLogger _logger;

        /// <summary>
        /// A new exchanger is created for each message, so the device cached on it lasts only for
        /// this message.
        /// </summary>
        public bool ProcessASTMDTO(ASTMMessageResultGroupDTO msgResultGroupDTO, DMLogger logger)
        {
            IDataExchangerMgr dataMgr = new PiccoloDataExhangerMgr(logger);
            return dataMgr.ConvertDtosToInput(msgResultGroupDTO);
        }

        public string MappingFileName
        {
            get { return _MappingFileName; }
            // Assignments are ignored, so the name stays fixed.
            set { }
        }
    }
}
