///<summary>
/// 
/// QCC Record data transfer object.
/// This class inherits the BaseDO class
/// 
/// Reference:
///     Communication Protocol Specification v0.9.13
/// 
/// History:
///     Mar.6th, 2012: Refactor this class base on the specification
///</summary>
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
	/// <summary>
	/// This class represent the Quality Control Test. It includes QCC or I-QC, Bench or QC record.
	/// 
	/// Mar.7, 2012
	/// </summary>
    public class QCCReportByLocOprDDO : BaseDO
	{
        /// <summary>
        /// Key of the location this row is grouped under; reads 0 when unset.
        /// </summary>
        public long LocationPKID
        {
            get;
            set;
        }
        /// <summary>
        /// Operator key; together with LocationPKID it identifies one location and operator row.
        /// </summary>
        public long OperatorPKID
        {
            get;
            set;
        }
        /// <summary>
        /// Name parts are kept separately, any of them may be null, and nothing here joins them.
        /// </summary>
        public string OperatorFName
        {
            get;
            set;
        }
        public string OperatorMName
        {
            get;
            set;
        }
        public string OperatorLName
        {
            get;
            set;
        }

        /// <summary>
        /// QCCCode and QCCType are plain strings, and no link between them is checked.
        /// </summary>
        public string QCCCode
        {
            get;
            set;
        }
        public string QCCType
        {
            get;
            set;
        }

	}
}
