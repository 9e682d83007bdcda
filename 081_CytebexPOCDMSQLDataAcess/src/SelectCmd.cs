/*
 * Describes a single result column of an ADO search. Instances are ordered by SelectCmdComparator.
 */
using System;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.SQLDataAcess
{
    /// <summary>
    /// One result column of an ADO search: its name, which is both the view's column and the DDO
    /// property it fills, how the column mapper reads it, and, for a key or code column, the filler
    /// that completes the record from the cache with it.
    /// </summary>
    public class SelectCmd
    {
        public string ColName { get; set; }
        public ColTypeDef ColType { get; set; }
        /// <summary>
        /// DataFiller receives a numeric key and DataFillerByCode a string code. Either may be null
        /// on a given column.
        /// </summary>
        public Action<CommonTestRecordDDO, long> DataFiller { get; set; }
        public Action<CommonTestRecordDDO, string> DataFillerByCode { get; set; }
    }
}
