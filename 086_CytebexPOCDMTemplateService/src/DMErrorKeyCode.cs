/*
 * Error key strings; each pairs a module prefix with a four-digit number, and the constant's name
 * repeats that same number.
 */
namespace Cytebex.POC.DM.TemplateService
{
    public class DMErrorKeyCode
    {
        public const string DMDAL_ErrCode_OperatorSeach_1001 = "DMDALErr_1001";
        public const string DMDAL_ErrCode_PatientTestSeach_1002 = "DMDALErr_1002";

        public const string SYSMGR_ErrCode_ThreadError_2001 = "SYSMGRErr_2001";
    }
}
