/*
 * Pairs one CBC test result object with one patient object.
 */
namespace Cytebex.POC.Framework
{
    public class CBCMeasurementCommDO
    {
        public CBCResultDO CBCTestResult { get; set; }

        public PatientDO Patient { get; set; }
    }
}
