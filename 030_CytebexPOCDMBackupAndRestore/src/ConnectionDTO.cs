/*
 * Holds the four parts of a database connection as plain public fields, with no checks.
 */
using System;

namespace Cytebex.POC.DM.BackupAndRestore
{
    public class ConnectionDTO
    {
        public String DataSource;
        public String Catalog;
        public String UserID;
        public String Password;
    }
}
