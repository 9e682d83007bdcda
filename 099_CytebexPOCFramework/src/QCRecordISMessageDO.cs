namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Represents a QC record message object
    /// </summary>
    public class QCRecordISMessageDO : BaseISMessageDO
    {
        /// <summary>
        /// The qc record object
        /// </summary>
        public QCRecordDO QCRecord { get; set; }
    }
}
