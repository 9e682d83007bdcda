using System.ServiceModel;

using Cytebex.POC.Framework;
namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// IQCManager
    /// QC only support
    /// </summary>
    public interface IQCTestRecordMgr
    {
        /// <summary>
        /// Takes a QCRecordDO but returns a TestRecordDO.
        /// </summary>
        [OperationContract]
        TestRecordDO Add(QCRecordDO record);
    }
}
