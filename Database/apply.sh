#!/usr/bin/env bash
# Applies the database scripts (schema, procedures, seed rows) to the SQL Server the connection
# profile names (Configuration/DBConnectionProfile.txt; here the stand-in, see stubs/SqlServer),
# as T-SQL through System.Data.SqlClient. The databases are made anew: their rows are lost.
set -euo pipefail
cd "$(dirname "$0")/.."
profile() { sed -n "s/^$1=//p" Configuration/DBConnectionProfile.txt | tr -d '\r'; }
mkdir -p out/dbapply
[ out/dbapply/Apply.exe -nt Database/Apply.cs ] || mcs -nologo -out:out/dbapply/Apply.exe -r:System.Data.dll Database/Apply.cs
conn="Data Source=$(profile Source);Initial Catalog=master;User ID=$(profile UserID);Password=$(profile Password)"
mono out/dbapply/Apply.exe "$conn" Database/IVISDM.sql Database/IVISDM.Views.sql Database/IVISDM.Membership.sql Database/msdb.sql Database/IVISDM_BCKUP_RESTORE_MGR.sql Database/IVISDM.Seed.sql
echo "database scripts applied"
