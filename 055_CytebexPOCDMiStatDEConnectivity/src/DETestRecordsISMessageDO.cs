/*
 * A message object that bundles a batch of test records keyed by string with a DataSet and a
 * string list named NakList.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cytebex.POC.Framework;
using System.Data;

namespace Cytebex.POC.DM.iStatDEConnectivity
{
    [DataContract]
    public class DETestRecordsISMessageDO : BaseISMessageDO
    {
        #region Constructor
        /// <summary>
        /// The constructor assigns nothing, so all three properties stay null until a caller sets
        /// them.
        /// </summary>
        public DETestRecordsISMessageDO()
        {
        }
        #endregion Constructor

        #region Fields
        public Dictionary<string, BaseDO> ConvertedTestRecords { get; set; }
        public DataSet OriginalDEResultDataSet { get; set; }
        public List<string> NakList { get; set; }
        #endregion Fields
    }
}
