/*
 * Builds an operator grid payload from a fixed 7-by-10 string table that the static constructor
 * fills once. GetGridData() turns each table row into an OperatorDTO and wraps the rows in a
 * DataPage with fixed paging strings. It then attaches column names and models taken from
 * OperatorColSim. The table is static, so every instance reads the same rows, and the runtime runs
 * the static constructor before the first read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    class OperatorDataSourceSim : IOperatorGridData
    {
        /// <summary>
        /// Holds one row per operator with ten string columns each. GetGridData reads columns 0, 1,
        /// 3 to 7 and 9, so the values in columns 2 and 8 never reach the grid.
        /// </summary>
        private static string[,] cellData;
        public GridConfigData LoadConfigData(string userID)
        {
            return null;
        }
        public GridData<OperatorDTO> GetGridData(RequestDO request)
        {
            return null;
        }

        public GridData<OperatorDTO> GetGridData()
        {
            GridData<OperatorDTO> gdata = new GridData<OperatorDTO>();

            DataPage<OperatorDTO> data = new DataPage<OperatorDTO>();

            // The paging values are fixed strings and do not depend on how many rows the table
            // holds.
            data.page = "4";
            data.total = "2";
            data.records = "13";

            
            List<OperatorDTO> rows = new List<OperatorDTO>();

            // GetLength(0) is the row dimension, 7 here, so adding a row only needs a larger first
            // dimension and the matching assignments in the static constructor.
            for (int i = 0; i < cellData.GetLength(0); i++)
            {
                // checkbox is true only for the exact, case-sensitive string "true". Every row
                // here holds "false", so all rows come out unchecked. The id is the row index,
                // giving "0" through "6".
                OperatorDTO o = new OperatorDTO()
                {
                    checkbox = (cellData[i, 0].Equals("true")) ? true: false,
                    alert = cellData[i, 1],
                    firstName    = cellData[i, 3],
                    lastName    = cellData[i, 4],
                    location = cellData[i, 5],
                    email = cellData[i, 6],
                    certified = cellData[i, 7],
                    lockout = cellData[i, 9],
                    id = i.ToString()
                    
                };
                rows.Add(o);
            }
            data.rows = rows.ToArray();
            gdata.datastr = data;
            // Column names and models come from OperatorColSim rather than from this table.
            gdata.colNames = OperatorColSim.GetColName();
            gdata.colModel = OperatorColSim.GetColModels();
            return gdata;
                
        }

        /// <summary>
        /// Runs once, before the first access to cellData. All seventy cells of the seven rows are
        /// set here, so no cell that GetGridData reads is null.
        /// </summary>
        static OperatorDataSourceSim()
        {
            cellData = new string[7,10]; 
            cellData[0, 0] = "false";
            cellData[0, 1] = "1";
	        cellData[0, 2] = "exclamation";
	        cellData[0, 3] = "Anna";
	        cellData[0, 4] = "Berg";
	        cellData[0, 5] = "Surgery";
	        cellData[0, 6] = "berga@mail.example";
	        cellData[0, 7] = "Yes";
	        cellData[0, 8] = "dOc-23-2011";
	        cellData[0, 9] = "Yes";
	        cellData[1, 0] = "false";
	        cellData[1, 1] = "2";
	        cellData[1, 2] = "exclamation";
	        cellData[1, 3] = "Carl";
	        cellData[1, 4] = "Dorn";
	        cellData[1, 5] = "Surgery";
	        cellData[1, 6] = "dornc@mail.example";
	        cellData[1, 7] = "Yes";
	        cellData[1, 8] = "Nov-23-2011";
	        cellData[1, 9] = "Yes";
	        cellData[2, 0] = "false";
	        cellData[2, 1] = "3";
	        cellData[2, 2] = "exclamation";
	        cellData[2, 3] = "Ella";
	        cellData[2, 4] = "Frost";
	        cellData[2, 5] = "Surgery";
	        cellData[2, 6] = "froste@mail.example";
	        cellData[2, 7] = "Yes";
	        cellData[2, 8] = "dec-26-2011";
	        cellData[2, 9] = "Yes";
	        cellData[3, 0] = "false";
	        cellData[3, 1] = "4";
	        cellData[3, 2] = "exclamation";
	        cellData[3, 3] = "Gina";
	        cellData[3, 4] = "Hale";
	        cellData[3, 5] = "Surgery";
	        cellData[3, 6] = "haleg@mail.example";
	        cellData[3, 7] = "Yes";
	        cellData[3, 8] = "dec-25-2011";
	        cellData[3, 9] = "Yes";
	        cellData[4, 0] = "false";
	        cellData[4, 1] = "6";
	        cellData[4, 2] = "exclamation";
	        cellData[4, 3] = "Ivan";
	        cellData[4, 4] = "Jost";
	        cellData[4, 5] = "Surgery";
	        cellData[4, 6] = "josti@mail.example";
	        cellData[4, 7] = "Yes";
	        cellData[4, 8] = "dec-23-2011";
	        cellData[4, 9] = "No";
	        cellData[5, 0] = "false";
	        cellData[5, 1] = "5";
	        cellData[5, 2] = "exclamation";
	        cellData[5, 3] = "Kara";
	        cellData[5, 4] = "Lund";
	        cellData[5, 5] = "Surgery";
	        cellData[5, 6] = "lundk@mail.example";
	        cellData[5, 7] = "Yes";
	        cellData[5, 8] = "dec-33-2011";
	        cellData[5, 9] = "Yes";
	        cellData[6, 0] = "false";
	        cellData[6, 1] = "7";
	        cellData[6, 2] = "exclamation";
	        cellData[6, 3] = "Mona";
	        cellData[6, 4] = "Nash";
	        cellData[6, 5] = "Surgery";
	        cellData[6, 6] = "Nashm@mail.example";
	        cellData[6, 7] = "Yes";
	        cellData[6, 8] = "dec-21-2011";
	        cellData[6, 9] = "No";
        }
    }
}
