/*
 * Records the outcome of one transfer handed to a named receiver: the message the receiver
 * returned, the time the row was updated, a success flag and a status string. All members are
 * virtual auto-properties; TransferDate is a non-nullable DateTime and reads DateTime.MinValue
 * when never set.
 */
using System;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework 
{
    /// <summary>
    /// Nothing here keeps Success and Status consistent. Both are set separately, so a reader who
    /// needs the transfer outcome rather than receipt of the call must look at Status.
    /// </summary>
    public class RecordTransferDDO : BaseDO
    {
        /// <summary>
        /// A unique identifier of the Transfer Call. For example, HOST send contdown code to DM.
        ///  Host --> DM --> Pickup by Cloud_Connection --> Send to Cloud API --> Get return result from the CHAPI to CloudConnection
        ///  --> Return from HOST Channel.
        /// </summary>
        public virtual string ReceiverName { get; set; }
        /// <summary>
        /// The message return from CHANNEL which indicates what happened on the CHANNEL side.
        /// </summary>
        public virtual string ReceivedMessage { get; set; }
        /// <summary>
        /// The trasnfered time. We database server time, so this information is not real time for transfer, rather database updated time.
        /// </summary>
        public virtual DateTime TransferDate { get; set; }
        /// <summary>
        /// The indicator for since the transfer is succefully or not. NOTE: This property only indicates if the CHANNEL receive HOST call or not.
        /// </summary>
        public virtual bool Success { get; set; }
        /// <summary>
        /// The status of Transfer. Not_Started = 0, Success = 1, Failed = 2, In_Progress = 3
        /// </summary>
        public virtual string Status { get; set; }
    }
}
