/*
 * Pairs an operator record filter configuration with an array of view headers; both properties
 * store and return the references they are given, with no defaults or checks.
 */
using System.Resources;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TemplateService
{
    public class OperatorRecordFilterViewConfigDO
    {
        private OperatorRecordFilterConfigDO _FilterConfigDO;

        public OperatorRecordFilterConfigDO FilterConfigDO
        {
            get { return _FilterConfigDO; }
            set { _FilterConfigDO= value;}
        }

        private MyViewHeader[] _FilterViewConfigDO;

        public MyViewHeader[] FilterViewConfigDO
        {
            get { return _FilterViewConfigDO; }
            set { _FilterViewConfigDO = value; }
        }


    }
}
