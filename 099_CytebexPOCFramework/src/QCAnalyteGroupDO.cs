/*
 * QC analyte group data object that adds only a nullable creation time to BaseDO.
 */
using System;

namespace Cytebex.POC.Framework
{
    public partial class QCAnalyteGroupDO : BaseDO
    {
        #region properties
        public virtual Nullable<DateTimeOffset> CreateTime
        {
            get;
            set;
        }

        #endregion
        #region constructors
        public QCAnalyteGroupDO() : base()
        {
        }
        #endregion


    }
}
