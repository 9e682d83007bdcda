/*
 * Holds one analyte record as plain settable properties with no logic. The labels, value, units
 * and each Hi/Lo pair are strings, while the key, both flags and the value type are integers.
 */
namespace Cytebex.POC.DM.Framework
{
    public class DEAnalyteDO
    {
        public int KeyValue { get; set; }
        public string Label { get; set; }

        public string InterfaceLabel { get; set; }
        public string Value { get; set; }
        public string Units { get; set; }
        public string RefHi { get; set; }
        public string RefLo { get; set; }
        public string ActHi { get; set; }
        public string ActLo { get; set; }
        public string AMRHi { get; set; }
        public string AMRLo { get; set; }
        public int AMRFlag { get; set; }
        public string CtrlHi { get; set; }
        public string CtrlLo { get; set; }
        public int CtrlFlag { get; set; }
        public int ValueType { get; set; }
    }
}
