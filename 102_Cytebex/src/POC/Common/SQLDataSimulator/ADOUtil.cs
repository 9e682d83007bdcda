/*
 * Clears the patient link on each given test record by running a parameterized SQL update, reusing
 * one command and one connection from ConnMgr for every record; an empty list opens the connection
 * and runs nothing.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using Cytebex.POC.Common.SQLDataEntity;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    public class ADOUtil
    {
        public static void RemoveRecordPatientRef ( List<Framework.TestRecordDO> rds )
        {
            ConnMgr _conmgr = new ConnMgr ( ) ;
            using ( SqlConnection _conn = _conmgr.GetConnection ( ) )
            using ( SqlCommand _command = new SqlCommand ("" , _conn ) )
            {
            _conn.Open ( ) ;

            foreach ( Framework.TestRecordDO _rd in rds )
            {
                long _tRecordId = _rd.ID;
                _command.CommandText =
                    "update apoctestrecord set patientpkid=null where testrecordpkid=@testRecordId" ;
                // Clearing first leaves exactly one @testRecordId parameter on the reused command;
                // without it, the second record would add a duplicate parameter name.
                _command.Parameters.Clear ( ) ;
                _command.Parameters.AddWithValue ( "@testRecordId" , _tRecordId ) ;

                _command.ExecuteNonQuery ( ) ;
            }
            }
        }
    }
}
