using System;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TemplateService
{
    /// <summary>
    /// Pairs a patient-record filter configuration with the header columns shown in the view; both
    /// start out null.
    /// </summary>
    public class PatientRecordFilterViewConfigDO
    {
        private PatientRecordFilterConfigDO _FilterConfigDO;
        /// <summary>
        /// specific filter array object
        /// </summary>
        public PatientRecordFilterConfigDO FilterConfigDO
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
