/*
 * Supplies the test-type part of an extra data view for calibration-verification records. The
 * constructor stores the record for the base class's properties, and GetTestTypeElements collects
 * the eVAS name, fluid code, manufacturer ID, product ID and result ID elements, which the base
 * GetDataElements appends after its own.
 */
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Utilities;

namespace Cytebex.POC.DM.TestResultsServerUIService
{
    /// <summary>
    /// Qc View
    /// </summary>
    public class DFCalVerExtraDataView<T> : DFCommonExtraDataView<T> where T : CommonTestRecordDDO
    {
        private QCTestRecordDDO _QCRecordDDO;

        /// <summary>
        /// Constructor
        /// </summary>
        public DFCalVerExtraDataView(T ddo)
        {
            _DDO = ddo;

            // _QCRecordDDO stays null when the record is not a QCTestRecordDDO; the as cast only
            // runs after the is check succeeds.
            if (_DDO is QCTestRecordDDO)
            {
                _QCRecordDDO = _DDO as QCTestRecordDDO;
            }
        }

        public override int GetGroupCount()
        {
            // Matches the two GroupNum values, 1 and 2, that the base class's elements use.
            return 2;
        }

        /// <summary>
        /// Creates the Qc data elements
        /// </summary>
        protected override List<DataElement> GetTestTypeElements()
        {
            List<DataElement> elements = new List<DataElement>();
            //Eval Name

            if (this.EvasName != null)
            {
                elements.Add(this.EvasName);
            }            
            if (this.FluidCode != null)
            {
                elements.AddRange(this.FluidCode);
            }

            if (this.ManufactureID != null)
            {
                elements.Add(this.ManufactureID);
            }

            if (this.ProductID != null)
            {
                elements.Add(this.ProductID);
            }
            
            if (this.ResultID != null)
            {
                elements.AddRange(this.ResultID);
            }           
            
            return elements;
        }
    }
}
