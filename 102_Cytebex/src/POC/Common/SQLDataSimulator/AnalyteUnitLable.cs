/*
 * Holds an analyte name and its unit label, as split from a column header by the flat-file parser.
 */
using System;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    public class AnalyteUnitLable
    {
        public String AnalyteName { set; get; }
        public String UnitLabel { set; get; }
    }
}
