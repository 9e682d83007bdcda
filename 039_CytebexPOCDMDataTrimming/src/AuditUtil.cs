/*
 * Writes one audit row per call, marked as a data-trimming event, by building a parameterized
 * insert and handing it to the shared SQLEngine as a non-query. Null strings are stored as empty
 * text and the flag is stored as 1 or 0. CreateTime comes from the server's GETDATE(), and each
 * row gets a fresh GUID string as its sequence value.
 */
using System;

namespace Cytebex.POC.DM.DataTrimming
{
    public class AuditUtil
    {
        public static void UpdateAuditTrailwithDataTrimInfo(Boolean isException, string userId, string objectId, string objectName, string detailMsg)
        {
            string sqlCmd = " insert into [IVISDM].[dbo].[APOCDMAuditTrail](FunctionType, UserID,  ObjectName, ObjectId, EventName, Detail, IsException, CreateTime, SequenceNum) ";
            sqlCmd += " values('DataTrimming', @UserId, @ObjectName, @ObjectId, @EventName, @Detail, @IsException, GETDATE(), @SequenceNum) ";

            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
            cmd.CommandText = sqlCmd;
            cmd.Parameters.AddWithValue("@UserId", userId ?? string.Empty);
            cmd.Parameters.AddWithValue("@ObjectName", objectName ?? string.Empty);
            cmd.Parameters.AddWithValue("@ObjectId", objectId ?? string.Empty);
            cmd.Parameters.AddWithValue("@EventName", "DataTrim");
            cmd.Parameters.AddWithValue("@Detail", detailMsg ?? string.Empty);
            cmd.Parameters.AddWithValue("@IsException", isException ? 1 : 0);
            cmd.Parameters.AddWithValue("@SequenceNum", Guid.NewGuid().ToString());

            // Passing true makes the engine call ExecuteNonQuery and return null, so nothing is
            // read back.
            SQLEngine.Instance.ExecuteSQLCmd(cmd, true);
        }
    }
}
