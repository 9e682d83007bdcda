/*
 * Prints the first count test records from a new entity context.
 */
using System;
using Cytebex.POC.Common.SQLDataEntity;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    public class RecordTest
    {
        public static void ReadRecord(int count)
        {
            EntityContext context = new EntityContext();
            var records = context.TestRecords;

            int i = 0;
            foreach (var rc in records)
            {
                // The loop still enumerates every row after printing; with count 5, only rows 0–4
                // are printed.
                if (i++ < count)
                {
                    Console.WriteLine(rc.ToString());
                }
            }
        }

    }

    
}
