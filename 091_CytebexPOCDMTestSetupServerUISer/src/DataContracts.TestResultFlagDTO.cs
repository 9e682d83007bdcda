/*
 * Carries one result flag: its numeric code, display text, description, type name and method name.
 */
using System;

namespace Cytebex.POC.DM.TestSetupServerUIService
{
    public class TestResultFlagDTO
    {
        public int FlagCode { get; set; }
        public String Flag { get; set; }
        public String Description { get; set; }
        public String Type { get; set; }
        public string MethodName { get; set; }
    }
}
