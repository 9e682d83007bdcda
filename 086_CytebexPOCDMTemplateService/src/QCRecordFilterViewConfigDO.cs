using System;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TemplateService
{
    /// <summary>
    /// Pairs a QC record filter configuration with the view header columns; neither one is set by
    /// default.
    /// </summary>
    public class QCRecordFilterViewConfigDO
    {
        private QCRecordFilterConfigDO _FilterConfigDO;
        /// <summary>
        /// specific filter array object
        /// </summary>
        public QCRecordFilterConfigDO FilterConfigDO
        {
            get { return _FilterConfigDO; }
            set { _FilterConfigDO = value; }
        }

        private MyViewHeader[] _FilterViewConfigDO;
        /// <summary>
        /// Header View Object to define viewing columns
        /// </summary>
        public MyViewHeader[] FilterViewConfigDO
        {
            get { return _FilterViewConfigDO; }
            set { _FilterViewConfigDO = value; }
        }
    }
}
