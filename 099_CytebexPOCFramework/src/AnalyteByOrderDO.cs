/*
 * Links an analyte to an order by key. Only the analyte has a navigation object, so OrderPKID is a
 * bare protected value with no related object to keep in step.
 */
using System;
using System.Data.Spatial;
namespace Cytebex.POC.Framework
{
    public class AnalyteByOrderDO:BaseDO
    {
        private long _analytePKID;
        private AnalyteDO _analyte;

        /// <summary>
        /// Setting a new key drops a loaded Analyte whose ID differs. For example, with key 3 and
        /// Analyte.ID 3, setting 4 clears Analyte.
        /// </summary>
        protected virtual long AnalytePKID
        {
            get { return _analytePKID; }
            set
            {
                if (_analytePKID != value)
                {
                    if (Analyte != null && Analyte.ID != value)
                    {
                        Analyte = null;
                    }
                    _analytePKID = value;
                }
            }
        }
    
        protected virtual long OrderPKID { get; set; }
    
        public virtual Nullable<System.DateTimeOffset> CreateTime { get; set; }

		#region Navigation properties

		public virtual AnalyteDO Analyte
		{
			get { return _analyte; }
			set
			{
				if (!ReferenceEquals(_analyte, value))
				{
		            _analyte = value;
	            }
	        }
		}
		#endregion
    }
}
